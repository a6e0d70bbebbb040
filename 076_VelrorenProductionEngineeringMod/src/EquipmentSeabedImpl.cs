/*
 * Implements the stored equipment object on top of a dictionary-style root part, with three single
 * references (location, network, well string) kept as integer ID columns and resolved lazily
 * through parameterized select queries. Each reference getter reads its column, runs a query that
 * is built once per model and held in static fields, stores the result in a CacheReference, and
 * subscribes to the target's deletion so that the cache is cleared when that target goes away.
 * Each setter writes the target's ID, or null, into the column and replaces the cached value; the
 * network and well string setters also notify both the old and the new owner. Deletion first asks
 * the accessor hook and the owning location, cloning walks the three references by per-property
 * rules, and versioning copies selected columns into a freshly created object.
 */
using System;
using System.Collections.Generic;

using JetBrains.Annotations;

using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public abstract partial class EquipmentSeabedImpl :
        NamedItemSeabedImpl,
        IImplEquipment
    {
        /// <summary>
        /// Model that the static queries were last built against. All four query builders share it,
        /// so each one returns its cached query only while the model passed in is this same
        /// reference, and each rebuild records the model it used.
        /// </summary>
        private static IModel cachedModel_0;
        /// <summary>
        /// Column-to-property map built on the first call of GetPartToAttributePropertyPairsMap and
        /// then shared by every instance.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> cachedPartToAttrPropPairsMap;
        /// <summary>
        /// One static query object per lookup. Each is null until its builder first runs and is
        /// then reused by every instance while the model is unchanged.
        /// </summary>
        private static ISelectQuery cached_WellStringByIdQuery;
        private static ISelectQuery cached_LocationByIdQuery;
        private static ISelectQuery cached_LocationByTypeQuery;
        private static ISelectQuery cached_NetworkByIdQuery;
        /// <summary>
        /// Per-instance lazy caches for the three references. The getters fill them through Get
        /// with a loader, the setters clear them with Uncache and then store the new value with
        /// Update, and OnUncache and the deletion handlers clear them.
        /// </summary>
        private CacheReference<IImplEquipmentLocation> CachedLocation = new CacheReference<IImplEquipmentLocation>();
        private CacheReference<IImplNetwork> CachedNetwork = new CacheReference<IImplNetwork>();
        private CacheReference<IImplWellString> CachedWellString = new CacheReference<IImplWellString>();

        /// <summary>
        /// Builds the object from initial value pairs; all work is done by the base constructor.
        /// </summary>
        internal EquipmentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        /// <summary>
        /// Builds the object around an existing root part, which the base constructor takes over.
        /// </summary>
        internal EquipmentSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Reports IImplEquipment as the interface this implementation serves.
        /// </summary>
        public override System.Type InterfaceType
        {
            get
            {
                return typeof(IImplEquipment);
            }
        }

        /// <summary>
        /// Derives the root model type from the type name held in DurableId, creating a new
        /// StringDataModelType on every read.
        /// </summary>
        public override IDataModelType RootModelType
        {
            get
            {
                return new StringDataModelType(ObjectId.TypeNameOf(DurableId));
            }
        }

        /// <summary>
        /// Returns false at the first veto: the accessor's removing hook is asked first, then the
        /// owning location's own CanDelete. When the location can be removed, it is locked as its
        /// facade in the current transaction and added to the collection that Delete later passes
        /// to base.Delete, so both are removed together. The base check runs last. With no
        /// location, only the hook and the base decide.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> cache)
        {
            if (!((EquipmentSeabedImplAccessor)GetImplAccessor<IImplEquipment>(DataSource)).OnImplRemovingInternal(this))
            {
                return false;
            }

            // The current transaction of the default context is needed only to lock the location
            // below.
            var t = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

            // Reading Location may run a query if its cache is empty.
            if (Location != null)
            {
                if (((EquipmentLocationSeabedImpl)Location).CanDelete(cache))
                {
                    t.Lock(new object[] { Accessor.Host.Admin.ToFacade(Location) });
                    cache.Add((EquipmentLocationSeabedImpl)Location);
                }
                else
                {
                    return false;
                }
            }
            return base.CanDelete(cache);
        }

        internal override bool Delete()
        {
            // Starts an empty collection that CanDelete fills with dependent objects to remove
            // together with this one.
            var cache = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            // If any check fails, base.Delete is never reached and nothing is removed, not even
            // objects already gathered in the collection.
            if (!CanDelete(cache))
            {
                return false;
            }
            return base.Delete(cache);
        }

        [Cached]
        public IImplEquipmentLocation Location
        {
            get
            {
                // The loader runs only while the cache is empty; after that, reads return the
                // stored value without querying.
                return CachedLocation.Get(() =>
               {
                   IImplEquipmentLocation retVal = null;
                   // DBNull marks "no value". It also stays DBNull when there is no root part, so
                   // no query runs and null is returned.
                   object attrVal = System.DBNull.Value;
                   var rootPart = GetRootPart(EntityCreateOption.NULL_ON_NULL);
                   if (rootPart != null)
                   {
                       attrVal = rootPart.Get("OWNINGLOCATIONID");
                   }
                   if (attrVal != System.DBNull.Value)
                   {
                       ISelectQuery query = null;
                       // First looks the ID up as an equipment location, passing the ID as
                       // parameter 0 and the entity name as the DOTYPE value in parameter 1.
                       query = LocationByIdQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                       if (retVal == null) retVal = QueryEntity<IImplEquipmentLocation>(query.TableReference as ISimpleTableReference, query, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(attrVal, QueryDataTypes.INTEGER, "?")), AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue("ODT_AcctEquipLocation", QueryDataTypes.VARCHAR, "?")) });
                       // Falls back to a named-item location only when the first lookup found
                       // nothing. For example, ID 42 with no match among equipment locations is
                       // queried again with 42 and "ODT_AcctNamedItemLocation".
                       query = LocationByTypeQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                       if (retVal == null) retVal = QueryEntity<IImplEquipmentLocation>(query.TableReference as ISimpleTableReference, query, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(attrVal, QueryDataTypes.INTEGER, "?")), AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue("ODT_AcctNamedItemLocation", QueryDataTypes.VARCHAR, "?")) });
                   }
                   // Subscribes so that OnLocationDeletedDispatched can clear this cache when the
                   // resolved location is deleted.
                   SubscribeToObjectDeleted(retVal as IDomainObjectImpl, this, OnLocationDeletedDispatched);
                   return retVal;
               });
            }
            set
            {
                // Setting null always goes through, so the column is rewritten even when it is
                // already empty. A non-null value goes through only when it differs from the
                // current Location, and that comparison may itself trigger the lookup query.
                if (value == null || value != Location)
                {
                    var oldValue = Location;
                    // The new target is subscribed for deletion before the cache is dropped and
                    // the column is written.
                    SubscribeToObjectDeleted(value, this, OnLocationDeletedDispatched);
                    CachedLocation.Uncache();
                    // Only a non-null value that reports IsGood and has a root part supplies its
                    // ID. Every other case writes null to the column.
                    if (value != null && (value as IDomainObjectImpl).IsGood)
                    {
                        var modelAttrPart = (value as EquipmentLocationSeabedImpl).GetRootPart(EntityCreateOption.NULL_ON_NULL);
                        if (modelAttrPart != null)
                        {
                            // CREATE_ON_NULL makes this object's root part exist before the
                            // target's integer ID is written into OWNINGLOCATIONID.
                            PutColumn(GetRootPart(EntityCreateOption.CREATE_ON_NULL), "OWNINGLOCATIONID", (value as EquipmentLocationSeabedImpl).GetRootPart(EntityCreateOption.NULL_ON_NULL).GetInt("ID"));
                        }
                        else
                        {
                            PutColumn(GetRootPart(EntityCreateOption.CREATE_ON_NULL), "OWNINGLOCATIONID", null);
                        }
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.CREATE_ON_NULL), "OWNINGLOCATIONID", null);
                    }
                    // Stores the assigned value directly, so the next read returns it without
                    // running a query.
                    CachedLocation.Update(value);
                }
            }
        }

        [Cached]
        public IImplNetwork Network
        {
            get
            {
                // Same lazy pattern as Location, but with a single lookup by ID and no type
                // fallback.
                return CachedNetwork.Get(() =>
               {
                   IImplNetwork retVal = null;
                   object attrVal = System.DBNull.Value;
                   var rootPart = GetRootPart(EntityCreateOption.NULL_ON_NULL);
                   if (rootPart != null)
                   {
                       attrVal = rootPart.Get("OWNINGNETWORKID");
                   }
                   if (attrVal != System.DBNull.Value)
                   {
                       ISelectQuery query = null;
                       query = NetworkByIdQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                       // The integer ID from OWNINGNETWORKID is bound to parameter 0 of the
                       // network query.
                       if (retVal == null) retVal = QueryEntity<IImplNetwork>(query.TableReference as ISimpleTableReference, query, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(attrVal, QueryDataTypes.INTEGER, "?")) });
                   }
                   SubscribeToObjectDeleted(retVal as IDomainObjectImpl, this, OnNetworkDeletedDispatched);
                   return retVal;
               });
            }
            set
            {
                // Same entry rule as the Location setter: null always proceeds, and a non-null
                // value proceeds only when it differs from the current Network.
                if (value == null || value != Network)
                {
                    var oldValue = Network;
                    SubscribeToObjectDeleted(value, this, OnNetworkDeletedDispatched);
                    CachedNetwork.Uncache();
                    // Only a good network with a root part supplies its integer ID; otherwise
                    // OWNINGNETWORKID becomes null.
                    if (value != null && (value as IDomainObjectImpl).IsGood)
                    {
                        var modelAttrPart = (value as NetworkSeabedImpl).GetRootPart(EntityCreateOption.NULL_ON_NULL);
                        if (modelAttrPart != null)
                        {
                            PutColumn(GetRootPart(EntityCreateOption.CREATE_ON_NULL), "OWNINGNETWORKID", (value as NetworkSeabedImpl).GetRootPart(EntityCreateOption.NULL_ON_NULL).GetInt("ID"));
                        }
                        else
                        {
                            PutColumn(GetRootPart(EntityCreateOption.CREATE_ON_NULL), "OWNINGNETWORKID", null);
                        }
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.CREATE_ON_NULL), "OWNINGNETWORKID", null);
                    }
                    // Both the previous and the new network call OnEquipmentObjectsDeleted(false)
                    // and raise a change of their "Equipment" collection, so the network that
                    // loses this equipment and the one that gains it both refresh. When null is
                    // assigned, only the old network is notified.
                    if (oldValue as NetworkSeabedImpl != null)
                    {
                        (oldValue as NetworkSeabedImpl).OnEquipmentObjectsDeleted(false);
                        (oldValue as NetworkSeabedImpl).RaiseCollectionChanged("Equipment");
                    }
                    if (value as NetworkSeabedImpl != null)
                    {
                        (value as NetworkSeabedImpl).OnEquipmentObjectsDeleted(false);
                        (value as NetworkSeabedImpl).RaiseCollectionChanged("Equipment");
                    }
                    // The cache ends up holding the assigned value, null included.
                    CachedNetwork.Update(value);
                }
            }
        }

        /// <summary>
        /// Clears only the location cache, so the next Location read queries again.
        /// </summary>
        internal void InvalidateLocationCache(bool unsubscribe)
        {
            CachedLocation.Uncache();
        }

        /// <summary>
        /// Clears only the network cache, so the next Network read queries again.
        /// </summary>
        internal void InvalidateNetworkCache(bool unsubscribe)
        {
            CachedNetwork.Uncache();
        }

        /// <summary>
        /// Deletion dispatchers route the event to the subscribing instance, taken from
        /// TargetObject, and pass the deleted object on as the sender.
        /// </summary>
        private static void OnLocationDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((EquipmentSeabedImpl)e.TargetObject).OnLocationDeleted(e.DeletedObject, null);
        }

        private static void OnNetworkDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((EquipmentSeabedImpl)e.TargetObject).OnNetworkDeleted(e.DeletedObject, null);
        }

        private static void OnWellStringDeletedDispatched(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((EquipmentSeabedImpl)e.TargetObject).OnWellStringDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// The sender must be an IDictionaryObjectEx, or the cast throws. The cache is cleared only
        /// when the Deleted flag is set in its state; other state changes leave the cached
        /// reference in place.
        /// </summary>
        private void OnLocationDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx modelPart = (IDictionaryObjectEx)sender;

            if ((modelPart.State & ObjectStates.Deleted) == ObjectStates.Deleted)
            {
                InvalidateLocationCache(true);
            }
        }

        /// <summary>
        /// Same rule as OnLocationDeleted, applied to the network cache.
        /// </summary>
        private void OnNetworkDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx modelPart = (IDictionaryObjectEx)sender;

            if ((modelPart.State & ObjectStates.Deleted) == ObjectStates.Deleted)
            {
                InvalidateNetworkCache(true);
            }
        }

        /// <summary>
        /// Association children named "CONNECTIONSFROM" are read from the root part, which may be
        /// null when the object has none.
        /// </summary>
        public IDomainObjectCollection<IImplConnection> ConnectionsFrom
        {
            get
            {
                return GetAssocChildren<IImplConnection>(GetRootPart(EntityCreateOption.NULL_ON_NULL), "CONNECTIONSFROM");
            }
        }

        /// <summary>
        /// Same as ConnectionsFrom, using the "CONNECTIONSTO" association.
        /// </summary>
        public IDomainObjectCollection<IImplConnection> ConnectionsTo
        {
            get
            {
                return GetAssocChildren<IImplConnection>(GetRootPart(EntityCreateOption.NULL_ON_NULL), "CONNECTIONSTO");
            }
        }

        /// <summary>
        /// The base cache is cleared first, then all three reference caches, so every reference is
        /// resolved again on its next read.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            InvalidateWellStringCache(false);
            InvalidateLocationCache(false);
            InvalidateNetworkCache(false);
        }

        /// <summary>
        /// Always returns false, so this type accepts no named part.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        [Cached]
        public IImplWellString WellString
        {
            get
            {
                // Same lazy lookup pattern as Network, keyed by the WELLSTRINGID column.
                return CachedWellString.Get(() =>
               {
                   IImplWellString retVal = null;
                   object attrVal = System.DBNull.Value;
                   var rootPart = GetRootPart(EntityCreateOption.NULL_ON_NULL);
                   if (rootPart != null)
                   {
                       attrVal = rootPart.Get("WELLSTRINGID");
                   }
                   if (attrVal != System.DBNull.Value)
                   {
                       ISelectQuery query = null;
                       query = WellStringByIdQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);
                       // The integer from WELLSTRINGID is bound to parameter 0 of the well string
                       // query.
                       if (retVal == null) retVal = QueryEntity<IImplWellString>(query.TableReference as ISimpleTableReference, query, new IValueOperand[] { AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(AbstractDOGObject.StarfishQueryFactory.CreateDataValue(attrVal, QueryDataTypes.INTEGER, "?")) });
                   }
                   SubscribeToObjectDeleted(retVal as IDomainObjectImpl, this, OnWellStringDeletedDispatched);
                   return retVal;
               });
            }
            set
            {
                // Same entry rule as the other setters: null always proceeds, and a non-null value
                // proceeds only when it differs from the current WellString.
                if (value == null || value != WellString)
                {
                    var oldValue = WellString;
                    SubscribeToObjectDeleted(value, this, OnWellStringDeletedDispatched);
                    CachedWellString.Uncache();
                    // Only a good well string with a root part supplies its integer ID; otherwise
                    // WELLSTRINGID becomes null.
                    if (value != null && (value as IDomainObjectImpl).IsGood)
                    {
                        var modelAttrPart = (value as WellStringSeabedImpl).GetRootPart(EntityCreateOption.NULL_ON_NULL);
                        if (modelAttrPart != null)
                        {
                            PutColumn(GetRootPart(EntityCreateOption.CREATE_ON_NULL), "WELLSTRINGID", (value as WellStringSeabedImpl).GetRootPart(EntityCreateOption.NULL_ON_NULL).GetInt("ID"));
                        }
                        else
                        {
                            PutColumn(GetRootPart(EntityCreateOption.CREATE_ON_NULL), "WELLSTRINGID", null);
                        }
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.CREATE_ON_NULL), "WELLSTRINGID", null);
                    }
                    // Both the previous and the new well string call
                    // UncacheDownholeEquipment(false) and raise a change of their "Equipment"
                    // collection, so both sides of the move refresh.
                    if (oldValue as WellStringSeabedImpl != null)
                    {
                        (oldValue as WellStringSeabedImpl).UncacheDownholeEquipment(false);
                        (oldValue as WellStringSeabedImpl).RaiseCollectionChanged("Equipment");
                    }
                    if (value as WellStringSeabedImpl != null)
                    {
                        (value as WellStringSeabedImpl).UncacheDownholeEquipment(false);
                        (value as WellStringSeabedImpl).RaiseCollectionChanged("Equipment");
                    }
                    CachedWellString.Update(value);
                }
            }
        }

        /// <summary>
        /// Clears only the well string cache; the next read queries again.
        /// </summary>
        internal void InvalidateWellStringCache(bool unsubscribe)
        {
            CachedWellString.Uncache();
        }

        /// <summary>
        /// Clears the well string cache only when the sender's state carries the Deleted flag.
        /// </summary>
        private void OnWellStringDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx modelPart = (IDictionaryObjectEx)sender;

            if ((modelPart.State & ObjectStates.Deleted) == ObjectStates.Deleted)
            {
                InvalidateWellStringCache(true);
            }
        }

        /// <summary>
        /// Maps each part name to a map from column name to property names. Only the root part,
        /// keyed by string.Empty, has entries, nine of them. The reference columns map to the same
        /// names that cloning uses for its rules; for example, WELLSTRINGID maps to "WELLSTRING".
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (cachedPartToAttrPropPairsMap == null)
            {
                cachedPartToAttrPropPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> attrPropMap = new Dictionary<string, IList<string>>(10);
                attrPropMap.Add("DESCRIPTION", new string[] { "DESCRIPTION" });
                attrPropMap.Add("EQIPCATEGORYPROTOID", new string[] { "EQIPCATEGORYPROTOID" });
                attrPropMap.Add("ID", new string[] { "ID" });
                attrPropMap.Add("INHIBITDELETED", new string[] { PersistencyConstants.IdlPropertyNames.INHIBIT_DELETE });
                attrPropMap.Add("ISSEABED", new string[] { PersistencyConstants.IdlPropertyNames.IS_SEABED });
                attrPropMap.Add("NAME", new string[] { PersistencyConstants.IdlPropertyNames.DEFAULT_NAME });
                attrPropMap.Add("WELLSTRINGID", new string[] { "WELLSTRING" });
                attrPropMap.Add("OWNINGLOCATIONID", new string[] { "LOCATION" });
                attrPropMap.Add("OWNINGNETWORKID", new string[] { "NETWORK" });
                cachedPartToAttrPropPairsMap.Add(string.Empty, attrPropMap);
            }
            return cachedPartToAttrPropPairsMap;
        }

        /// <summary>
        /// Selects DOTYPE, NAME and ID from ODT_AcctWellString under alias "L", filtered by ID
        /// equal to integer parameter 0. The query is rebuilt only when there is none yet or the
        /// model has changed.
        /// </summary>
        private static ISelectQuery WellStringByIdQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (cached_WellStringByIdQuery != null && model == cachedModel_0)
            {
                return cached_WellStringByIdQuery;
            }

            IEntityDefinition entityEIA_23 = model.GetEntity("ODT_AcctWellString");
            ISimpleTableReference entityEntityReferenceEIA_23 = factory.CreateSimpleTableReference(entityEIA_23, "L");

            IAttributeExpression expressionEIA_23 = factory.CreateAttributeExpression(false, false, new IOperand[] {
            factory.CreateAttributeOperand(entityEIA_23.GetAttribute("DOTYPE"), entityEntityReferenceEIA_23),
            factory.CreateAttributeOperand(entityEIA_23.GetAttribute("NAME"), entityEntityReferenceEIA_23),
            factory.CreateAttributeOperand(entityEIA_23.GetAttribute("ID"), entityEntityReferenceEIA_23)});

            cached_WellStringByIdQuery = factory.CreateSelectQuery(expressionEIA_23, entityEntityReferenceEIA_23,
            factory.CreateBinaryPredicate(
            factory.CreateAttributeOperand(entityEIA_23.GetAttribute("ID"), entityEntityReferenceEIA_23),
            PredicateOperator.EQUAL_TO,
            factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "?", 0)

            ), null);
            // Records the model so that later calls with the same model reuse the built query.
            cachedModel_0 = model;
            return cached_WellStringByIdQuery;
        }

        /// <summary>
        /// Selects ID from ODT_AcctEquipLocation where ID equals integer parameter 0 AND DOTYPE
        /// equals text parameter 1. This parameter order matches the operand array that the
        /// Location getter passes.
        /// </summary>
        private static ISelectQuery LocationByIdQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (cached_LocationByIdQuery != null && model == cachedModel_0)
            {
                return cached_LocationByIdQuery;
            }

            IEntityDefinition entityEIA_21 = model.GetEntity("ODT_AcctEquipLocation");
            ISimpleTableReference entityEntityReferenceEIA_21 = factory.CreateSimpleTableReference(entityEIA_21, "L");

            IAttributeExpression expressionEIA_21 = factory.CreateAttributeExpression(false, false, new IOperand[] {
            factory.CreateAttributeOperand(entityEIA_21.GetAttribute("ID"), entityEntityReferenceEIA_21)});

            cached_LocationByIdQuery = factory.CreateSelectQuery(expressionEIA_21, entityEntityReferenceEIA_21,
            factory.CreateBinaryConditional(
            factory.CreateBinaryPredicate(
            factory.CreateAttributeOperand(entityEIA_21.GetAttribute("ID"), entityEntityReferenceEIA_21),
            PredicateOperator.EQUAL_TO,
            factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "?", 0)

            ), LogicalOperator.AND,
            factory.CreateBinaryPredicate(
            factory.CreateAttributeOperand(entityEIA_21.GetAttribute("DOTYPE"), entityEntityReferenceEIA_21),
            PredicateOperator.EQUAL_TO,
            factory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "?", 0)

            )), null);
            cachedModel_0 = model;
            return cached_LocationByIdQuery;
        }

        /// <summary>
        /// Same shape as LocationByIdQuery, but over ODT_AcctNamedItemLocation; it serves as the
        /// fallback lookup in the Location getter.
        /// </summary>
        private static ISelectQuery LocationByTypeQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (cached_LocationByTypeQuery != null && model == cachedModel_0)
            {
                return cached_LocationByTypeQuery;
            }

            IEntityDefinition entityEIA_20 = model.GetEntity("ODT_AcctNamedItemLocation");
            ISimpleTableReference entityEntityReferenceEIA_20 = factory.CreateSimpleTableReference(entityEIA_20, "L");

            IAttributeExpression expressionEIA_20 = factory.CreateAttributeExpression(false, false, new IOperand[] {
            factory.CreateAttributeOperand(entityEIA_20.GetAttribute("ID"), entityEntityReferenceEIA_20)});

            cached_LocationByTypeQuery = factory.CreateSelectQuery(expressionEIA_20, entityEntityReferenceEIA_20,
            factory.CreateBinaryConditional(
            factory.CreateBinaryPredicate(
            factory.CreateAttributeOperand(entityEIA_20.GetAttribute("ID"), entityEntityReferenceEIA_20),
            PredicateOperator.EQUAL_TO,
            factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "?", 0)

            ), LogicalOperator.AND,
            factory.CreateBinaryPredicate(
            factory.CreateAttributeOperand(entityEIA_20.GetAttribute("DOTYPE"), entityEntityReferenceEIA_20),
            PredicateOperator.EQUAL_TO,
            factory.CreateParameterOperand(1, QueryDataTypes.VARCHAR, "?", 0)

            )), null);
            cachedModel_0 = model;
            return cached_LocationByTypeQuery;
        }

        /// <summary>
        /// Selects NAME and ID from ODT_AcctNetwork, filtered by ID equal to integer parameter 0.
        /// </summary>
        private static ISelectQuery NetworkByIdQuery(IModel model, IStructuredQueryFactory factory)
        {
            if (cached_NetworkByIdQuery != null && model == cachedModel_0)
            {
                return cached_NetworkByIdQuery;
            }

            IEntityDefinition entityEIA_22 = model.GetEntity("ODT_AcctNetwork");
            ISimpleTableReference entityEntityReferenceEIA_22 = factory.CreateSimpleTableReference(entityEIA_22, "L");

            IAttributeExpression expressionEIA_22 = factory.CreateAttributeExpression(false, false, new IOperand[] {
            factory.CreateAttributeOperand(entityEIA_22.GetAttribute("NAME"), entityEntityReferenceEIA_22),
            factory.CreateAttributeOperand(entityEIA_22.GetAttribute("ID"), entityEntityReferenceEIA_22)});

            cached_NetworkByIdQuery = factory.CreateSelectQuery(expressionEIA_22, entityEntityReferenceEIA_22,
            factory.CreateBinaryPredicate(
            factory.CreateAttributeOperand(entityEIA_22.GetAttribute("ID"), entityEntityReferenceEIA_22),
            PredicateOperator.EQUAL_TO,
            factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "?", 0)

            ), null);
            cachedModel_0 = model;
            return cached_NetworkByIdQuery;
        }

        /// <summary>
        /// The typed Equals hands off to the object overload, so both forms compare in the same
        /// way.
        /// </summary>
        bool System.IEquatable<IImplEquipment>.Equals(IImplEquipment obj)
        {
            return Equals(obj as object);
        }

        /// <summary>
        /// The cast throws if implVersion is a different type; null is returned only when
        /// implVersion is null. Each reference that is set is handled in turn (well string, then
        /// location, then network) by its cloning rule. SHALLOWCOPYCLONE assigns the visitor's
        /// Execute result at once, DEEPCOPYCLONE assigns through the Resolve callback, and
        /// DEEPCLEAR sets null. Any other rule leaves the copy's reference unchanged. Each
        /// assignment goes through the setters, so their column writes and owner notifications run.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            EquipmentSeabedImpl implVersionEquipment = (EquipmentSeabedImpl)implVersion;
            if (implVersionEquipment == null)
            {
                return null;
            }
            ChasingTechnique ruleChasingTechnique;
            if (WellString != null)
            {
                // The rule is read from the target version with the property name that matches the
                // attribute map entry for WELLSTRINGID.
                ruleChasingTechnique = implVersion.GetCloningRule("WELLSTRING", cloningContext);
                if (ruleChasingTechnique == ChasingTechnique.SHALLOWCOPYCLONE)
                {
                    var buffer_0 = (WellStringSeabedImpl)WellString;
                    implVersionEquipment.WellString = (IImplWellString)visitor.Execute(buffer_0, destinationDataSource);
                }
                if (ruleChasingTechnique == ChasingTechnique.DEEPCOPYCLONE)
                {
                    var buffer_1 = (WellStringSeabedImpl)WellString;
                    visitor.Resolve(buffer_1, destinationDataSource, obj => implVersionEquipment.WellString = (WellStringSeabedImpl)obj);
                }
                if (ruleChasingTechnique == ChasingTechnique.DEEPCLEAR)
                {
                    implVersionEquipment.WellString = null;
                }
            }
            if (Location != null)
            {
                // Uses the "LOCATION" rule, which matches the map entry for OWNINGLOCATIONID.
                ruleChasingTechnique = implVersion.GetCloningRule("LOCATION", cloningContext);
                if (ruleChasingTechnique == ChasingTechnique.SHALLOWCOPYCLONE)
                {
                    var buffer_0 = (EquipmentLocationSeabedImpl)Location;
                    implVersionEquipment.Location = (IImplEquipmentLocation)visitor.Execute(buffer_0, destinationDataSource);
                }
                if (ruleChasingTechnique == ChasingTechnique.DEEPCOPYCLONE)
                {
                    var buffer_1 = (EquipmentLocationSeabedImpl)Location;
                    visitor.Resolve(buffer_1, destinationDataSource, obj => implVersionEquipment.Location = (EquipmentLocationSeabedImpl)obj);
                }
                if (ruleChasingTechnique == ChasingTechnique.DEEPCLEAR)
                {
                    implVersionEquipment.Location = null;
                }
            }
            if (Network != null)
            {
                // Uses the "NETWORK" rule, which matches the map entry for OWNINGNETWORKID.
                ruleChasingTechnique = implVersion.GetCloningRule("NETWORK", cloningContext);
                if (ruleChasingTechnique == ChasingTechnique.SHALLOWCOPYCLONE)
                {
                    var buffer_0 = (NetworkSeabedImpl)Network;
                    implVersionEquipment.Network = (IImplNetwork)visitor.Execute(buffer_0, destinationDataSource);
                }
                if (ruleChasingTechnique == ChasingTechnique.DEEPCOPYCLONE)
                {
                    var buffer_1 = (NetworkSeabedImpl)Network;
                    visitor.Resolve(buffer_1, destinationDataSource, obj => implVersionEquipment.Network = (NetworkSeabedImpl)obj);
                }
                if (ruleChasingTechnique == ChasingTechnique.DEEPCLEAR)
                {
                    implVersionEquipment.Network = null;
                }
            }
            return implVersionEquipment;
        }

        /// <summary>
        /// Creates a new object through the facade accessor with no initial values and converts it
        /// to its implementation. When this object has a root part, the new root part gets
        /// versionInfo in objectESIVersion plus copies of seven columns, ID and DOTYPE among them.
        /// The three reference ID columns are not copied here. Without a source root part, the new
        /// object is returned with none of these values set.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, [NotNull] string versionInfo, INuDataSource destinationDataSource)
        {
            EquipmentSeabedImpl versionedObject = null;
            IDomainObject tmpDomainObject = ((EquipmentAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            versionedObject = (EquipmentSeabedImpl)Accessor.Host.Admin.ToImpl<IImplEquipment>(tmpDomainObject);
            if (GetRootPart(EntityCreateOption.NULL_ON_NULL) != null)
            {
                var rootPart = versionedObject.GetRootPart(EntityCreateOption.CREATE_ON_NULL);
                rootPart.Set("objectESIVersion", versionInfo);
                // Each copied value is read again from this object's root part; a column absent
                // there is copied as whatever Get returns for it.
                rootPart.Set("EQIPCATEGORYPROTOID",GetRootPart(EntityCreateOption.NULL_ON_NULL).Get("EQIPCATEGORYPROTOID"));
                rootPart.Set("DESCRIPTION",   GetRootPart(EntityCreateOption.NULL_ON_NULL).Get("DESCRIPTION"));
                rootPart.Set("NAME",          GetRootPart(EntityCreateOption.NULL_ON_NULL).Get("NAME"));
                rootPart.Set("DOTYPE",        GetRootPart(EntityCreateOption.NULL_ON_NULL).Get("DOTYPE"));
                rootPart.Set("ISSEABED",      GetRootPart(EntityCreateOption.NULL_ON_NULL).Get("ISSEABED"));
                rootPart.Set("INHIBITDELETED",GetRootPart(EntityCreateOption.NULL_ON_NULL).Get("INHIBITDELETED"));
                rootPart.Set("ID",            GetRootPart(EntityCreateOption.NULL_ON_NULL).Get("ID"));
            }

            return versionedObject;
        }
    }
}
