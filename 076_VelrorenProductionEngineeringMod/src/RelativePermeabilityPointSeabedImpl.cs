/*
 * Stores one point's three double values on a root dictionary part, plus a reference to a Darcy
 * completion model kept as an integer key column on that same part. Reading the reference goes
 * through a lazy cache, which runs a static select query matching the stored key. Writing the
 * reference stores the target's key or null, then tells both the old and new models to drop their
 * relative permeability data and raise a collection change. A deletion subscription on the
 * referenced object clears the cache. Deletion checks, cloning and versioning go through the
 * accessor and visitor that are passed in or reached from the base class.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Data.Common;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    
    /// <summary>
    /// Every member reads or writes through the root part from the base class, so this type keeps
    /// no field state other than the cached reference and the static query caches.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RelativePermeabilityPointSeabedImpl : ModelItemSeabedImpl, IImplRelativePermeabilityPoint, IEquatable<IImplModelItem>, IEquatable<IImplRelativePermeabilityPoint> {
        /// <summary>
        /// Wraps an existing root dictionary part; nothing is read or created until a member asks
        /// for it.
        /// </summary>
        internal RelativePermeabilityPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) :  base(cacheApiInstance, accessor, dataSource, rootPart) { 
        }
        
        /// <summary>
        /// Builds the object from alternating initial values, which are handed unchanged to the
        /// base constructor.
        /// </summary>
        internal RelativePermeabilityPointSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, Object[] initValuePairs) :  base(cacheApiInstance, accessor, dataSource, initValuePairs) { 
        }
        
        /// <summary>
        /// The model that cachedDarcyCompletionModelQuery was built against; a different model
        /// makes the query get rebuilt.
        /// </summary>
        private static IModel cachedQueryModel;

        /// <summary>
        /// Built once on first use and shared by every instance, because its contents depend on no
        /// instance state.
        /// </summary>
        private static IDictionary<String, IDictionary<String, IList<String>>> partToAttributePropertyPairsMap;

        /// <summary>
        /// Shared by all instances and only valid while the data source model is still
        /// cachedQueryModel.
        /// </summary>
        private static ISelectQuery cachedDarcyCompletionModelQuery;

        /// <summary>
        /// Holds the loaded model between reads; it is cleared by the setter, OnUncache and the
        /// deletion handler.
        /// </summary>
        private CacheReference<IImplDarcyCompletionModel> darcyCompletionModelCache = new CacheReference<IImplDarcyCompletionModel>();

        [CachedAttribute]
        public IImplDarcyCompletionModel DarcyCompletionModel {
            get {
                // On a cache miss the cache calls LoadDarcyCompletionModel, which queries by the
                // stored key.
                return darcyCompletionModelCache.Get(LoadDarcyCompletionModel);
            }
            set {
                // A null value always goes through this block, so clearing an already empty
                // reference still writes null and raises the notifications; a non-null value equal
                // to the current one is skipped.
                if (value == null || value != this.DarcyCompletionModel) {
                    IImplDarcyCompletionModel oldValue = this.DarcyCompletionModel;
                    // Subscribes to deletion of the new target so that deleting it clears this
                    // point's cache through OnDarcyCompletionModelDeleted.
                    this.SubscribeToObjectDeleted(((IDomainObjectImpl)(value)), ((INuIdentifiable)(this)), OnDarcyCompletionModelDeleted);
                    // Clears the cache before the column write so that a read in the notifications
                    // below cannot return the old object.
                    darcyCompletionModelCache.Uncache();
                    // The key is copied only from a target that is good and already has a root
                    // part; if either is missing, the column is set to null instead, as it is for
                    // a null value.
                    if (value != null && ((IDomainObjectImpl)(value)).IsGood && ((AbstractDOGObject)((DarcyCompletionModelSeabedImpl)(value))).GetRootPart(EntityCreateOption.DoNotCreate) != null) {
                        this.PutColumn(((IDictionaryObjectEx)(base.GetRootPart(EntityCreateOption.Create))), dh17u8.mf5ztghr("", 32938), ((AbstractDOGObject)((DarcyCompletionModelSeabedImpl)(value))).GetRootPart(EntityCreateOption.DoNotCreate).GetInt(dh17u8.mf5ztghr("", 1541)));
                    }
                    else {
                        // Storing null makes LoadDarcyCompletionModel find no key and return null.
                        this.PutColumn(((IDictionaryObjectEx)(base.GetRootPart(EntityCreateOption.Create))), dh17u8.mf5ztghr("", 32938), ((System.Object)(null)));
                    }
                    // The old model drops its relative permeability data first, so its collection
                    // no longer lists this point when the change event is raised.
                    if (((DarcyCompletionModelSeabedImpl)(oldValue)) != null) {
                        ((DarcyCompletionModelSeabedImpl)(oldValue)).UncacheRelativePermeabilityData(false);
                        ((AbstractDOGObject)((DarcyCompletionModelSeabedImpl)(oldValue))).RaiseCollectionChanged(dh17u8.mf5ztghr("", 5657));
                    }
                    // The new model is refreshed in the same way, so its collection picks up this
                    // point once the column holds the new key.
                    if (((DarcyCompletionModelSeabedImpl)(value)) != null) {
                        ((DarcyCompletionModelSeabedImpl)(value)).UncacheRelativePermeabilityData(false);
                        ((AbstractDOGObject)((DarcyCompletionModelSeabedImpl)(value))).RaiseCollectionChanged(dh17u8.mf5ztghr("", 5657));
                    }
                    // The cache is filled with the new value directly, so the next read does not
                    // run the query.
                    darcyCompletionModelCache.Update(value);
                }
            }
        }
        
        /// <summary>
        /// Static so that one delegate serves every instance; the instance comes from the event's
        /// target object, not from the sender.
        /// </summary>
        private static void OnDarcyCompletionModelDeleted(Object sender, ObjectDeletedDispatchedEventArgs args) {
            ((RelativePermeabilityPointSeabedImpl)(args.TargetObject)).HandleReferencedObjectDeleted(args.DeletedObject, ((EventArgs)(null)));
        }

        /// <summary>
        /// Called only by the cache on a miss. It returns null when there is no root part or no
        /// stored key, and otherwise the single entity whose key column equals the stored value.
        /// </summary>
        private IImplDarcyCompletionModel LoadDarcyCompletionModel() {
            IImplDarcyCompletionModel result = ((IImplDarcyCompletionModel)(null));
            // DBNull stands for "no key", and it is also the value used when the root part does
            // not exist yet.
            System.Object foreignKey = System.DBNull.Value;
            IDictionaryObjectEx rootPart = base.GetRootPart(EntityCreateOption.DoNotCreate);
            if (rootPart != null) {
                foreignKey = ((IDictionaryObject)(rootPart)).Get(dh17u8.mf5ztghr("", 32938));
            }
            // The query is a single equality match on the key, so no more than one match is
            // expected.
            if (foreignKey != System.DBNull.Value) {
                ISelectQuery query = null;
                // The query is reused across calls unless the data source's model has changed.
                query = GetDarcyCompletionModelQuery(base.OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                if (result == null) {
                    result = this.QueryEntity<IImplDarcyCompletionModel>(((ISimpleTableReference)(((IQuery)(query)).TableReference)), query, new IValueOperand[] {
                                AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(foreignKey, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227)))});
                }
            }
            // Subscribes again on every load, so a model loaded later, and not only one set
            // through the setter, also clears the cache when it is deleted.
            this.SubscribeToObjectDeleted(((IDomainObjectImpl)(result)), ((INuIdentifiable)(this)), OnDarcyCompletionModelDeleted);
            return result;
        }

        /// <summary>
        /// Reads never create the root part, while writes create it on demand; the three double
        /// properties follow the same pattern.
        /// </summary>
        public double RelativePermeabilityOil {
            get {
                return this.GetDouble(((IDictionaryObject)(base.GetRootPart(EntityCreateOption.DoNotCreate))), dh17u8.mf5ztghr("", 24144));
            }
            set {
                this.PutDouble(((IDictionaryObjectEx)(base.GetRootPart(EntityCreateOption.Create))), dh17u8.mf5ztghr("", 24144), value, false);
            }
        }
        
        public double RelativePermeabilityWater {
            get {
                return this.GetDouble(((IDictionaryObject)(base.GetRootPart(EntityCreateOption.DoNotCreate))), dh17u8.mf5ztghr("", 1487));
            }
            set {
                this.PutDouble(((IDictionaryObjectEx)(base.GetRootPart(EntityCreateOption.Create))), dh17u8.mf5ztghr("", 1487), value, false);
            }
        }

        public double WaterSaturation {
            get {
                return this.GetDouble(((IDictionaryObject)(base.GetRootPart(EntityCreateOption.DoNotCreate))), dh17u8.mf5ztghr("", 1554));
            }
            set {
                this.PutDouble(((IDictionaryObjectEx)(base.GetRootPart(EntityCreateOption.Create))), dh17u8.mf5ztghr("", 1554), value, false);
            }
        }

        /// <summary>
        /// Tells the framework which impl interface this object exposes.
        /// </summary>
        public override Type InterfaceType {
            get {
                return typeof(IImplRelativePermeabilityPoint);
            }
        }

        /// <summary>
        /// Names the data model type of the root part; a new descriptor is returned on each call.
        /// </summary>
        public override IDataModelType RootModelType {
            get {
                return new StringDataModelType(dh17u8.mf5ztghr("", 61051));
            }
        }
        
        /// <summary>
        /// Maps each part name to its attributes and their property names. Only the root part,
        /// under the empty string key, is present, with nine attribute entries.
        /// </summary>
        protected override IDictionary<String, IDictionary<String, IList<String>>> GetPartToAttributePropertyPairsMap() {
            // This lazy setup is not locked, so two threads on the first call could both build the
            // map.
            if (partToAttributePropertyPairsMap == null) {
                partToAttributePropertyPairsMap = new Dictionary<String, IDictionary<String, IList<String>>>();
                Dictionary<System.String, System.Collections.Generic.IList<System.String>> attributeMap = new Dictionary<System.String, System.Collections.Generic.IList<System.String>>(9);
                attributeMap.Add(dh17u8.mf5ztghr("", 1554), new String[] {
                                dh17u8.mf5ztghr("", 1554)});
                attributeMap.Add(dh17u8.mf5ztghr("", 24144), new String[] {
                                dh17u8.mf5ztghr("", 24144)});
                attributeMap.Add(dh17u8.mf5ztghr("", 1487), new String[] {
                                dh17u8.mf5ztghr("", 1487)});
                attributeMap.Add(dh17u8.mf5ztghr("", 1541), new String[] {
                                dh17u8.mf5ztghr("", 1541)});
                attributeMap.Add(dh17u8.mf5ztghr("", 50336), new String[] {
                                dh17u8.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938)});
                attributeMap.Add(dh17u8.mf5ztghr("", 64642), new String[] {
                                dh17u8.mf5ztghr("", 25802)});
                attributeMap.Add(dh17u8.mf5ztghr("", 47889), new String[] {
                                dh17u8.mf5ztghr("", 37841)});
                attributeMap.Add(dh17u8.mf5ztghr("", 19869), new String[] {
                                dh17u8.mf5ztghr("", 62186)});
                attributeMap.Add(dh17u8.mf5ztghr("", 32938), new String[] {
                                dh17u8.mf5ztghr("", 24692)});
                // Only the root part is registered here, which matches SetPartByName accepting no
                // named parts.
                partToAttributePropertyPairsMap.Add(string.Empty, ((IDictionary<System.String, System.Collections.Generic.IList<System.String>>)(attributeMap)));
            }
            return partToAttributePropertyPairsMap;
        }

        /// <summary>
        /// Clears the base caches first and then the cached reference, so the next read of
        /// DarcyCompletionModel queries again.
        /// </summary>
        protected override void OnUncache() {
            base.OnUncache();
            this.UncacheReferences(false);
        }

        /// <summary>
        /// Builds a select over the model entity's three attributes, filtered by key equals the
        /// integer parameter at index 0. LoadDarcyCompletionModel fills that parameter with the
        /// stored key.
        /// </summary>
        private static ISelectQuery GetDarcyCompletionModelQuery(IModel model, IStructuredQueryFactory queryFactory) {
            // The cached query is returned only when it was built against this exact model
            // instance; a different model rebuilds it and replaces the cache.
            if (cachedDarcyCompletionModelQuery != null && model == cachedQueryModel) {
                return cachedDarcyCompletionModelQuery;
            }
            IEntityDefinition entity = model.GetEntity(dh17u8.mf5ztghr("", 33507));
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, dh17u8.mf5ztghr("", 18603));
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
                            queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 23687)), tableReference), 
                            queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 45923)), tableReference), 
                            queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference)});
            // The parameter operand at index 0 is the only value the caller has to supply; no
            // ordering is given because a single row is expected.
            cachedDarcyCompletionModelQuery = queryFactory.CreateSelectQuery(attributes, ((ITableReference)(tableReference)), ((IConditional)(queryFactory.CreateBinaryPredicate(((IOperand)(queryFactory.CreateAttributeOperand(entity.GetAttribute(dh17u8.mf5ztghr("", 1541)), tableReference))), PredicateOperator.EQUAL_TO, ((IOperand)(queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, dh17u8.mf5ztghr("", 40227), 0)))))), ((IOrderSpecification[])(null)));
            cachedQueryModel = model;
            return cachedDarcyCompletionModelQuery;
        }

        /// <summary>
        /// Returns false for every name, so no named subpart can be attached to this object.
        /// </summary>
        protected override System.Boolean SetPartByName(System.String partName, IDictionaryObjectEx part) {
            return false;
        }

        /// <summary>
        /// Runs when a referenced object is deleted. The cache is cleared only when the deleted
        /// object's state includes every TRANSIENT_REALIZED flag.
        /// </summary>
        private void HandleReferencedObjectDeleted(Object deletedObject, EventArgs e) {
            IDictionaryObjectEx dictionaryObject = ((IDictionaryObjectEx)(deletedObject));
            // The mask comparison needs all the flags in TRANSIENT_REALIZED to be set, not just
            // any one of them.
            if ((dictionaryObject.State & ModifiedDataState.TRANSIENT_REALIZED) == ModifiedDataState.TRANSIENT_REALIZED) {
                UncacheReferences(true);
            }
        }

        /// <summary>
        /// Clears only the single cached reference; the deleted flag does not change what happens.
        /// </summary>
        internal void UncacheReferences(System.Boolean deleted) {
            darcyCompletionModelCache.Uncache();
        }
        
        /// <summary>
        /// The accessor's check is applied first, and its veto returns false without asking the
        /// base class.
        /// </summary>
        internal override System.Boolean CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete) {
            if (!((RelativePermeabilityPointSeabedImplAccessor)(this.GetImplAccessor<IImplRelativePermeabilityPoint>(base.DataSource))).CanDelete(this)) {
                return false;
            }
            return base.CanDelete(objectsToDelete);
        }

        /// <summary>
        /// Collects related objects into a new collection while checking, then deletes them with
        /// the base logic; it returns false if any check refuses.
        /// </summary>
        internal override System.Boolean Delete() {
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!this.CanDelete(objectsToDelete)) {
                return false;
            }
            return base.Delete(((IDomainObjectCollection<AbstractDOGObject>)(objectsToDelete)));
        }
        
        /// <summary>
        /// Forwards to object equality, so the typed and untyped comparisons always agree.
        /// </summary>
        Boolean System.IEquatable<Velroren.Production.Engineering.Model.StandardDomain.IImplRelativePermeabilityPoint>.Equals(IImplRelativePermeabilityPoint other) {
            return this.Equals(((System.Object)(other)));
        }

        /// <summary>
        /// Copies the reference into the target version according to the cloning rule: Clone copies
        /// the model through the visitor, Chase links to its resolved counterpart later, and Hollow
        /// leaves it empty.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, Object cloningContext, INuDataSource destinationDataSource) {
            RelativePermeabilityPointSeabedImpl targetPoint = ((RelativePermeabilityPointSeabedImpl)(implVersion));
            // A target of another type or a null target gives null, and nothing is copied.
            if (targetPoint == null) {
                return null;
            }
            // With no source reference the target keeps its own value, because no rule is checked.
            if (this.DarcyCompletionModel != null) {
                // The rule is looked up from the target version under a fixed key, together with
                // the cloning context.
                Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.ChasingTechnique technique = implVersion.GetCloningRule.Invoke(dh17u8.mf5ztghr("", 24692), cloningContext);
                if (technique == ChasingTechnique.Clone) {
                    DarcyCompletionModelSeabedImpl sourceModel = ((DarcyCompletionModelSeabedImpl)(this.DarcyCompletionModel));
                    targetPoint.DarcyCompletionModel = ((IImplDarcyCompletionModel)(visitor.Execute(((IVersionableImpl)(sourceModel)), destinationDataSource)));
                }
                if (technique == ChasingTechnique.Chase) {
                    DarcyCompletionModelSeabedImpl chasedModel = ((DarcyCompletionModelSeabedImpl)(this.DarcyCompletionModel));
                    // The assignment is deferred to the callback, so the target's reference stays
                    // unset until the visitor resolves the chased model.
                    visitor.Resolve(((IVersionableImpl)(chasedModel)), destinationDataSource, (IVersionableImpl resolvedImpl) => {
                        targetPoint.DarcyCompletionModel = ((DarcyCompletionModelSeabedImpl)(resolvedImpl));
                        return;
                    });
                }
                // Hollow sets the reference to null, which also stores null in the target's key
                // column through the setter.
                if (technique == ChasingTechnique.Hollow) {
                    targetPoint.DarcyCompletionModel = ((IImplDarcyCompletionModel)(null));
                }
            }
            return targetPoint;
        }

        /// <summary>
        /// Creates a new object through the facade accessor in the destination source and copies
        /// selected root-part values into it, along with the version info.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, String versionInfo, INuDataSource destinationDataSource) {
            RelativePermeabilityPointSeabedImpl newVersion = null;
            // The empty initial value array means the new object starts with no values of its own
            // until the root part is copied below.
            IDomainObject domainObject = ((RelativePermeabilityPointAccessor)(base.Accessor.Host.Admin.GetFacadeAccessor(((IDomainObjectImpl)(this))))).Create(destinationDataSource, new Object[] {}, true);
            newVersion = ((RelativePermeabilityPointSeabedImpl)(base.Accessor.Host.Admin.ToImpl<IImplRelativePermeabilityPoint>(domainObject)));
            // If the source has no root part, nothing is copied, and the new version keeps
            // whatever Create gave it.
            if (base.GetRootPart(EntityCreateOption.DoNotCreate) != null) {
                IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.Create);
                ((IDictionaryObject)(newRootPart)).Set(dh17u8.mf5ztghr("", 12496), ((System.Object)(versionInfo)));
                ((IDictionaryObject)(newRootPart)).Set(dh17u8.mf5ztghr("", 24144), base.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 24144)));
                ((IDictionaryObject)(newRootPart)).Set(dh17u8.mf5ztghr("", 1487), base.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 1487)));
                ((IDictionaryObject)(newRootPart)).Set(dh17u8.mf5ztghr("", 1554), base.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 1554)));
                ((IDictionaryObject)(newRootPart)).Set(dh17u8.mf5ztghr("", 27119), base.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 27119)));
                ((IDictionaryObject)(newRootPart)).Set(dh17u8.mf5ztghr("", 45048), base.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 45048)));
                ((IDictionaryObject)(newRootPart)).Set(dh17u8.mf5ztghr("", 64642), base.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 64642)));
                ((IDictionaryObject)(newRootPart)).Set(dh17u8.mf5ztghr("", 50336), base.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 50336)));
                ((IDictionaryObject)(newRootPart)).Set(dh17u8.mf5ztghr("", 35631), base.GetRootPart(EntityCreateOption.DoNotCreate).Get(dh17u8.mf5ztghr("", 35631)));
            }
            // The Darcy completion model reference is not rebuilt here; copying it is left to
            // ExecuteOnDomainObjectFields.
            return newVersion;
        }
    }
}
