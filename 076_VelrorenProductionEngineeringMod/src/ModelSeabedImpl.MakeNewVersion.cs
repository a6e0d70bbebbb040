/*
 * Makes a new version of this model in a chosen data source and copies the model-level settings
 * into it, and refreshes two cached collections. MakeNewVersion gets this object's facade accessor
 * from the host admin and creates a new domain object in the destination. It turns that object
 * back into its implementation. Only when this model already has a root part does it create the
 * copy's root part, stamp it with the given version text and copy each named property across. The
 * two cache methods each pass a collection and a deletion handler to UpdateCollectionCache, each
 * with its own cache field.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class ModelSeabedImpl : ModelItemSeabedImpl, IImplModel, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplModel>
	{
		/// <summary>
		/// Returns the new model implementation as an IVersionableImpl. When this model has no root
		/// part, the copy comes back without any root-part values set by this method. The caller
		/// chooses where the copy lives through destinationDataSource, which need not be this
		/// model's own source.
		/// </summary>
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
		{
			ModelSeabedImpl modelSeabedImpl = null;
			// The facade accessor is cast to ModelAccessor, so an accessor of any other type
			// throws InvalidCastException here. The object is created in destinationDataSource
			// with an empty argument array.
			IDomainObject domainObject = ((ModelAccessor)base.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
			// ToImpl yields the implementation behind the new facade, and the direct cast throws
			// InvalidCastException if it is not a ModelSeabedImpl.
			modelSeabedImpl = (ModelSeabedImpl)base.Accessor.Host.Admin.ToImpl<IImplModel>(domainObject);
			// The source is always read with GetOnly so that making a version never adds a root
			// part to this model. The null check skips all copying when there is nothing to copy.
			if (GetRootPart(EntityCreateOption.GetOnly) != null)
			{
				// The copy uses Create so that a root part exists to write into, whether or not
				// creating the domain object made one.
				IDictionaryObjectEx rootPart = modelSeabedImpl.GetRootPart(EntityCreateOption.Create);
				// Version is the only key taken from the argument instead of the source. The
				// source's own Version is not among the copied keys, so versionInfo is the only
				// Version value the new root part gets.
				rootPart.Set("Version", versionInfo);
				// From here each key is copied one by one, with a fresh GetOnly lookup per line,
				// and the value is passed to Set as Get returned it. A key that exists on the root
				// part but is not listed below is not carried into the new version. Adding a
				// root-part property therefore needs a matching line here, spelled exactly as it
				// is stored.
				rootPart.Set("AlternateUnitSystem", GetRootPart(EntityCreateOption.GetOnly).Get("AlternateUnitSystem"));
				rootPart.Set("Author", GetRootPart(EntityCreateOption.GetOnly).Get("Author"));
				rootPart.Set("BarrierCoordinates", GetRootPart(EntityCreateOption.GetOnly).Get("BarrierCoordinates"));
				rootPart.Set("BasementCoordinates", GetRootPart(EntityCreateOption.GetOnly).Get("BasementCoordinates"));
				rootPart.Set("CompositionalBIPSourceDirectory", GetRootPart(EntityCreateOption.GetOnly).Get("CompositionalBIPSourceDirectory"));
				rootPart.Set("Company", GetRootPart(EntityCreateOption.GetOnly).Get("Company"));
				rootPart.Set("CreatedByUser", GetRootPart(EntityCreateOption.GetOnly).Get("CreatedByUser"));
				// Creation details are copied rather than reset, so the new version reports the
				// same creator, date, computer and release as the model it came from.
				rootPart.Set("CreatedDate", GetRootPart(EntityCreateOption.GetOnly).Get("CreatedDate"));
				rootPart.Set("CreatedOnComputer", GetRootPart(EntityCreateOption.GetOnly).Get("CreatedOnComputer"));
				rootPart.Set("CreatedUsingSoftwareRelease", GetRootPart(EntityCreateOption.GetOnly).Get("CreatedUsingSoftwareRelease"));
				rootPart.Set("Creator", GetRootPart(EntityCreateOption.GetOnly).Get("Creator"));
				rootPart.Set("DeskewAngle", GetRootPart(EntityCreateOption.GetOnly).Get("DeskewAngle"));
				rootPart.Set("Description", GetRootPart(EntityCreateOption.GetOnly).Get("Description"));
				rootPart.Set("DrawingFile", GetRootPart(EntityCreateOption.GetOnly).Get("DrawingFile"));
				rootPart.Set("EarthModelOption", GetRootPart(EntityCreateOption.GetOnly).Get("EarthModelOption"));
				rootPart.Set("ExportDivider", GetRootPart(EntityCreateOption.GetOnly).Get("ExportDivider"));
				rootPart.Set("ExportMultiplier", GetRootPart(EntityCreateOption.GetOnly).Get("ExportMultiplier"));
				rootPart.Set("ExportOffset", GetRootPart(EntityCreateOption.GetOnly).Get("ExportOffset"));
				rootPart.Set("ExportUnit", GetRootPart(EntityCreateOption.GetOnly).Get("ExportUnit"));
				rootPart.Set("ExportUnitSystem", GetRootPart(EntityCreateOption.GetOnly).Get("ExportUnitSystem"));
				rootPart.Set("ExportUnitText", GetRootPart(EntityCreateOption.GetOnly).Get("ExportUnitText"));
				rootPart.Set("ExternalData", GetRootPart(EntityCreateOption.GetOnly).Get("ExternalData"));
				rootPart.Set("FileExtension", GetRootPart(EntityCreateOption.GetOnly).Get("FileExtension"));
				rootPart.Set("FileVersion", GetRootPart(EntityCreateOption.GetOnly).Get("FileVersion"));
				rootPart.Set("FileVersionGUI", GetRootPart(EntityCreateOption.GetOnly).Get("FileVersionGUI"));
				rootPart.Set("FlatCoordinates", GetRootPart(EntityCreateOption.GetOnly).Get("FlatCoordinates"));
				rootPart.Set("FlowLinkLibraryFile", GetRootPart(EntityCreateOption.GetOnly).Get("FlowLinkLibraryFile"));
				rootPart.Set("FluidCompatibilityProperties", GetRootPart(EntityCreateOption.GetOnly).Get("FluidCompatibilityProperties"));
				rootPart.Set("FluidComponentLibraryFile", GetRootPart(EntityCreateOption.GetOnly).Get("FluidComponentLibraryFile"));
				rootPart.Set("GasViscosityCorrelation", GetRootPart(EntityCreateOption.GetOnly).Get("GasViscosityCorrelation"));
				rootPart.Set("GORLiquidViscosityMethod", GetRootPart(EntityCreateOption.GetOnly).Get("GORLiquidViscosityMethod"));
				rootPart.Set("GORLowCutVolume", GetRootPart(EntityCreateOption.GetOnly).Get("GORLowCutVolume"));
				rootPart.Set("GORLowCutVolumeUnit", GetRootPart(EntityCreateOption.GetOnly).Get("GORLowCutVolumeUnit"));
				rootPart.Set("IsSnug", GetRootPart(EntityCreateOption.GetOnly).Get("IsSnug"));
				// Last-modified details are copied unchanged too, so making a version does not
				// itself count as a modification of the copy.
				rootPart.Set("LastModifiedByUser", GetRootPart(EntityCreateOption.GetOnly).Get("LastModifiedByUser"));
				rootPart.Set("LastModifiedDate", GetRootPart(EntityCreateOption.GetOnly).Get("LastModifiedDate"));
				rootPart.Set("LastModifiedOnComputer", GetRootPart(EntityCreateOption.GetOnly).Get("LastModifiedOnComputer"));
				rootPart.Set("LastModifiedUsingSoftwareRelease", GetRootPart(EntityCreateOption.GetOnly).Get("LastModifiedUsingSoftwareRelease"));
				rootPart.Set("Latitude", GetRootPart(EntityCreateOption.GetOnly).Get("Latitude"));
				rootPart.Set("LegacyData", GetRootPart(EntityCreateOption.GetOnly).Get("LegacyData"));
				rootPart.Set("LiquidViscosityMethod", GetRootPart(EntityCreateOption.GetOnly).Get("LiquidViscosityMethod"));
				rootPart.Set("ModelDensityVersion", GetRootPart(EntityCreateOption.GetOnly).Get("ModelDensityVersion"));
				rootPart.Set("ModelExportVersion", GetRootPart(EntityCreateOption.GetOnly).Get("ModelExportVersion"));
				rootPart.Set("ModelName", GetRootPart(EntityCreateOption.GetOnly).Get("ModelName"));
				rootPart.Set("ModelVersionFile", GetRootPart(EntityCreateOption.GetOnly).Get("ModelVersionFile"));
				rootPart.Set("NodalAnalysisModelVersion", GetRootPart(EntityCreateOption.GetOnly).Get("NodalAnalysisModelVersion"));
				// NumberOfModifications carries over as is, and is not incremented for the new
				// version.
				rootPart.Set("NumberOfModifications", GetRootPart(EntityCreateOption.GetOnly).Get("NumberOfModifications"));
				rootPart.Set("OilViscosityCorrelation", GetRootPart(EntityCreateOption.GetOnly).Get("OilViscosityCorrelation"));
				rootPart.Set("OriginalFileDateTime", GetRootPart(EntityCreateOption.GetOnly).Get("OriginalFileDateTime"));
				rootPart.Set("OriginalFileName", GetRootPart(EntityCreateOption.GetOnly).Get("OriginalFileName"));
				rootPart.Set("OriginalFileSize", GetRootPart(EntityCreateOption.GetOnly).Get("OriginalFileSize"));
				rootPart.Set("OriginalSoftwareRelease", GetRootPart(EntityCreateOption.GetOnly).Get("OriginalSoftwareRelease"));
				rootPart.Set("OriginalSoftwareReleaseExists", GetRootPart(EntityCreateOption.GetOnly).Get("OriginalSoftwareReleaseExists"));
				rootPart.Set("PhysicalCoordinates", GetRootPart(EntityCreateOption.GetOnly).Get("PhysicalCoordinates"));
				rootPart.Set("PlaneOfConcern", GetRootPart(EntityCreateOption.GetOnly).Get("PlaneOfConcern"));
				rootPart.Set("ProjectionIndex", GetRootPart(EntityCreateOption.GetOnly).Get("ProjectionIndex"));
				rootPart.Set("PVTCorrelationSource", GetRootPart(EntityCreateOption.GetOnly).Get("PVTCorrelationSource"));
				rootPart.Set("PVTMethodology", GetRootPart(EntityCreateOption.GetOnly).Get("PVTMethodology"));
				rootPart.Set("ReferenceDate", GetRootPart(EntityCreateOption.GetOnly).Get("ReferenceDate"));
				rootPart.Set("RKAlpha", GetRootPart(EntityCreateOption.GetOnly).Get("RKAlpha"));
				rootPart.Set("RKAlphaTemperatureCorrelation", GetRootPart(EntityCreateOption.GetOnly).Get("RKAlphaTemperatureCorrelation"));
				rootPart.Set("RotationAngle", GetRootPart(EntityCreateOption.GetOnly).Get("RotationAngle"));
				rootPart.Set("Scaling", GetRootPart(EntityCreateOption.GetOnly).Get("Scaling"));
				// SchemaVersion is copied from the source, so the copy claims the same schema as
				// the original, independent of versionInfo.
				rootPart.Set("SchemaVersion", GetRootPart(EntityCreateOption.GetOnly).Get("SchemaVersion"));
				rootPart.Set("Secondary", GetRootPart(EntityCreateOption.GetOnly).Get("Secondary"));
				rootPart.Set("SelectableMethod", GetRootPart(EntityCreateOption.GetOnly).Get("SelectableMethod"));
				rootPart.Set("Spatial", GetRootPart(EntityCreateOption.GetOnly).Get("Spatial"));
				rootPart.Set("StorageLocation", GetRootPart(EntityCreateOption.GetOnly).Get("StorageLocation"));
				rootPart.Set("UseMeanGORForHagedornBrown", GetRootPart(EntityCreateOption.GetOnly).Get("UseMeanGORForHagedornBrown"));
				rootPart.Set("UseWellSpecificPVTProperties", GetRootPart(EntityCreateOption.GetOnly).Get("UseWellSpecificPVTProperties"));
				rootPart.Set("UnitSystem", GetRootPart(EntityCreateOption.GetOnly).Get("UnitSystem"));
				rootPart.Set("ViscositySimulationType", GetRootPart(EntityCreateOption.GetOnly).Get("ViscositySimulationType"));
				rootPart.Set("ShowTracebarriersAndPipelines", GetRootPart(EntityCreateOption.GetOnly).Get("ShowTracebarriersAndPipelines"));
				rootPart.Set("ShowTracebarriersAndPipelinesLabels", GetRootPart(EntityCreateOption.GetOnly).Get("ShowTracebarriersAndPipelinesLabels"));
				rootPart.Set("ShowTracearrow", GetRootPart(EntityCreateOption.GetOnly).Get("ShowTracearrow"));
				rootPart.Set("ShowFlowDirectionArrow", GetRootPart(EntityCreateOption.GetOnly).Get("ShowFlowDirectionArrow"));
				// The key name is used exactly as written, including its suffix, so it must match
				// the key the root part stores.
				rootPart.Set("UnitSystemForV155", GetRootPart(EntityCreateOption.GetOnly).Get("UnitSystemForV155"));
				rootPart.Set("SubsurfaceModelID", GetRootPart(EntityCreateOption.GetOnly).Get("SubsurfaceModelID"));
				rootPart.Set("InteractiveMode", GetRootPart(EntityCreateOption.GetOnly).Get("InteractiveMode"));
				rootPart.Set("UseVLP", GetRootPart(EntityCreateOption.GetOnly).Get("UseVLP"));
				rootPart.Set("WellSpecificHydraulicVLPGroup", GetRootPart(EntityCreateOption.GetOnly).Get("WellSpecificHydraulicVLPGroup"));
				rootPart.Set("HScene", GetRootPart(EntityCreateOption.GetOnly).Get("HScene"));
				rootPart.Set("RateBasedCalcActivityStatus", GetRootPart(EntityCreateOption.GetOnly).Get("RateBasedCalcActivityStatus"));
				rootPart.Set("ExportUnitLabel", GetRootPart(EntityCreateOption.GetOnly).Get("ExportUnitLabel"));
				// This is the last copied key. Any root-part property added later goes into this
				// list to survive versioning.
				rootPart.Set("AlternateUnitSystemLabels", GetRootPart(EntityCreateOption.GetOnly).Get("AlternateUnitSystemLabels"));
			}
			// The variable is assigned at the start of the method and is never null by this point,
			// because a failed cast throws before it is returned.
			return modelSeabedImpl;
		}

		/// <summary>
		/// Chooses compositionalBIPsCache and a handler that dispatches fluid binary coefficient
		/// deletions. UpdateCollectionCache does all the work with the given collection. The method
		/// is virtual, so a derived type may replace how this cache is refreshed.
		/// </summary>
		public virtual void UpdateCompositionalBIPsCache(IEnumerable<IImplFluidBinaryCoefficient> collection)
		{
			UpdateCollectionCache(compositionalBIPsCache, collection, new ObjectDeletedDispatchedHandler(DispatchFluidBinaryCoefficientsDeleted));
		}

		/// <summary>
		/// Same pattern for the fluid component cache. It passes fluidComponentsCache, the given
		/// collection and a handler that dispatches fluid component deletions to
		/// UpdateCollectionCache.
		/// </summary>
		public virtual void UpdateFluidComponentLibraryCache(IEnumerable<IImplFluidComponent> collection)
		{
			UpdateCollectionCache(fluidComponentsCache, collection, new ObjectDeletedDispatchedHandler(DispatchFluidComponentsDeleted));
		}
	}
}
