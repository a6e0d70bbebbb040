/*
 * Data-backed implementation of a unit set. Name, Description and ReferenceBaseName read and write
 * string attributes on a root part. Mappings lazily loads UnitSetElement rows whose Id equals the
 * root part's IDInUnitSet value, using a query that is shared and memoized per model. The mappings
 * collection is filled on first access and cleared on uncache or when a watched element part is
 * deleted; UpdateMappingsCache can also replace it. Deletion checks, locks and collects every
 * mapping before the base deletion runs, and versioning copies the root attributes into a new
 * object in the destination source.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.Collections;
    using System.Linq;
    using System.Data;
    using System.Data.Common;
    using System.Reactive;
    using System.Reactive.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

    #nullable disable
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;
    using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    /// <summary>
    /// Unit set
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class UnitSetSeabedImpl : ModelItemSeabedImpl, IImplUnitSet
    {

        /// <summary>
        /// Built lazily by GetPartToAttributePropertyPairsMap and then shared by every instance. It
        /// maps a part name to its attribute names, each with the property names it feeds; the
        /// empty-string key stands for the root part.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> partToAttributePropertyPairsMap;

        /// <summary>
        /// Holds the Mappings collection. DeferredGet_Mappings fills it on first access, and
        /// Mappings_Uncache or UpdateMappingsCache empties or replaces it.
        /// </summary>
        private CollectionCache<IImplUnitSetElement> mappingsCache = new CollectionCache<IImplUnitSetElement>();

        internal UnitSetSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, object[] initValuePairs) :
            base(cacheApiInstance, accessor, dataSource, initValuePairs) {
        }

        internal UnitSetSeabedImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi cacheApiInstance, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractImplAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource dataSource, IDictionaryObject rootPart) :
            base(cacheApiInstance, accessor, dataSource, rootPart) {
        }

        public string Description {
            get {
                // Reads go through LookupOrNewRoot, while the setter uses
                // LookupOrNewRootForPutting, so writes get a root part that can be stored.
                return this.GetString(this.GetRootPart(EntityCreateOption.LookupOrNewRoot), "Description");
            }
            set {
                this.PutString(this.GetRootPart(EntityCreateOption.LookupOrNewRootForPutting), "Description", value, false, 255);
            }
        }

        public override System.Type InterfaceType {
            get {
                return typeof(IImplUnitSet);
            }
        }

        #nullable enable
        /// <summary>
        /// Returns the cached collection, filling it through DeferredGet_Mappings first. The result
        /// can be null when the root part is missing or has no IDInUnitSet, so callers such as
        /// ExecuteOnDomainObjectFields check for null.
        /// </summary>
        [Cached]
        public IDomainObjectCollection<IImplUnitSetElement> Mappings {
            get {
                return mappingsCache.Get(() => DeferredGet_Mappings());
            }
        }
        #nullable disable

        public string Name {
            get {
                return this.GetString(this.GetRootPart(EntityCreateOption.LookupOrNewRoot), "Name");
            }
            set {
                this.PutString(this.GetRootPart(EntityCreateOption.LookupOrNewRootForPutting), "Name", value, false, 255);
            }
        }

        public string ReferenceBaseName {
            get {
                return this.GetString(this.GetRootPart(EntityCreateOption.LookupOrNewRoot), "ReferenceBaseName");
            }
            set {
                this.PutString(this.GetRootPart(EntityCreateOption.LookupOrNewRootForPutting), "ReferenceBaseName", value, false, 255);
            }
        }

        public override IDataModelType RootModelType {
            get {
                // Creates a new type descriptor named "UnitSet" on every call rather than reusing
                // one instance.
                return new StringDataModelType("UnitSet");
            }
        }

        /// <summary>
        /// Registered with SubscribeToObjectDeleted and UpdateCollectionCache. It casts the event's
        /// target back to the owning unit set and passes the deleted object on as the sender, where
        /// the instance handler checks its state.
        /// </summary>
        private static void Mappings_ObjectDeletedHandler(object sender, ObjectDeletedDispatchedEventArgs e) {
            ((UnitSetSeabedImpl)e.TargetObject).UnitSet_Mappings_ObjectDeletedHandler(e.DeletedObject, null);
        }

        /// <summary>
        /// The steps must run in this order: the accessor's removal check, then every mapping's own
        /// CanDelete with the same list, and only when all of them pass is each mapping locked and
        /// added. The method returns false at the first failing check, and otherwise finishes with
        /// the base class's check.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete) {
            if (!((UnitSetSeabedImplAccessor)this.GetImplAccessor<IImplUnitSet>(this.DataSource)).CanRemoveImpl(this))
                return false;
            // Fetched up front so the loop below can lock each mapping in the current transaction.
            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            if (this.mappingsCache.TrueForAll(
                    () => DeferredGet_Mappings(),
                    impl => { return ((UnitSetElementSeabedImpl)impl).CanDelete(objectsToDelete); }))
            {
                this.mappingsCache.ForEach(
                    () => DeferredGet_Mappings(),
                    (obj => {
                        // Locks the facade form of the element, converted from the impl through
                        // the host admin, rather than the impl itself.
                        txn.Lock(new object[] {(object) this.Accessor.Host.Admin.ToFacade((IDomainObjectImpl) obj)});
                        objectsToDelete.Add((AbstractDOGObject) obj);
                    }));
            } else {
                return false;
            }
            return base.CanDelete(objectsToDelete);
        }

        internal override bool Delete() {
            // Starts from an empty collection, which CanDelete fills with this set's mappings
            // before the base deletion consumes it.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsToDelete))
                return false;
            return base.Delete(objectsToDelete);
        }

        bool IEquatable<IImplUnitSet>.Equals(IImplUnitSet other) {
            // Delegates to object equality, so the typed and untyped comparisons always agree.
            return Equals((object)other);
        }

        #nullable enable
        /// <summary>
        /// For example, a root part with IDInUnitSet 7 runs the shared query with 7 bound as
        /// "UnitSetElement.Id". If there is no root part or the value is DBNull, the method returns
        /// null and runs no query. The deletion subscription is made in both cases.
        /// </summary>
        private DomainObjectCollection<IImplUnitSetElement> DeferredGet_Mappings() {
            DomainObjectCollection<IImplUnitSetElement> result;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.LookupOrNewRoot);
            object id = DBNull.Value;
            if (rootPart != null) {
                id = rootPart.GetInt("IDInUnitSet");
            }
            // A reference comparison is enough here because DBNull.Value is a single shared
            // instance.
            if (DBNull.Value == id) {
                result = null;
            } else {
                IStructuredQueryFactory starfishQueryFactory = AbstractDOGObject.StarfishQueryFactory;
                ISelectQuery query = FetchMappingsQuery(this.OdtDataSource.StarfishMetaModel, starfishQueryFactory);
                // When the root part is new, false is passed, so objects already in the cache are
                // not updated from the query rows.
                bool updateExistingObjectInCache = !rootPart.IsNew;
                result = QueryEntities<IImplUnitSetElement>(
                    (ISimpleTableReference)query.TableReference,
                    query,
                    updateExistingObjectInCache,
                    starfishQueryFactory.CreateValueOperand(starfishQueryFactory.CreateDataValue((int)id, QueryDataTypes.INTEGER, "UnitSetElement.Id")));
                // Marks the loaded collection with the OnlyVisited cache state.
                result.CacheState = CollectionCacheState.OnlyVisited;
            }
            SubscribeToObjectDeleted(result, this, Mappings_ObjectDeletedHandler);
            return result;
        }

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap() {
            // Filled only on the first call, after which the same dictionary is returned. All
            // eight root attributes map to a property of the same name.
            if (partToAttributePropertyPairsMap == null) {
                partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();

                Dictionary<string, IList<string>> rootPartToProperties = new Dictionary<string, IList<string>>(8);
                rootPartToProperties.Add("Name", new string[] { "Name" });
                rootPartToProperties.Add("Description", new string[] { "Description" });
                rootPartToProperties.Add("ReferenceBaseName", new string[] { "ReferenceBaseName" });
                rootPartToProperties.Add("IDInUnitSet", new string[] { "IDInUnitSet" });
                rootPartToProperties.Add("_topLevelDisplayListIdList", new string[] { "_topLevelDisplayListIdList" });
                rootPartToProperties.Add("CreationTimestamp", new string[] { "CreationTimestamp" });
                rootPartToProperties.Add("LastModified", new string[] { "LastModified" });
                rootPartToProperties.Add("CreatingUser", new string[] { "CreatingUser" });
                
                partToAttributePropertyPairsMap.Add(string.Empty, rootPartToProperties);
            }
            
            return partToAttributePropertyPairsMap;
        }

        protected override void OnUncache() {
            base.OnUncache();
            // Runs after the base uncache so the mappings are dropped too, and the next Mappings
            // access reruns the query.
            Mappings_Uncache(false);
        }

        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery fetchMappingsQuery;
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel fetchMappingsQueryModel;

        /// <summary>
        /// Returns the stored query when it exists and was built for the same model object. For a
        /// different model it builds a new query that selects the Id and IDInUnitSet columns of
        /// UnitSetElement where Id equals integer parameter 0, then stores it and records that
        /// model.
        /// </summary>
        private static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery FetchMappingsQuery(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel model, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory) {
            if (fetchMappingsQuery != default(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.ISelectQuery) && model == fetchMappingsQueryModel) {
                return fetchMappingsQuery;
            }
            var entity = model.GetEntity("UnitSetElement");
            var unitSetElementTableRef = queryFactory.CreateSimpleTableReference(entity, "UnitSetElement");
            var columns = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), unitSetElementTableRef), queryFactory.CreateAttributeOperand(entity.GetAttribute("IDInUnitSet"), unitSetElementTableRef));
            fetchMappingsQuery = queryFactory.CreateSelectQuery(columns, unitSetElementTableRef, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), unitSetElementTableRef), Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryDataTypes.INTEGER, "UnitSetElement.Id", 0)), null);
            fetchMappingsQueryModel = model;
            return fetchMappingsQuery;
        }

        private void UnitSet_Mappings_ObjectDeletedHandler(object sender, System.EventArgs e) {
            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part = (Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx)sender;
            // State is a bit set, so the Deleted flag is tested with a mask. Other state changes
            // on a watched part leave the cache in place.
            if ((part.State & Velroren.Production.Engineering.Model.Infrastructure.Data.DataObjectState.Deleted) == Velroren.Production.Engineering.Model.Infrastructure.Data.DataObjectState.Deleted) {
                this.Mappings_Uncache(true);
            }
        }

        protected override bool SetPartByName(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx part) {
            // Always returns false, so this implementation takes no part assigned by name.
            return false;
        }
        #nullable disable

        internal void Mappings_Uncache(bool ignoreCreatedState) {
            // Only clears the cache, so the next Mappings read rebuilds the collection through
            // DeferredGet_Mappings.
            mappingsCache.Uncache();
        }

        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, Object cloningContext, INuDataSource destinationDataSource) {
            
            // A null version stops the traversal here; an implVersion of another type would make
            // this cast throw.
            UnitSetSeabedImpl selfImplVersion = (UnitSetSeabedImpl)implVersion;
            if (selfImplVersion == null)
                // Stop following cloning references
                return null;
            
            if (this.Mappings != null) {
                // The rule is looked up on implVersion with the cloning context. For any rule
                // other than KeepAndChase, the mappings are not visited.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique mappingsCloningRule = implVersion.GetCloningRule("UnitSet_Mappings", cloningContext);
                switch (mappingsCloningRule) {
                case Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique.KeepAndChase:
                    
                    // Sorting by Id makes the visit order independent of the order the query
                    // returned rows in. The visitor's results are discarded.
                    foreach (UnitSetElementSeabedImpl impl in this.Mappings.OrderBy(x => x.Id)) {
                        // chase the reference property
                        Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IVersionableImpl ignoreResult = visitor.Execute(impl, destinationDataSource);
                    }
                    
                    break;
                }
            }
            return selfImplVersion;
        }

        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource) {

            UnitSetSeabedImpl cloningInstance = null;
            
            // Creates a facade in the destination data source with no initial values and then
            // converts it to its impl, so the copy below writes into that new object.
            IDomainObject newFacade = ((UnitSetAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[] { }, true);
            cloningInstance = (UnitSetSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplUnitSet>(newFacade);

            // When this object has no root part, the new instance is returned without any
            // attributes copied.
            if (this.GetRootPart(EntityCreateOption.LookupOrNewRoot) != null) {
                // copy the datamodel of the cloned part to the new part
                IDictionaryObjectEx forPuttingRootPart = cloningInstance.GetRootPart(EntityCreateOption.LookupOrNewRootForPutting);

                // The version info comes from the argument rather than from the source object.
                forPuttingRootPart.Set("_versionInfo", versionInfo);

                forPuttingRootPart.Set("Description", (object) this.GetRootPart(EntityCreateOption.LookupOrNewRoot).Get("Description"));

                forPuttingRootPart.Set("Name", (object) this.GetRootPart(EntityCreateOption.LookupOrNewRoot).Get("Name"));

                forPuttingRootPart.Set("ReferenceBaseName", (object) this.GetRootPart(EntityCreateOption.LookupOrNewRoot).Get("ReferenceBaseName"));

                // Copying IDInUnitSet means the new version's Mappings query looks up the same
                // element Id as this one.
                forPuttingRootPart.Set("IDInUnitSet", (object) this.GetRootPart(EntityCreateOption.LookupOrNewRoot).Get("IDInUnitSet"));

                forPuttingRootPart.Set("_topLevelDisplayListIdList", (object) this.GetRootPart(EntityCreateOption.LookupOrNewRoot).Get("_topLevelDisplayListIdList"));

                forPuttingRootPart.Set("CreationTimestamp", (object) this.GetRootPart(EntityCreateOption.LookupOrNewRoot).Get("CreationTimestamp"));

                forPuttingRootPart.Set("LastModified", (object) this.GetRootPart(EntityCreateOption.LookupOrNewRoot).Get("LastModified"));

                // Only root-part attributes are copied here; the mappings collection itself is not
                // written to the new instance.
                forPuttingRootPart.Set("CreatingUser", (object) this.GetRootPart(EntityCreateOption.LookupOrNewRoot).Get("CreatingUser"));
                
            }
            
            return cloningInstance;
        }

        // Update the cache for the collection.
        public virtual void UpdateMappingsCache(IEnumerable<IImplUnitSetElement> collection) {
            // Passes the same static deletion handler that DeferredGet_Mappings subscribes with.
            base.UpdateCollectionCache<IImplUnitSetElement>(mappingsCache, collection, Mappings_ObjectDeletedHandler);
        }
    }
}
