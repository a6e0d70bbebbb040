/*
 * Creates a new version of a seabed well head in a destination data source by making a fresh
 * object and copying the source's root-part properties into it, and refreshes the cached borehole
 * and fluid collections. MakeNewVersion gets this object's facade accessor from the host admin,
 * creates the new object through it, and turns the resulting facade back into an implementation
 * before writing that object's root part. The two cache methods each pass their collection, with a
 * deletion handler for that collection, to the shared UpdateCollectionCache.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class WellHeadSeabedImpl : EquipmentSeabedImpl, IImplWellHead
    {
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            WellHeadSeabedImpl createdImpl = null;
            // The accessor is cast to WellHeadAccessor so that its Create overload builds the new
            // object in destinationDataSource and not in this object's source.
            var createdObj = ((WellHeadAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            // The facade is converted back to an implementation and cast to this concrete type, so
            // an implementation of another type here throws InvalidCastException.
            createdImpl = (WellHeadSeabedImpl)Accessor.Host.Admin.ToImpl<IImplWellHead>(createdObj);
            // Passing EntityCreateOption.none means this check does not create a root part on the
            // source. When the source has no root part, the new object is returned without a root
            // part being requested, so versionInfo is not stored either.
            if (GetRootPart(EntityCreateOption.none) != null)
            {
                // createIfMissing makes sure the new object has a root part to write into before
                // any Set call.
                var dictTmp = createdImpl.GetRootPart(EntityCreateOption.createIfMissing);
                // versionInfo is the only value taken from the caller; every later key is read
                // from the source's root part under the same key name.
                dictTmp.Set("versionInfo", versionInfo);
                // Each key calls GetRootPart again on the source and passes the value from Get
                // straight to Set, with no conversion or check for a missing key.
                dictTmp.Set("name", GetRootPart(EntityCreateOption.none).Get("name"));
                dictTmp.Set("uniqueIdentifier", GetRootPart(EntityCreateOption.none).Get("uniqueIdentifier"));
                dictTmp.Set("description", GetRootPart(EntityCreateOption.none).Get("description"));
                dictTmp.Set("createdBy", GetRootPart(EntityCreateOption.none).Get("createdBy"));
                dictTmp.Set("createdByUserGuid", GetRootPart(EntityCreateOption.none).Get("createdByUserGuid"));
                dictTmp.Set("lastModifiedBy", GetRootPart(EntityCreateOption.none).Get("lastModifiedBy"));
                dictTmp.Set("lastModifiedByUserGuid", GetRootPart(EntityCreateOption.none).Get("lastModifiedByUserGuid"));
                // The creation and modification dates and users are carried over as they are, so
                // the new version keeps the source's audit values and does not record when it was
                // made.
                dictTmp.Set("createdDate", GetRootPart(EntityCreateOption.none).Get("createdDate"));
                dictTmp.Set("lastModifiedDate", GetRootPart(EntityCreateOption.none).Get("lastModifiedDate"));
                dictTmp.Set("statusProperty", GetRootPart(EntityCreateOption.none).Get("statusProperty"));
                dictTmp.Set("reference", GetRootPart(EntityCreateOption.none).Get("reference"));
                dictTmp.Set("createdWithPVTToolboxVersion", GetRootPart(EntityCreateOption.none).Get("createdWithPVTToolboxVersion"));
                dictTmp.Set("createdWithPVTServicesVersion", GetRootPart(EntityCreateOption.none).Get("createdWithPVTServicesVersion"));
                dictTmp.Set("createdWithWellPropertiesVersion", GetRootPart(EntityCreateOption.none).Get("createdWithWellPropertiesVersion"));
                dictTmp.Set("wellDistanceFromSeaLevel", GetRootPart(EntityCreateOption.none).Get("wellDistanceFromSeaLevel"));
                dictTmp.Set("wellHeadLocationType", GetRootPart(EntityCreateOption.none).Get("wellHeadLocationType"));
                dictTmp.Set("operationPhase", GetRootPart(EntityCreateOption.none).Get("operationPhase"));
                dictTmp.Set("isSandFace", GetRootPart(EntityCreateOption.none).Get("isSandFace"));
                dictTmp.Set("mainWellDepth", GetRootPart(EntityCreateOption.none).Get("mainWellDepth"));
                dictTmp.Set("totalDepth", GetRootPart(EntityCreateOption.none).Get("totalDepth"));
                // Each variable quantity key is read and written one at a time, so adding a
                // property to the well head needs another Set line here for the new version to
                // carry it.
                dictTmp.Set("variableData1", GetRootPart(EntityCreateOption.none).Get("variableData1"));
                dictTmp.Set("variableData2", GetRootPart(EntityCreateOption.none).Get("variableData2"));
                dictTmp.Set("variableData3", GetRootPart(EntityCreateOption.none).Get("variableData3"));
                dictTmp.Set("variableLength1", GetRootPart(EntityCreateOption.none).Get("variableLength1"));
                dictTmp.Set("variableLength2", GetRootPart(EntityCreateOption.none).Get("variableLength2"));
                dictTmp.Set("variableLength3", GetRootPart(EntityCreateOption.none).Get("variableLength3"));
                dictTmp.Set("variableVolume1", GetRootPart(EntityCreateOption.none).Get("variableVolume1"));
                dictTmp.Set("variableVolume2", GetRootPart(EntityCreateOption.none).Get("variableVolume2"));
                dictTmp.Set("variableVolume1AB", GetRootPart(EntityCreateOption.none).Get("variableVolume1AB"));
                dictTmp.Set("variableVolume2AB", GetRootPart(EntityCreateOption.none).Get("variableVolume2AB"));
                dictTmp.Set("variableAbsoluteViscosity", GetRootPart(EntityCreateOption.none).Get("variableAbsoluteViscosity"));
                dictTmp.Set("variableTime", GetRootPart(EntityCreateOption.none).Get("variableTime"));
                dictTmp.Set("variableDisplacement1", GetRootPart(EntityCreateOption.none).Get("variableDisplacement1"));
                dictTmp.Set("variableDisplacement2", GetRootPart(EntityCreateOption.none).Get("variableDisplacement2"));
                dictTmp.Set("variableSpecificHeatCapacity", GetRootPart(EntityCreateOption.none).Get("variableSpecificHeatCapacity"));
                dictTmp.Set("variableThermalConductivity", GetRootPart(EntityCreateOption.none).Get("variableThermalConductivity"));
                dictTmp.Set("variableGasFlowRate", GetRootPart(EntityCreateOption.none).Get("variableGasFlowRate"));
                dictTmp.Set("variableOilFlowRate", GetRootPart(EntityCreateOption.none).Get("variableOilFlowRate"));
                dictTmp.Set("variableWaterFlowRate", GetRootPart(EntityCreateOption.none).Get("variableWaterFlowRate"));
            }
            // The returned object exists in the destination source even when the copy block was
            // skipped.
            return createdImpl;
        }
        public virtual void UpdateBoreholesCache(IEnumerable<IImplBorehole> collection)
        {
            // The borehole cache and its handler, DispatchObjectDeleted4, are paired here. The way
            // entries are compared and removed is decided by UpdateCollectionCache.
            UpdateCollectionCache(boreholesCache, collection, DispatchObjectDeleted4);
        }
        public virtual void UpdateFluidsCache(IEnumerable<IImplFluid> collection)
        {
            // Same pattern as the borehole cache, but for fluidsCache with DispatchObjectDeleted5,
            // so each collection keeps its own deletion handler.
            UpdateCollectionCache(fluidsCache, collection, DispatchObjectDeleted5);
        }
    }
}
