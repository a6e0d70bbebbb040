/*
 * Implements GIS settings on top of a dictionary-backed root part. A static map lists which
 * root-part columns back which properties. BaseMap reads and writes the BaseMap_DS column
 * directly. The elevation settings reference is stored as an integer ID in
 * GISElevationSettings_DSID and is resolved through a cached reference and a static, model-keyed
 * select query. Versioning copies plain columns in MakeNewVersion and applies the cloning rule for
 * the reference in ExecuteOnDomainObjectFields. Deletion asks the accessor first and then the base
 * class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using System.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.Collections;
using Velroren.Production.Engineering.Model.Infrastructure;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public  partial class GISSettingsSeabedImpl : ModelItemSeabedImpl, IImplGISSettings, System.IEquatable<IImplGISSettings>
    {
        #region Constructors
        
        /// <summary>
        /// Builds the object from alternating initial values, which are handed unchanged to the
        /// base class.
        /// </summary>
        internal GISSettingsSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Wraps an existing root part instead of initial values, for objects whose data is already
        /// loaded.
        /// </summary>
        internal GISSettingsSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        #endregion Constructors
        
        #region Base Access
        
        /// <summary>
        /// Shared by all instances and built on the first call to
        /// GetPartToAttributePropertyPairsMap. It maps a part name to a map from column name to the
        /// property names it feeds.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> partToAttributePropertyPairsMap;
        
        protected override System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> result = null;
            // The map is filled only once; every later call returns the same instance, so callers
            // must not change it.
            if (partToAttributePropertyPairsMap == null)
            {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The whole object lives in one root part, so its single entry is keyed by the
                // empty string. The pairs below are used exactly as written.
                IDictionary<string, IList<string>> map = new Dictionary<string, IList<string>>(7);
                map.Add("BaseMap_DS", new string[]{ "BaseMap_DS" });
                map.Add("ID", new string[]{ "ID" });
                map.Add("bltypkBlockType_DS", new string[]{ "Warnings" });
                map.Add("dtNULLABLE", new string[]{ "GenOptName" });
                map.Add("LastModified", new string[]{ "ShadowPrice" });
                map.Add("strCommand", new string[]{ "CreatedBy" });
                map.Add("GISElevationSettings_DSID", new string[]{ "GISElevationSettings" });
                partToAttributePropertyPairsMap.Add(string.Empty, map);
            }
            result = partToAttributePropertyPairsMap;
            return result;
        }
        
        public string BaseMap
        {
            get
            {
                // Reading uses EntityCreateOption.Create, while writing uses CreateUsingDefault. A
                // write can therefore produce a root part filled with defaults before the column
                // is set.
                return GetString(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Create), "BaseMap_DS");
            }
            set
            {
                PutString(GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.CreateUsingDefault), "BaseMap_DS", value, false, 255);
            }
        }
        
        #endregion Base Access


        /// <summary>
        /// Holds the resolved elevation settings object. LoadGISElevationSettings is passed as the
        /// loader, and it is cleared by the setter, OnUncache and UncacheGISElevationSettings.
        /// </summary>
        private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplGISElevationSettings> gisElevationSettingsCache = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.CacheReference<IImplGISElevationSettings>();
        /// <summary>
        /// The reference is not held as an object in the row. Only its ID is stored, in
        /// GISElevationSettings_DSID, and the getter turns that ID back into an object through the
        /// cache.
        /// </summary>
        [CachedAttribute()]
        public IImplGISElevationSettings GISElevationSettings
        {
            get
            {
                return gisElevationSettingsCache.Get(LoadGISElevationSettings);
            }
            set
            {
                // With interface-typed operands, != is a reference comparison. Assigning null
                // always runs the update, while assigning the same non-null object does nothing.
                if (value == null || value != GISElevationSettings)
                {
#pragma warning disable 612, 618

IImplGISElevationSettings oldValue = GISElevationSettings;

#pragma warning restore 612, 618
                    // The deletion subscription is made before the column is written. If the new
                    // target is later marked deleted, the cached reference is dropped.
                    SubscribeToObjectDeleted(value, this, OnGISElevationSettingsDeleted);
                    gisElevationSettingsCache.Uncache();

                    // The ID is stored only for a live object that has a root part. Otherwise the
                    // column is set to null, and the next load finds DBNull and returns null.
                    if (value != null && ((IDomainObjectImpl) value).IsGood && (((GISElevationSettingsSeabedImpl) value).GetRootPart(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.EntityCreateOption.Create)) != (null))
                    {
                        PutColumn(GetRootPart(EntityCreateOption.CreateUsingDefault), "GISElevationSettings_DSID", ((GISElevationSettingsSeabedImpl) value).GetRootPart(EntityCreateOption.Create).GetInt("ID"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.CreateUsingDefault), "GISElevationSettings_DSID", null);
                    }

                    // Puts the assigned object straight back into the cache, so the next read
                    // needs no query even though the cache was cleared above.
                    gisElevationSettingsCache.Update(value);



                }
            }
        }

        /// <summary>
        /// A static handler, so the subscription holds no delegate bound to an instance. The owning
        /// instance is taken from e.TargetObject and must be a GISSettingsSeabedImpl, or the cast
        /// throws.
        /// </summary>
        private static
        void OnGISElevationSettingsDeleted(
        object sender,
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ObjectDeletedDispatchedEventArgs e
        )
        {
            ((GISSettingsSeabedImpl) e.TargetObject).HandleGISElevationSettingsDeleted(e.DeletedObject, null);
        }


        #region IImplModelItem
        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IImplGISSettings);
            }
        }

        public override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
        {
            get
            {
                // A new StringDataModelType is created on every call. It names the stored entity
                // type GISSettingsSeabed.
                return new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("GISSettingsSeabed");
            }
        }

        #endregion
        


        #region Implementation part

        /// <summary>
        /// Reads the stored ID and queries for the object with that ID. It returns null when there
        /// is no root part or the column holds DBNull. For example, a stored value of 42 becomes
        /// the INTEGER parameter ParamID, and the query selects the GISElevationSettingsSeabed row
        /// whose ID equals 42.
        /// </summary>
        IImplGISElevationSettings LoadGISElevationSettings()
        {
            IImplGISElevationSettings LastModified = null;
            object DataCenterLocation = System.DBNull.Value;
            IDictionaryObjectEx Columnname = GetRootPart(EntityCreateOption.Create);
            if (Columnname != null)
            {
#pragma warning disable 612, 618
    DataCenterLocation = Columnname.Get("GISElevationSettings_DSID");
#pragma warning restore 612, 618
            }
            if (DataCenterLocation != System.DBNull.Value)
            {
                ISelectQuery q = null;
                q = GetGISElevationSettingsQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
#pragma warning disable 612, 618
                if (LastModified == null)
                {
                    LastModified = QueryEntity<IImplGISElevationSettings>((ISimpleTableReference) ((IQuery) q).TableReference, q, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(DataCenterLocation, QueryDataTypes.INTEGER, "ParamID")));
                }
#pragma warning restore 612, 618
            }
            // The deletion subscription is made even when nothing was loaded, so every load, like
            // every assignment, goes through SubscribeToObjectDeleted.
            SubscribeToObjectDeleted(LastModified, this, OnGISElevationSettingsDeleted);
            return LastModified;
        }

        /// <summary>
        /// The base data is uncached first, then the elevation reference. The next read then
        /// reloads the reference from the current column value.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheGISElevationSettings(false);
        }

        /// <summary>
        /// This query and the model it was built for are static. They are shared by every instance
        /// and reused until a different model is passed in.
        /// </summary>
        private static
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery gisElevationSettingsQuery;
        private static
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel gisElevationSettingsQueryModel;

        private static
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery GetGISElevationSettingsQuery(
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model,
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory
        )
        {
            // Only one model is remembered. Passing two models in turn rebuilds the query on each
            // switch.
            if (gisElevationSettingsQuery != null && (model == gisElevationSettingsQueryModel))
            {
                return gisElevationSettingsQuery;
            }
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IEntityDefinition tempNode1 = model.GetEntity("GISElevationSettingsSeabed");
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(tempNode1, "GISElevationSettingsSeabed");
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IAttributeExpression tempNode2 = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(tempNode1.GetAttribute("ID"), tableReference));
            // Builds a query that selects ID from GISElevationSettingsSeabed where ID equals
            // parameter 0, an INTEGER named ParamID. LoadGISElevationSettings supplies a value
            // under the same name.
            gisElevationSettingsQuery = queryFactory.CreateSelectQuery(tempNode2, tableReference, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(tempNode1.GetAttribute("ID"), tableReference), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "ParamID", 0)));
            gisElevationSettingsQueryModel = model;
            return gisElevationSettingsQuery;
        }

        private
        void HandleGISElevationSettingsDeleted(
        object deletedObject,
        System.EventArgs args
        )
        {
            IDictionaryObjectEx part = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx) deletedObject;
            // The event alone is not enough: the cache is cleared only if the Deleted flag is set
            // in the part's state. GISElevationSettings_DSID keeps its old ID, so the next read
            // queries that ID again.
            if ((part.State & DataObjectStates.Deleted) == DataObjectStates.Deleted)
            {
                UncacheGISElevationSettings(true);
            }
        }

        protected override
        bool SetPartByName(
        string partName,
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part
        )
        {
            // This type has no named parts besides its root, so no part name is ever accepted.
            return false;
        }

        internal void UncacheGISElevationSettings(
        bool deleted
        )
        {
            // Only the cached object is dropped. The stored ID is kept, and the deleted argument
            // does not change what happens.
            gisElevationSettingsCache.Uncache();
        }
        #endregion

        #region Domain Behavior

        bool System.IEquatable<IImplGISSettings>.Equals(
        IImplGISSettings other
        )
        {
            // Typed equality uses the object overload, so both kinds of Equals always agree.
            return Equals((System.Object) other);
        }

        public override
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ExecuteOnDomainObjectFields(
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor,
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl implVersion,
        System.Object cloningContext,
        Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource
        )
        {
            // implVersion must be a GISSettingsSeabedImpl or null. A null target returns null
            // without visiting anything.
            GISSettingsSeabedImpl destinationImpl = (GISSettingsSeabedImpl) implVersion;
            if ((destinationImpl == null))
            {
                return null;
            }

            // Only the elevation reference is handled here. When the source has none, the
            // destination's reference is left as it was.
            if (GISElevationSettings != null)
            {
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique myElementChasingTechnique = implVersion.GetCloningRule("GISElevationSettings", cloningContext);
                // Redirect assigns the visitor's result at once. MapIndirectly assigns later, in
                // the resolve callback. Leave clears the destination's reference. For any other
                // technique, the destination is not changed.
                if (myElementChasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Redirect)
                {
                    var element = ((GISElevationSettingsSeabedImpl) GISElevationSettings);

#pragma warning disable 612, 618
    destinationImpl.GISElevationSettings = (IImplGISElevationSettings) visitor.Execute(element, destinationDataSource);
#pragma warning restore 612, 618
                }
                else if (myElementChasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.MapIndirectly)
                {
                    var element = ((GISElevationSettingsSeabedImpl) GISElevationSettings);
                    visitor.Resolve(element, destinationDataSource, delegate(IVersionableImpl resolvedVersion)
                    {
                        destinationImpl.GISElevationSettings = (GISElevationSettingsSeabedImpl) resolvedVersion;
                    }
                    );
                }
                else if (myElementChasingTechnique == Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.Leave)
                {
#pragma warning disable 612, 618

    destinationImpl.GISElevationSettings = null;
#pragma warning restore 612, 618
                }
            }



            return destinationImpl;
        }

        public override
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl MakeNewVersion(
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectImplVisitorBase visitor,
        string versionInfo,
        Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource destinationDataSource
        )
        {
            GISSettingsSeabedImpl newVersion = null;
            // Creates an empty object in the destination data source through the facade accessor,
            // then takes its implementation.
            IDomainObject newVersionMy = ((GISSettingsAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[]{
            }, true);
            newVersion = (GISSettingsSeabedImpl) Accessor.Host.Admin.ToImpl<IImplGISSettings>(newVersionMy);

            // Columns are copied only when this object has a root part. Otherwise the new version
            // keeps its defaults and gets no VersionInfo.
            if (GetRootPart(EntityCreateOption.Create) != null)
            {
                IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.CreateUsingDefault);
                // Sets VersionInfo, then copies six stored columns as raw values. ID and
                // GISElevationSettings_DSID are not copied here.
                newRootPart.Set("VersionInfo", ((System.Object) versionInfo));
                newRootPart.Set("BaseMap_DS", (System.Object) GetRootPart(EntityCreateOption.Create).Get("BaseMap_DS"));
                newRootPart.Set("strCommand", (System.Object) GetRootPart(EntityCreateOption.Create).Get("strCommand"));
                newRootPart.Set("LastModified", (System.Object) GetRootPart(EntityCreateOption.Create).Get("LastModified"));
                newRootPart.Set("dtNULLABLE", (System.Object) GetRootPart(EntityCreateOption.Create).Get("dtNULLABLE"));
                newRootPart.Set("bltypkBlockType_DS", (System.Object) GetRootPart(EntityCreateOption.Create).Get("bltypkBlockType_DS"));
                newRootPart.Set("vlbyChecksum", (System.Object) GetRootPart(EntityCreateOption.Create).Get("vlbyChecksum"));
            }

            return newVersion;
        }

        internal override
        bool CanDelete(
        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> deletableObjects
        )
        {
            // The accessor can veto removal. In that case false is returned before the base checks
            // run.
            if (!(((GISSettingsSeabedImplAccessor)GetImplAccessor<IImplGISSettings>(DataSource)).OnImplRemovingAccessor(this))) 
            {
                return false;
            }
            return base.CanDelete(deletableObjects);
        }

        internal override
        bool Delete()
        {
            // A fresh, empty collection is passed to CanDelete and then to base.Delete, so both
            // calls work on the same set of objects.
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.DomainObjectCollection<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject> deletableObjects = DomainObjectCollectionFactory<Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject>.NewCollection();
            if(!CanDelete(deletableObjects))
            {
                return false;
            }
            return base.Delete(deletableObjects);
        }
        #endregion
    }
}
