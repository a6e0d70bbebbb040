/*
 * Keeps a lazily resolved, cached link from a pipe-base record to its heat-transfer record, and
 * supplies the part map, cache clearing and versioning hooks the base domain-object machinery
 * calls. QueryHeatTransfer reads the HeatTransfer_fk column of the cached root part and, when it
 * holds a value, runs the shared select query with that value as its integer argument. The
 * HeatTransfer getter in the other partial file stores the result in heatTransferCache. Deletion
 * notices and uncaching both empty that cache, so the next read queries again. Versioning copies
 * root-part columns into a new object, and field visiting applies the cloning rule for the
 * heat-transfer link.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    public partial class PipeBaseSeabedImpl
    {

        #region Queries
        /// <summary>
        /// Shared by every instance and built by GetHeatTransferQuery; it is reused until a
        /// different model is passed in.
        /// </summary>
        private static ISelectQuery heatTransferQuery;
        /// <summary>
        /// The model heatTransferQuery was built against; GetHeatTransferQuery compares it by
        /// reference to decide whether to rebuild.
        /// </summary>
        private static IModel heatTransferQueryModel;
        /// <summary>
        /// Static map built on the first call of GetPartToAttributePropertyPairsMap and then
        /// returned to every instance.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;
        #endregion

        #region PartCacheImpl Implementation
        /// <summary>
        /// Per-instance holder for the resolved heat-transfer object: the HeatTransfer getter loads
        /// it through QueryHeatTransfer, the setter updates it, and RemoveAllObjectsFromCache
        /// empties it.
        /// </summary>
        private CacheReference<IImplPipeHeatTransfer> heatTransferCache = new CacheReference<IImplPipeHeatTransfer>();

        /// <summary>
        /// Returns null when the root part is not cached or when its HeatTransfer_fk column is
        /// DBNull; otherwise it fetches the entity whose key matches that stored foreign key.
        /// </summary>
        IImplPipeHeatTransfer QueryHeatTransfer()
        {
            IImplPipeHeatTransfer rvHeatTransfer = null;
            object valueHeatTransfer = System.DBNull.Value;
            // If the root part is not cached this is null, valueHeatTransfer stays DBNull, and no
            // query runs.
            IDictionaryObjectEx part = GetRootPart(EntityCreateOption.OnlyIfCached);
            if (part != null)
            {
                valueHeatTransfer = part.Get("HeatTransfer_fk");
            }
            if (valueHeatTransfer != System.DBNull.Value)
            {
                ISelectQuery stmt = GetHeatTransferQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                if (rvHeatTransfer == null)
                {
                    // The foreign key is wrapped as an INTEGER value operand, which fills the
                    // single integer parameter declared by GetHeatTransferQuery.
                    rvHeatTransfer = QueryEntity<IImplPipeHeatTransfer>(
                        stmt.TableReference as ISimpleTableReference, 
                        stmt, 
                        StarfishQueryFactory.CreateValueOperand(
                            StarfishQueryFactory.CreateDataValue(valueHeatTransfer, QueryDataTypes.INTEGER, "Model_Application_Root")));
                }
            }

            // Subscribes on each query so that a deletion of the heat-transfer object reaches
            // HeatTransferDeleted, which clears this instance's cache.
            SubscribeToObjectDeleted(rvHeatTransfer, this, HeatTransferDeleted);
            return rvHeatTransfer;
        }
        #endregion

        /// <summary>
        /// Gets the map from part names to the attribute and property name pairs of this object.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (partToAttributePropertyPairsMap != null)
            {
                return partToAttributePropertyPairsMap;
            }

            partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
            // The capacity of 18 matches the 18 entries added below.
            Dictionary<string, IList<string>> mapRoot = new Dictionary<string, IList<string>>(18);
            mapRoot.Add("CT_Annulus_Flow", new string[] { "CT_Annulus_Flow" });
            mapRoot.Add("CT_Diameter", new string[] { "CT_Diameter" });
            mapRoot.Add("CT_Section_Length", new string[] { "CT_Section_Length" });
            mapRoot.Add("CT_Roughness", new string[] { "CT_Roughness" });
            mapRoot.Add("CT_Wall_Thickness", new string[] { "CT_Wall_Thickness" });
            mapRoot.Add("CT_Catalog_Name", new string[] { "CT_Catalog_Name" });
            mapRoot.Add("CT_Catalog_Label", new string[] { "CT_Catalog_Label" });
            mapRoot.Add("CT_Inside_Pipe_Outside_Diameter", new string[] { "CT_Inside_Pipe_Outside_Diameter" });
            mapRoot.Add("CT_Outside_Pipe_Inside_Diameter", new string[] { "CT_Outside_Pipe_Inside_Diameter" });
            mapRoot.Add("CT_Outside_Wall_Thickness", new string[] { "CT_Outside_Wall_Thickness" });
            mapRoot.Add("CT_Name", new string[] { "CT_Name" });
            mapRoot.Add("CT_Parent_Name", new string[] { "CT_Parent_Name" });
            mapRoot.Add("CT_FKey", new string[] { "CT_FKey" });
            mapRoot.Add("CT_PKey", new string[] { "CT_PKey" });
            mapRoot.Add("CT_Type", new string[] { "CT_Type" });
            // Plain columns map to the same name, but foreign-key columns map to their association
            // property, e.g. HeatTransfer_fk maps to HeatTransfer.
            mapRoot.Add("ZObjectAvailabilityOneToManyParent_fk", new string[] { "ObjectAvailabilityOneToManyParent" });
            mapRoot.Add("ZObjectAvailabilityOneToManyChild_fk", new string[] { "ObjectAvailabilityOneToManyChildren" });
            mapRoot.Add("HeatTransfer_fk", new string[] { "HeatTransfer" });
            // The root-part map is the only entry in the outer map.
            partToAttributePropertyPairsMap.Add(string.Empty, mapRoot);
            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Receives the deleted object as sender through HeatTransferDeleted; the cache is cleared
        /// only when the Deleted bit is set in the object's state flags, so other dispatches leave
        /// it intact.
        /// </summary>
        private void DeletedObjectDispatched(object sender, EventArgs e)
        {
            IDictionaryObjectEx deletedPart = (IDictionaryObjectEx)sender;
            if ((deletedPart.State & DictionaryObjectStates.Deleted) == DictionaryObjectStates.Deleted)
            {
                RemoveAllObjectsFromCache(true);
            }
        }

        /// <summary>
        /// Calls the base first and then drops the cached heat-transfer reference, so a later read
        /// resolves it again.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            RemoveAllObjectsFromCache(false);
        }

        /// <summary>
        /// Sets the cached part identified by its name.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // Reports false for every part name, so no part is ever set through this call.
            return false;
        }
        #region Cache

        /// <summary>
        /// Empties the heat-transfer cache; the next read of HeatTransfer runs QueryHeatTransfer
        /// again.
        /// </summary>
        internal void RemoveAllObjectsFromCache(bool deleteCurrent)
        {
            heatTransferCache.Uncache();
        }
        #endregion

        #region GIIWrapInterfaceImpls
        /// <summary>
        /// Implements ExecuteOnDomainObjectFields() method defined in AbstractDOGObject
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // An explicit cast throws on a wrong type, so the null check below only catches a null
            // implVersion.
            var implVersionPipeBase = (PipeBaseSeabedImpl)implVersion;

            if (implVersionPipeBase == null)
            {
                return null;
            }
            // Reading HeatTransfer may run the query. Clone copies the linked object into the
            // destination through the visitor, Resolve assigns it later through the callback, and
            // NonCloneableLink clears it; any other rule leaves the target's link unchanged.
            if (this.HeatTransfer != null)
            {
                ChasingTechnique ctHeatTransfer = implVersion.GetCloningRule("HeatTransfer", cloningContext);
                if (ctHeatTransfer == ChasingTechnique.Clone)
                {
                    var implValue = (PipeHeatTransferSeabedImpl)this.HeatTransfer;
                    implVersionPipeBase.HeatTransfer = (IImplPipeHeatTransfer)visitor.Execute(implValue, destinationDataSource);
                }
                if (ctHeatTransfer == ChasingTechnique.Resolve)
                {
                    var implValue = (PipeHeatTransferSeabedImpl)this.HeatTransfer;
                    visitor.Resolve(implValue, destinationDataSource, obj => implVersionPipeBase.HeatTransfer = (PipeHeatTransferSeabedImpl)obj);
                }
                if (ctHeatTransfer == ChasingTechnique.NonCloneableLink)
                {
                    implVersionPipeBase.HeatTransfer = null;
                }
            }
            return implVersionPipeBase;
        }
        
        
        /// <summary>
        /// Implements MakeNewVersion() method defined in AbstractDOGObject
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            PipeBaseSeabedImpl v = null;
            // Creates a new domain object in the destination source through this type's facade
            // accessor and converts it to its implementation.
            var domainObject = ((PipeBaseAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            v = (PipeBaseSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplPipeBase>(domainObject); ;
            // Columns are copied only when this object's root part is cached; otherwise the new
            // version keeps its default values.
            if (GetRootPart(EntityCreateOption.OnlyIfCached) != null)
            {
                IDictionaryObjectEx part = v.GetRootPart(EntityCreateOption.ForcePartCreation);
                // The version text goes into CT_Version_Information, and the remaining columns are
                // copied verbatim; HeatTransfer_fk and CT_FKey are not in this list.
                part.Set("CT_Version_Information", versionInfo);
                part.Set("CT_Annulus_Flow", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Annulus_Flow"));
                part.Set("CT_Catalog_Label", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Catalog_Label"));
                part.Set("CT_Catalog_Name", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Catalog_Name"));
                part.Set("CT_Diameter", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Diameter"));
                part.Set("CT_Inside_Pipe_Outside_Diameter", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Inside_Pipe_Outside_Diameter"));
                part.Set("CT_Section_Length", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Section_Length"));
                part.Set("CT_Outside_Pipe_Inside_Diameter", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Outside_Pipe_Inside_Diameter"));
                part.Set("CT_Outside_Wall_Thickness", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Outside_Wall_Thickness"));
                part.Set("CT_Roughness", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Roughness"));
                part.Set("CT_Wall_Thickness", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Wall_Thickness"));
                part.Set("CT_Parent_Name", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Parent_Name"));
                part.Set("CT_Name", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Name"));
                part.Set("CT_Description", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Description"));
                part.Set("CT_Comment", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Comment"));
                part.Set("CT_Type", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Type"));
                part.Set("CT_PKey", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_PKey"));
                part.Set("CT_Guid", GetRootPart(EntityCreateOption.OnlyIfCached).Get("CT_Guid"));
            }
            return v;
        }
        #endregion
    }
}
