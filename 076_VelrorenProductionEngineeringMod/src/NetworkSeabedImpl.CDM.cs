/*
 * Implements a network domain object whose data lives in a dictionary-object root part, with
 * related connections, equipment, flow correlations, network views, pipes, zones and its owning
 * model each loaded on demand into a per-instance cache. Each property passes its loader method to
 * its cache, and CanDelete passes the same loaders, so both see the same contents. Deletion is
 * two-phase: CanDelete checks every related object, locks it in the current transaction and
 * collects it, and Delete then removes the whole collected set through the base class. Setting
 * Model stores the model's integer key in this network's root part and refreshes the network lists
 * of both the old and the new model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using IQueryModel = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public partial class NetworkSeabedImpl : ModelItemSeabedImpl, IImplNetwork, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNetwork>
    {
        /// <summary>
        /// These static fields are shared by every instance of the class rather than held per
        /// network.
        /// </summary>
        private static IQueryModel s_queryModel;
        private static IDictionary<string, IDictionary<string, IList<string>>> s_propertyMappings;
        private static ISelectQuery s_selectQuery01;
        private static ISelectQuery s_selectQuery02;
        private static ISelectQuery s_selectQuery03;
        private static ISelectQuery s_selectQuery04;
        private static ISelectQuery s_selectQuery05;
        private static ISelectQuery s_selectQuery06;
        private static ISelectQuery s_selectQuery07;
        private static ISelectQuery s_selectQuery08;
        private static ISelectQuery s_selectQuery09;
        private static ISelectQuery s_selectQuery10;
        private static ISelectQuery s_selectQuery11;
        private static ISelectQuery s_selectQuery12;
        private static ISelectQuery s_selectQuery13;
        private static ISelectQuery s_selectQuery14;
        private static ISelectQuery s_selectQuery15;
        private static ISelectQuery s_selectQuery16;
        private static ISelectQuery s_selectQuery17;
        private static ISelectQuery s_selectQuery18;
        private static ISelectQuery s_selectQuery19;
        private static ISelectQuery s_selectQuery20;
        private static ISelectQuery s_selectQuery21;
        private static ISelectQuery s_selectQuery22;
        private static ISelectQuery s_selectQuery23;
        private static ISelectQuery s_selectQuery24;
        private static ISelectQuery s_selectQuery25;
        private static ISelectQuery s_selectQuery26;
        private static ISelectQuery s_selectQuery27;
        private static ISelectQuery s_selectQuery28;
        private static ISelectQuery s_selectQuery29;
        private static ISelectQuery s_selectQuery30;
        private static ISelectQuery s_selectQuery31;
        private static ISelectQuery s_selectQuery32;
        private static ISelectQuery s_selectQuery33;
        private static ISelectQuery s_selectQuery34;
        private static ISelectQuery s_selectQuery35;
        private static ISelectQuery s_selectQuery36;
        private static ISelectQuery s_selectQuery37;
        private static ISelectQuery s_selectQuery38;
        private static ISelectQuery s_selectQuery39;

        /// <summary>
        /// Each cache field belongs to one instance and receives its loader at every call site, so
        /// Connections and CanDelete both hand QueryConnections to connectionsCache, and the other
        /// caches follow the same pairing.
        /// </summary>
        private CollectionCache<IImplConnection> connectionsCache = new CollectionCache<IImplConnection>();
        private CollectionCache<IImplEquipment> equipmentCache = new CollectionCache<IImplEquipment>();
        private CollectionCache<IImplFlowCorrelation> flowCorrelationsCache = new CollectionCache<IImplFlowCorrelation>();
        /// <summary>
        /// The owning model is a single reference, so it uses CacheReference instead of a
        /// collection cache; the Model setter both uncaches and updates it.
        /// </summary>
        private CacheReference<IImplModel> modelCache = new CacheReference<IImplModel>();
        private CollectionCache<IImplNetworkView> networkViewsCache = new CollectionCache<IImplNetworkView>();
        private CollectionCache<IImplPipe> pipesCache = new CollectionCache<IImplPipe>();
        private CollectionCache<IImplZone> zonesCache = new CollectionCache<IImplZone>();

        /// <summary>
        /// Wraps an existing root part; the other constructor builds the object from initial value
        /// pairs, and both only forward to the base class.
        /// </summary>
        internal NetworkSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        internal NetworkSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        public override Type InterfaceType
        {
            get { return typeof(IImplNetwork); }
        }

        public override IDataModelType RootModelType
        {
            // A new StringDataModelType is built from the decoded type name on every read instead
            // of being stored.
            get { return new StringDataModelType(StringDecoder.Decode("ǝǊǃǒǹǨǫǳǮǷ", 412)); }
        }

        [Cached]
        public IDomainObjectCollection<IImplConnection> Connections
        {
            // QueryConnections returns null when the network has no integer key yet, so what this
            // property yields in that case depends on CollectionCache.Get.
            get { return connectionsCache.Get(QueryConnections); }
        }

        [Cached]
        public IDomainObjectCollection<IImplEquipment> Equipment
        {
            get { return equipmentCache.Get(LoadAllEquipment); }
        }

        [Cached]
        public IDomainObjectCollection<IImplFlowCorrelation> FlowCorrelations
        {
            get { return flowCorrelationsCache.Get(LoadFlowCorrelations); }
        }

        [Cached]
        public IImplModel Model
        {
            get { return modelCache.Get(LoadModel); }
            set
            {
                // Only a non-null value that is the same reference as the current model returns
                // early; assigning null when the model is already null still runs every step
                // below.
                if (value != null && (object)value == (object)Model)
                    return;

                // The old model must be read before modelCache.Uncache, because reading Model
                // afterwards would go back to the loader.
                IImplModel previousModel = Model;
                // Deletion of the new model is watched before anything changes; when value is
                // null, SubscribeToObjectDeleted receives null.
                SubscribeToObjectDeleted((IDomainObjectImpl)value, this, OnModelDeleted);
                modelCache.Uncache();

                // This cast throws InvalidCastException for any IImplModel that is not a
                // ModelSeabedImpl, before any column has been written.
                ModelSeabedImpl newModel = (ModelSeabedImpl)value;
                // The key is copied only when the new model is non-null, reports IsGood and
                // already has a root part; in every other case the foreign-key column is cleared.
                if (newModel != null && ((IDomainObjectImpl)value).IsGood && newModel.GetRootPart(EntityCreateOption.DoNotCreate) != null)
                {
                    // This network's root part is created if needed, and the integer read from the
                    // model's root part is written into it.
                    PutColumn(GetRootPart(EntityCreateOption.CreateIfNeeded), StringDecoder.Decode("", 31204), newModel.GetRootPart(EntityCreateOption.DoNotCreate).GetInt(StringDecoder.Decode("", 1541)));
                }
                else
                {
                    PutColumn(GetRootPart(EntityCreateOption.CreateIfNeeded), StringDecoder.Decode("", 31204), null);
                }

                ModelSeabedImpl oldModel = (ModelSeabedImpl)previousModel;
                if (oldModel != null)
                {
                    // Both models drop their cached network lists with false and raise a
                    // collection change, so each list reflects the move. For example, moving a
                    // network from model A to model B refreshes A and then B.
                    oldModel.UncacheNetworks(false);
                    oldModel.RaiseCollectionChanged(StringDecoder.Decode("", 58295));
                }
                if (newModel != null)
                {
                    newModel.UncacheNetworks(false);
                    newModel.RaiseCollectionChanged(StringDecoder.Decode("", 58295));
                }

                // The cache is updated last with the assigned object, so Model returns that object
                // even when the key column was cleared because the new model had no root part.
                modelCache.Update(value);
            }
        }

        public string Name
        {
            // Reading uses DoNotCreate, so getting Name on a network whose root part does not
            // exist yet does not create one, while the setter uses CreateIfNeeded.
            get { return GetString((IDictionaryObject)GetRootPart(EntityCreateOption.DoNotCreate), StringDecoder.Decode("", 52606)); }
            set { PutString(GetRootPart(EntityCreateOption.CreateIfNeeded), StringDecoder.Decode("", 52606), value, false, 255); }
        }

        [Cached]
        public IDomainObjectCollection<IImplNetworkView> NetworkViews
        {
            get { return networkViewsCache.Get(LoadNetworkViews); }
        }

        [Cached]
        public IDomainObjectCollection<IImplPipe> Pipes
        {
            get { return pipesCache.Get(LoadPipes); }
        }

        [Cached]
        public IDomainObjectCollection<IImplZone> Zones
        {
            get { return zonesCache.Get(LoadZones); }
        }

        /// <summary>
        /// Each static handler gets the network back from e.TargetObject and casts it, so these
        /// handlers may only be subscribed with a NetworkSeabedImpl as the target; each one passes
        /// true to the matching instance method.
        /// </summary>
        private static void OnConnectionDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((NetworkSeabedImpl)e.TargetObject).OnConnectionObjectsDeleted(true);
        }

        private static void OnEquipmentDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((NetworkSeabedImpl)e.TargetObject).OnEquipmentObjectsDeleted(true);
        }

        private static void OnFlowCorrelationDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((NetworkSeabedImpl)e.TargetObject).OnFlowCorrelationObjectsDeleted(true);
        }

        private static void OnModelDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((NetworkSeabedImpl)e.TargetObject).OnModelObjectDeleted(true);
        }

        private static void OnNetworkViewDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((NetworkSeabedImpl)e.TargetObject).OnNetworkViewObjectsDeleted(true);
        }

        private static void OnPipeDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((NetworkSeabedImpl)e.TargetObject).OnPipeObjectsDeleted(true);
        }

        /// <summary>
        /// Runs the accessor's own check first, then goes through the related collections in a
        /// fixed order. Within each collection every item must pass its own CanDelete before any of
        /// that collection is locked. An early false leaves the items of the collections already
        /// processed locked and added to objectsToDelete.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            var accessor = (NetworkSeabedImplAccessor)GetImplAccessor<IImplNetwork>(DataSource);
            if (!accessor.CanDelete(this))
                return false;

            // A single current transaction is fetched once and used to lock every related object
            // collected below.
            INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

            if (!connectionsCache.TrueForAll(QueryConnections, item => ((ConnectionSeabedImpl)item).CanDelete(objectsToDelete)))
                return false;
            connectionsCache.ForEach(QueryConnections, item => LockForDeletion(txn, (IDomainObjectImpl)item, objectsToDelete));

            if (!equipmentCache.TrueForAll(LoadAllEquipment, item => ((EquipmentSeabedImpl)item).CanDelete(objectsToDelete)))
                return false;
            equipmentCache.ForEach(LoadAllEquipment, item => LockForDeletion(txn, (IDomainObjectImpl)item, objectsToDelete));

            if (!flowCorrelationsCache.TrueForAll(LoadFlowCorrelations, item => ((FlowCorrelationSeabedImpl)item).CanDelete(objectsToDelete)))
                return false;
            flowCorrelationsCache.ForEach(LoadFlowCorrelations, item => LockForDeletion(txn, (IDomainObjectImpl)item, objectsToDelete));

            if (!networkViewsCache.TrueForAll(LoadNetworkViews, item => ((NetworkViewSeabedImpl)item).CanDelete(objectsToDelete)))
                return false;
            networkViewsCache.ForEach(LoadNetworkViews, item => LockForDeletion(txn, (IDomainObjectImpl)item, objectsToDelete));

            if (!pipesCache.TrueForAll(LoadPipes, item => ((PipeSeabedImpl)item).CanDelete(objectsToDelete)))
                return false;
            pipesCache.ForEach(LoadPipes, item => LockForDeletion(txn, (IDomainObjectImpl)item, objectsToDelete));

            if (!zonesCache.TrueForAll(LoadZones, item => ((ZoneSeabedImpl)item).CanDelete(objectsToDelete)))
                return false;
            zonesCache.ForEach(LoadZones, item => LockForDeletion(txn, (IDomainObjectImpl)item, objectsToDelete));

            // The base check runs only after every related collection has passed and been
            // collected.
            return base.CanDelete(objectsToDelete);
        }

        private void LockForDeletion(INuTransaction txn, IDomainObjectImpl item, DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {
            // The lock is taken on the facade form of the item, not on the implementation object
            // itself.
            txn.Lock(new object[] { Accessor.Host.Admin.ToFacade(item) });
            // Appending here is what lets Delete remove the network and its related objects as one
            // set.
            objectsToDelete.Add((AbstractDOGObject)item);
        }

        internal override bool Delete()
        {
            // A fresh collection is built on each call; CanDelete fills it, and nothing is deleted
            // when any check in CanDelete fails.
            DomainObjectCollection<AbstractDOGObject> objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(objectsToDelete))
                return false;
            return base.Delete((IDomainObjectCollection<AbstractDOGObject>)objectsToDelete);
        }

        bool IEquatable<IImplNetwork>.Equals(IImplNetwork other)
        {
            // The typed interface comparison defers to Equals(object), so both forms of equality
            // give the same result.
            return Equals((object)other);
        }

        private DomainObjectCollection<IImplConnection> QueryConnections()
        {
            DomainObjectCollection<IImplConnection> connections;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.DoNotCreate);
            // DBNull.Value marks "no key"; it stays in place when there is no root part or when
            // GetInt returns DBNull.
            object networkId = DBNull.Value;
            if (rootPart != null)
                networkId = rootPart.GetInt(StringDecoder.Decode("", 1541));

            // The reference comparison works because DBNull.Value is a single shared instance. Any
            // other result is unboxed as int below, so GetInt must return a boxed int in that
            // case.
            if (networkId == DBNull.Value)
            {
                connections = null;
            }
            else
            {
                ISelectQuery query = BuildConnectionsQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
                // A root part that has not been saved yet is passed to QueryEntities as not
                // persisted.
                bool isPersisted = !rootPart.IsNew;
                IValueOperand networkIdOperand = StarfishQueryFactory.CreateValueOperand(
                    StarfishQueryFactory.CreateDataValue((int)networkId, QueryDataTypes.INTEGER, StringDecoder.Decode("", 40227)));
                connections = QueryEntities<IImplConnection>((ISimpleTableReference)query.TableReference, query, isPersisted, new IValueOperand[] { networkIdOperand });
                // The queried collection is marked Valid right away, so it counts as fresh as soon
                // as it is returned.
                connections.CacheState = CollectionCacheState.Valid;
            }

            // The subscription also runs on the null path, so SubscribeToObjectDeleted must accept
            // a null collection.
            SubscribeToObjectDeleted<IImplConnection>(connections, this, OnConnectionDeleted);
            return connections;
        }
    }
}
