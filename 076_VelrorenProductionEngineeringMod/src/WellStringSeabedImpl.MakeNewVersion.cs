/*
 * Makes a new version of a well string and refreshes its cached collections. MakeNewVersion asks
 * the host's facade accessor to create a new object in the destination data source, gets its
 * implementation, then copies the supplied version info and a fixed list of root-part properties
 * from this object into it. Each of the three cache methods passes its collection to
 * UpdateCollectionCache, together with the matching cache field and element-deleted handler.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
	public partial class WellStringSeabedImpl : NamedItemSeabedImpl, IImplWellString
	{
		public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, String versionInfo, INuDataSource destinationDataSource)
		{
			WellStringSeabedImpl vImpl= null;
			IDomainObject vNewObj = ((WellStringAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] {}, true);
			vImpl = (WellStringSeabedImpl) Accessor.Host.Admin.ToImpl<IImplWellString>(vNewObj);
								
			// Reading with DontCreate checks for a root part without adding one to the source. If
			// there is none, the new version is returned with nothing copied, and the version info
			// is not recorded either.
			if (GetRootPart(EntityCreateOption.DontCreate) != null)
			{
				// The Create option makes sure the new object has a root part to receive the
				// copied values.
				IDictionaryObjectEx vRoot = vImpl.GetRootPart(EntityCreateOption.Create);
				// Only the names listed below are copied. Any other root-part value on the source
				// is not carried into the new version.
				vRoot.Set("versionInfo", versionInfo);
				vRoot.Set("Description", GetRootPart(EntityCreateOption.DontCreate).Get("Description"));
				vRoot.Set("HasSCSSV", GetRootPart(EntityCreateOption.DontCreate).Get("HasSCSSV"));
				vRoot.Set("MaximumDepth", GetRootPart(EntityCreateOption.DontCreate).Get("MaximumDepth"));
				vRoot.Set("Name", GetRootPart(EntityCreateOption.DontCreate).Get("Name"));
				vRoot.Set("OperatingCost", GetRootPart(EntityCreateOption.DontCreate).Get("OperatingCost"));
				vRoot.Set("PermanentGauge", GetRootPart(EntityCreateOption.DontCreate).Get("PermanentGauge"));
				vRoot.Set("Producing", GetRootPart(EntityCreateOption.DontCreate).Get("Producing"));
				vRoot.Set("ShowInNetwork", GetRootPart(EntityCreateOption.DontCreate).Get("ShowInNetwork"));
				vRoot.Set("Type", GetRootPart(EntityCreateOption.DontCreate).Get("Type"));
				vRoot.Set("UnderInvestigation", GetRootPart(EntityCreateOption.DontCreate).Get("UnderInvestigation"));
				vRoot.Set("deviationFile", GetRootPart(EntityCreateOption.DontCreate).Get("deviationFile"));
			}
			return vImpl;
		}
		#region cache

  		/// <summary>
  		/// The cache and its handler belong to the DownholeEquipment collection. Each method below
  		/// follows the same pattern for its own collection.
  		/// </summary>
  		public virtual void UpdateDownholeEquipmentCache(IEnumerable<IImplEquipment> collection)
		{
			UpdateCollectionCache<IImplEquipment>(_DownholeEquipment_cache, collection, _DownholeEquipment_ElementReferenceDeletedHandler);
		}
		
  		public virtual void UpdateMeasurementsCache(IEnumerable<IImplMeasurementPoint> collection)
		{
			UpdateCollectionCache<IImplMeasurementPoint>(_Measurements_cache, collection, _Measurements_ElementReferenceDeletedHandler);
		}
		
  		public virtual void UpdateSectionsCache(IEnumerable<IImplTubingSection> collection)
		{
			UpdateCollectionCache<IImplTubingSection>(_Sections_cache, collection, _Sections_ElementReferenceDeletedHandler);
		}
		#endregion

	}
}
