/*
 * Implements the stored network view object. Its layout values (height, width, view edges and
 * scale) are read from and written to columns of one root dictionary part. The Network reference
 * and the Folders and Items collections are loaded lazily through parameterised select queries,
 * which are built once and keyed on this object's Id or its Net1 column. Each lazy load subscribes
 * a static deletion handler that calls back into an instance method, and that method drops the
 * matching cache only when the deleted object is in the New state. Delete first runs CanDelete,
 * which checks and locks child folders and items and gathers them into one list for the base
 * class. Cloning and versioning walk the same relations under per-relation chasing rules.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.EngineService;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public class NetworkViewSeabedImpl : ModelItemSeabedImpl, IImplNetworkView, IEquatable<IImplNetworkView>
    {
        /// <summary>
        /// Built lazily by GetPartToAttributePropertyPairsMap and shared by every instance; maps a
        /// part key to column-name to property-name lists.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _partToAttributePropertyPairsMapInstance;
        /// <summary>
        /// Query cache for the three builders below: each query is reused while the model passed in
        /// is the same instance as _selectQueryInstancesForModel, which all three builders share
        /// and overwrite.
        /// </summary>
        private static ISelectQuery _anElementFolderFor_selectQueryInstance;
        private static ISelectQuery _anElementItemFor0_selectQueryInstance;
        private static IModel _selectQueryInstancesForModel;
        private static ISelectQuery _anElementNetworkFor_selectQueryInstance;


        /// <summary>
        /// Static so that one delegate can be subscribed for every instance; the target comes from
        /// the event args, not the sender. The deleted object is passed as the sender of the
        /// (object, EventArgs) overload, which checks its New flag before dropping the Folders
        /// cache.
        /// </summary>
        private static void CollectionCacheObjectDeletedDispatchedHandlerFolders(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((NetworkViewSeabedImpl)eventArgs.TargetObject).UncacheObjectDeletedAndCleanUpCollectionCacheFolders(eventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Same routing as the Folders handler, but for the Items collection cache.
        /// </summary>
        private static void CollectionCacheObjectDeletedDispatchedHandlerItems(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((NetworkViewSeabedImpl)eventArgs.TargetObject).UncacheObjectDeletedAndCleanUpCollectionCacheItems(eventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Same routing as the collection handlers, but drops the cached Network reference.
        /// </summary>
        private static void CollectionCacheObjectDeletedDispatchedHandlerNetwork(object sender, ObjectDeletedDispatchedEventArgs eventArgs)
        {
            ((NetworkViewSeabedImpl)eventArgs.TargetObject).UncacheObjectDeletedAndCleanUpCachedReferenceNetwork(eventArgs.DeletedObject, null);
        }

        /// <summary>
        /// Builds, or returns the cached, query for folder views whose ParentId equals parameter
        /// P0; LoadFolders binds P0 to this view's Id.
        /// </summary>
        private static ISelectQuery BuildAnElementFolderForSelectQueryInstance(IModel model, IStructuredQueryFactory queryFactoryInstance)
        {
            // Both conditions are needed: a query built against another model instance holds that
            // model's entity and attribute definitions.
            if ((_anElementFolderFor_selectQueryInstance != null) &&
                (model == _selectQueryInstancesForModel))
            {
                return _anElementFolderFor_selectQueryInstance;
            }

            IEntityDefinition entityDefinitionFolderView = model.GetEntity("FolderView");
            ISimpleTableReference simpleTableReferenceFolderView = queryFactoryInstance.CreateSimpleTableReference(entityDefinitionFolderView, "FolderView0");

            // Selected columns are ParentId, Name and Id of the FolderView0 alias.
            IAttributeExpression attributeExpressionForSelectQueryInstance = queryFactoryInstance.CreateAttributeExpression(false, false,
                queryFactoryInstance.CreateAttributeOperand(entityDefinitionFolderView.GetAttribute("ParentId"), simpleTableReferenceFolderView),
                queryFactoryInstance.CreateAttributeOperand(entityDefinitionFolderView.GetAttribute("Name"), simpleTableReferenceFolderView),
                queryFactoryInstance.CreateAttributeOperand(entityDefinitionFolderView.GetAttribute("Id"), simpleTableReferenceFolderView)
            );

            // The predicate is ParentId = P0, with P0 typed INTEGER and bound per call through a
            // value operand; for example, Id 42 selects FolderView rows with ParentId 42.
            _anElementFolderFor_selectQueryInstance = queryFactoryInstance.CreateSelectQuery(attributeExpressionForSelectQueryInstance, simpleTableReferenceFolderView,
                queryFactoryInstance.CreateBinaryPredicate(
                    queryFactoryInstance.CreateAttributeOperand(entityDefinitionFolderView.GetAttribute("ParentId"), simpleTableReferenceFolderView),
                    PredicateOperator.EQUAL_TO,
                    queryFactoryInstance.CreateParameterOperand(0, QueryDataTypes.INTEGER, "P0", 0)
                ));
            // Recording the model here also marks the other two cached queries as valid for this
            // model.
            _selectQueryInstancesForModel = model;
            return _anElementFolderFor_selectQueryInstance;
        }

        /// <summary>
        /// Same pattern as the folder builder: ItemView rows whose ParentId equals P0, which
        /// LoadItems binds to this view's Id.
        /// </summary>
        private static ISelectQuery BuildAnElementItemFor0SelectQueryInstance(IModel model, IStructuredQueryFactory queryFactoryInstance)
        {
            if ((_anElementItemFor0_selectQueryInstance != null) &&
                (model == _selectQueryInstancesForModel))
            {
                return _anElementItemFor0_selectQueryInstance;
            }

            IEntityDefinition entityDefinitionItemView = model.GetEntity("ItemView");
            ISimpleTableReference simpleTableReferenceItemView = queryFactoryInstance.CreateSimpleTableReference(entityDefinitionItemView, "ItemView1");

            // Selected columns are ElementId, KindId, ParentId and Id of the ItemView1 alias.
            IAttributeExpression attributeExpressionForSelectQueryInstance = queryFactoryInstance.CreateAttributeExpression(false, false,
                queryFactoryInstance.CreateAttributeOperand(entityDefinitionItemView.GetAttribute("ElementId"), simpleTableReferenceItemView),
                queryFactoryInstance.CreateAttributeOperand(entityDefinitionItemView.GetAttribute("KindId"), simpleTableReferenceItemView),
                queryFactoryInstance.CreateAttributeOperand(entityDefinitionItemView.GetAttribute("ParentId"), simpleTableReferenceItemView),
                queryFactoryInstance.CreateAttributeOperand(entityDefinitionItemView.GetAttribute("Id"), simpleTableReferenceItemView)
            );

            _anElementItemFor0_selectQueryInstance = queryFactoryInstance.CreateSelectQuery(attributeExpressionForSelectQueryInstance, simpleTableReferenceItemView,
                queryFactoryInstance.CreateBinaryPredicate(
                    queryFactoryInstance.CreateAttributeOperand(entityDefinitionItemView.GetAttribute("ParentId"), simpleTableReferenceItemView),
                    PredicateOperator.EQUAL_TO,
                    queryFactoryInstance.CreateParameterOperand(0, QueryDataTypes.INTEGER, "P0", 0)
                ));
            _selectQueryInstancesForModel = model;
            return _anElementItemFor0_selectQueryInstance;
        }

        /// <summary>
        /// Builds, or returns the cached, query for the single Network row whose Id equals P0; the
        /// Network getter binds P0 to the Net1 column.
        /// </summary>
        private static ISelectQuery BuildAnElementNetworkForSelectQueryInstance(IModel model, IStructuredQueryFactory queryFactoryInstance)
        {
            if ((_anElementNetworkFor_selectQueryInstance != null) &&
                (model == _selectQueryInstancesForModel))
            {
                return _anElementNetworkFor_selectQueryInstance;
            }

            IEntityDefinition entityDefinitionNetwork = model.GetEntity("Network");
            ISimpleTableReference simpleTableReferenceNetwork = queryFactoryInstance.CreateSimpleTableReference(entityDefinitionNetwork, "Network2");
        
            IAttributeExpression attributeExpressionForSelectQueryInstance = queryFactoryInstance.CreateAttributeExpression(false, false,
                queryFactoryInstance.CreateAttributeOperand(entityDefinitionNetwork.GetAttribute("Name"), simpleTableReferenceNetwork),
                queryFactoryInstance.CreateAttributeOperand(entityDefinitionNetwork.GetAttribute("Id"), simpleTableReferenceNetwork)
            );

            // Unlike the two collection queries, this one filters on the primary key Id and not on
            // ParentId.
            _anElementNetworkFor_selectQueryInstance = queryFactoryInstance.CreateSelectQuery(attributeExpressionForSelectQueryInstance, simpleTableReferenceNetwork,
                queryFactoryInstance.CreateBinaryPredicate(
                    queryFactoryInstance.CreateAttributeOperand(entityDefinitionNetwork.GetAttribute("Id"), simpleTableReferenceNetwork),
                    PredicateOperator.EQUAL_TO,
                    queryFactoryInstance.CreateParameterOperand(0, QueryDataTypes.INTEGER, "P0", 0)
                ));
            _selectQueryInstancesForModel = model;
            return _anElementNetworkFor_selectQueryInstance;
        }

        #region ctors

        /// <summary>
        /// Wraps an existing root dictionary part; all state is kept by the base class.
        /// </summary>
        internal NetworkViewSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        /// <summary>
        /// Creates the object from an array of initial values that the base class interprets.
        /// </summary>
        internal NetworkViewSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {

        }

        #endregion

        #region Properties

        #region Folders

        /// <summary>
        /// Lazily filled cache of child folder views; it is cleared by the deletion handler, by
        /// OnUncache and through UpdateFoldersCache.
        /// </summary>
        CollectionCache<IImplFolderView> _Folders = new CollectionCache<IImplFolderView>();

        [CachedAttribute]
        public IDomainObjectCollection<IImplFolderView> Folders
        {
            get
            {
                // Calls LoadFolders only when the cache holds no collection; otherwise the cached
                // collection is returned.
                return _Folders.Get(LoadFolders);
            }
        }

        /// <summary>
        /// Loads the folder views whose ParentId equals this view's Id, marks the result as a
        /// partial database fetch and subscribes it to deletion notifications.
        /// </summary>
        private DomainObjectCollection<IImplFolderView> LoadFolders()
        {
            DomainObjectCollection<IImplFolderView> collection;
            // CreateIfAbsent is used so that a view not yet loaded still yields a part from which
            // Id can be read.
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfAbsent);
            object foreignKeyValue2 = DBNull.Value;

            if (rootPart != null)
            {
                foreignKeyValue2 = rootPart.GetInt("Id");
            }

            // The collection stays null when no Id value was obtained, for instance when rootPart
            // was null; the subscription below is then made with null.
            if (System.DBNull.Value == foreignKeyValue2)
            {
                collection = null;
            }
            else
            {
                // The static query builder returns the shared query for the current meta-model, so
                // repeated loads do not rebuild it.
                var selectQueryForReferenceForeignKeyToAttributeParentId = BuildAnElementFolderForSelectQueryInstance(this.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);

                // A root part that is still new has not been stored yet, so the query is told
                // whether it runs against stored data; this flag is passed on to QueryEntities.
                var isUnderTransactionCallForCollection = !rootPart.IsNew;
                collection =
                    QueryEntities<IImplFolderView>(selectQueryForReferenceForeignKeyToAttributeParentId.TableReference as ISimpleTableReference, selectQueryForReferenceForeignKeyToAttributeParentId, isUnderTransactionCallForCollection,
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)foreignKeyValue2, QueryDataTypes.INTEGER, "P0")));
                // Marking the fetch as partial lets the collection cache record that the loaded
                // rows may not be the full set.
                collection.CacheState = CollectionCacheState.FetchedFromDbOnlyPartially;
            }

            // Registers the static Folders handler so that deleting a member can invalidate this
            // cache.
            SubscribeToObjectDeleted(collection, this, CollectionCacheObjectDeletedDispatchedHandlerFolders);

            return collection;
        }
        #endregion Folders

        #region Height
        public double Height
        {

            // The getter reads through a CreateIfAbsent root part, while the setter writes through
            // a CacheOnly one; the other layout properties follow the same pattern.
            get => GetDouble(GetRootPart(EntityCreateOption.CreateIfAbsent), "Height");

            set => PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CacheOnly), "Height", value, false);
        }
        #endregion Height

        /// <summary>
        ///   Type of the probable creatable underlying data object. This may differ from
        ///   'this.GetType()'. 
        ///   </summary>
        /// <value>The type of the interface.</value>
        public override Type InterfaceType
        {
            get
            {
                // Always IImplNetworkView, whatever the runtime subclass.
                return typeof(IImplNetworkView);
            }
        }

        /// <summary>
        /// The flag is not read; the Items cache is dropped in every case.
        /// </summary>
        internal void UncacheObjectDeletedAndCleanUpCollectionCacheItems(bool objectDeleted)
        {
            _Items.Uncache();
        }

        /// <summary>
        /// Lazily filled cache of child item views, managed like _Folders.
        /// </summary>
        CollectionCache<IImplItemView> _Items = new CollectionCache<IImplItemView>();

        [CachedAttribute]
        public IDomainObjectCollection<IImplItemView> Items
        {
            get
            {
                return _Items.Get(LoadItems);
            }
        }

        /// <summary>
        /// Mirrors LoadFolders for ItemView rows: ParentId = this view's Id, partial-fetch state
        /// and deletion subscription with the Items handler.
        /// </summary>
        private DomainObjectCollection<IImplItemView> LoadItems()
        {
            DomainObjectCollection<IImplItemView> collection;
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfAbsent);
            object foreignKeyValue2 = DBNull.Value;

            if (rootPart != null)
            {
                foreignKeyValue2 = rootPart.GetInt("Id");
            }

            if (System.DBNull.Value == foreignKeyValue2)
            {
                collection = null;
            }
            else
            {
                var selectQueryForReferenceForeignKeyToAttributeParentId = BuildAnElementItemFor0SelectQueryInstance(this.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);

                var isUnderTransactionCallForCollection = !rootPart.IsNew;
                collection =
                    QueryEntities<IImplItemView>(selectQueryForReferenceForeignKeyToAttributeParentId.TableReference as ISimpleTableReference, selectQueryForReferenceForeignKeyToAttributeParentId, isUnderTransactionCallForCollection,
                    Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue((int)foreignKeyValue2, QueryDataTypes.INTEGER, "P0")));
                collection.CacheState = CollectionCacheState.FetchedFromDbOnlyPartially;
            }

            SubscribeToObjectDeleted(collection, this, CollectionCacheObjectDeletedDispatchedHandlerItems);

            return collection;
        }
        #region Network
        /// <summary>
        /// Cached single reference to the Network this view belongs to, resolved from the Net1
        /// column.
        /// </summary>
        CacheReference<IImplNetwork> _Network = new CacheReference<IImplNetwork>();

        /// <summary>
        /// The flag is not read; the cached reference is dropped in every case.
        /// </summary>
        internal void UncacheObjectDeletedAndCleanUpCachedReferenceNetwork(bool objectDeleted)
        {
            _Network.Uncache();
        }

        [CachedAttribute]
        public IImplNetwork Network
        {
            get
            {
                // The lambda runs only when nothing is cached; its result, null included, is what
                // Get returns.
                return _Network.Get(() =>
                {
                    IImplNetwork reference = default;

                    object foreignKeyValue = System.DBNull.Value;
                    IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.CreateIfAbsent);
                    if (rootPart != null)
                    {
                        // Net1 holds the foreign key to the Network's Id; for example, Net1 = 7
                        // loads the Network row with Id 7.
                        foreignKeyValue = rootPart.Get("Net1");
                    }

                    // A DBNull Net1 means no network is linked, and null is returned and cached.
                    if (foreignKeyValue != System.DBNull.Value)
                    {
                        ISelectQuery selectQueryOnlyWithPrimaryKeyAttributesForReferenceAttributeNetwork = null;
                        selectQueryOnlyWithPrimaryKeyAttributesForReferenceAttributeNetwork = BuildAnElementNetworkForSelectQueryInstance(this.OdtDataSource.StarfishMetaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory);
                        if (reference == null)
                        {
                            reference = QueryEntity<IImplNetwork>(selectQueryOnlyWithPrimaryKeyAttributesForReferenceAttributeNetwork.TableReference as ISimpleTableReference, selectQueryOnlyWithPrimaryKeyAttributesForReferenceAttributeNetwork,
                            Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.AbstractDOGObject.StarfishQueryFactory.CreateDataValue(foreignKeyValue, QueryDataTypes.INTEGER, "P0")));
                        }


                    }
                    // Subscribes the Network handler even when the reference is null.
                    SubscribeToObjectDeleted(reference, this, CollectionCacheObjectDeletedDispatchedHandlerNetwork);

                    return reference;
                });
            }
            set
            {
                // Runs when the new value is null or is a different instance from the current
                // Network; assigning the same non-null instance does nothing.
                if ((value == null) || (value != this.Network))
                {
                    // The old reference is read before the cache is cleared and Net1 is rewritten,
                    // so that the previous network can be notified below.
                    IImplNetwork oldReference = this.Network;

                    // Subscribes this view to deletion of the new network, so that its later
                    // deletion clears _Network.
                    SubscribeToObjectDeleted((IDomainObjectImpl)value, this, CollectionCacheObjectDeletedDispatchedHandlerNetwork);
                    _Network.Uncache();
                    // Net1 gets the new network's Id only if the network is good and has a root
                    // part; otherwise the column is cleared. For example, a good network with Id 7
                    // writes 7 into Net1.
                    if ((value != null) && value.IsGood && ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfAbsent) != null)
                    {
                        PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CacheOnly), "Net1", ((NetworkSeabedImpl)value).GetRootPart(EntityCreateOption.CreateIfAbsent).GetInt("Id"));
                    }
                    else
                    {
                        PutColumn((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CacheOnly), "Net1", null);
                    }
                    // The casts here assume that every IImplNetwork passed in is a
                    // NetworkSeabedImpl; any other implementation would throw
                    // InvalidCastException. The old network is told that its view set changed.
                    if ((NetworkSeabedImpl)oldReference != null)
                    {
                        ((NetworkSeabedImpl)oldReference).OnNetworkViewObjectsDeleted(false);
                        ((AbstractDOGObject)(NetworkSeabedImpl)oldReference).RaiseCollectionChanged("INetworkView");
                    }
                    // The new network gets the same notification, so both sides of the change
                    // refresh their view collections.
                    if ((NetworkSeabedImpl)value != null)
                    {
                        ((NetworkSeabedImpl)value).OnNetworkViewObjectsDeleted(false);
                        ((AbstractDOGObject)(NetworkSeabedImpl)value).RaiseCollectionChanged("INetworkView");
                    }
                    // Puts the new value into the cache directly, so the next read does not query
                    // Net1 again.
                    _Network.Update(value);
                }
            }
        }
        #endregion Network

        /// <summary>
        ///    CLR type of the root part.
        ///    </summary>
        /// <value>The type of the root model.</value>
        public override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDataModelType RootModelType
        {
            get
            {
                // A new StringDataModelType is created on each call, with the entity name
                // NetworkView.
                return new StringDataModelType("NetworkView");
            }
        }

        /// <summary>
        /// Maps stored column names to the property names that expose them; it is built once and
        /// then shared, and is not guarded against concurrent first use.
        /// </summary>
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            if (_partToAttributePropertyPairsMapInstance == null)
            {
                _partToAttributePropertyPairsMapInstance = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The capacity 13 matches the thirteen pairs added below.
                var theOnlyAttributePropertyPairsMap = new Dictionary<string, IList<string>>(13);
                theOnlyAttributePropertyPairsMap.Add("Height", new string[] { "Height" });
                theOnlyAttributePropertyPairsMap.Add("Bottom", new string[] { "Bottom" });
                theOnlyAttributePropertyPairsMap.Add("Left", new string[] { "Left" });
                theOnlyAttributePropertyPairsMap.Add("Right", new string[] { "Right" });
                theOnlyAttributePropertyPairsMap.Add("Top", new string[] { "Top" });
                theOnlyAttributePropertyPairsMap.Add("Width", new string[] { "Width" });
                theOnlyAttributePropertyPairsMap.Add("Scale", new string[] { "Scale" });
                theOnlyAttributePropertyPairsMap.Add("Id", new string[] { "Id" });
                // Column and property names do not always match: VisibleElements maps to
                // AllVisibleElements, and Net1 to Network.
                theOnlyAttributePropertyPairsMap.Add("VisibleElements", new string[] { "AllVisibleElements" });
                theOnlyAttributePropertyPairsMap.Add("Name", new string[] { "Name" });
                theOnlyAttributePropertyPairsMap.Add("Description", new string[] { "Description" });
                theOnlyAttributePropertyPairsMap.Add("CreationId", new string[] { "CreationId" });
                theOnlyAttributePropertyPairsMap.Add("Net1", new string[] { "Network" });
                // This dictionary is the only part entry, stored under string.Empty as its key.
                _partToAttributePropertyPairsMapInstance.Add(string.Empty, theOnlyAttributePropertyPairsMap);
            }
            return _partToAttributePropertyPairsMapInstance;
        }
        #region Navigational QueryEntity and Uncache

        /// <summary>
        /// The flag is not read; the Folders cache is dropped in every case.
        /// </summary>
        internal void UncacheObjectDeletedAndCleanUpCollectionCacheFolders(bool objectDeleted)
        {
            _Folders.Uncache();
        }

        #region Width
        public double Width
        {

            get => GetDouble(GetRootPart(EntityCreateOption.CreateIfAbsent), "Width");

            set => PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CacheOnly), "Width", value, false);
        }
        #endregion Width
        #region ViewLeft
        public double ViewLeft
        {

            // The property is named ViewLeft but reads the Left column; ViewRight, ViewScale,
            // ViewTop and ViewBottom map to Right, Scale, Top and Bottom in the same way.
            get => GetDouble(GetRootPart(EntityCreateOption.CreateIfAbsent), "Left");

            set => PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CacheOnly), "Left", value, false);
        }
        #endregion ViewLeft
        #region ViewRight
        public double ViewRight
        {

            get => GetDouble(GetRootPart(EntityCreateOption.CreateIfAbsent), "Right");

            set => PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CacheOnly), "Right", value, false);
        }
        #endregion ViewRight
        #region ViewScale
        public double ViewScale
        {

            get => GetDouble(GetRootPart(EntityCreateOption.CreateIfAbsent), "Scale");

            set => PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CacheOnly), "Scale", value, false);
        }
        #endregion ViewScale
        #region ViewTop
        public double ViewTop
        {

            get => GetDouble(GetRootPart(EntityCreateOption.CreateIfAbsent), "Top");

            set => PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CacheOnly), "Top", value, false);
        }
        #endregion ViewTop
        #region ViewBottom
        public double ViewBottom
        {

            get => GetDouble(GetRootPart(EntityCreateOption.CreateIfAbsent), "Bottom");

            set => PutDouble((IDictionaryObjectEx)GetRootPart(EntityCreateOption.CacheOnly), "Bottom", value, false);
        }
        #endregion ViewBottom

        /// <summary>
        /// Decides whether this view can be deleted and fills objectsToDelete with the dependants
        /// to delete alongside it. The order is: the accessor's own check, then all folders, then
        /// all items, then the base class. Any failed check returns false at once.
        /// </summary>
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
        {

            DomainObjectCollection<AbstractDOGObject> objectsToDeleteLookedOver = objectsToDelete;
            // The accessor's veto is checked before any child is loaded or locked.
            if (!((NetworkViewSeabedImplAccessor)GetImplAccessor<IImplNetworkView>(DataSource))
                .CanDelete(this))
            {
                return false;
            }

            // The current transaction is fetched once, so that every child locked below is locked
            // in it.
            INuTransaction txn = NuDataManager.TransactionManager
               .GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            // Every folder is checked first, with the shared list, so that its own dependants can
            // be added; folders are locked and added only after all of them pass.
            if (_Folders.TrueForAll(LoadFolders, impl => ((FolderViewSeabedImpl)impl).CanDelete(objectsToDeleteLookedOver)))
            {
                // Each folder is locked through its facade in the current transaction and then
                // queued for deletion.
                _Folders.ForEach(LoadFolders, obj => { txn.Lock(Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj)); objectsToDeleteLookedOver.Add((AbstractDOGObject)obj); }
                );
            }
            else
            {
                return false;
            }
            // Items go through the same check-then-lock-and-add steps as folders, after all
            // folders have been added.
            if (_Items.TrueForAll(LoadItems, impl => ((ItemViewSeabedImpl)impl).CanDelete(objectsToDeleteLookedOver)))
            {
                _Items.ForEach(LoadItems, obj => { txn.Lock(Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj)); objectsToDeleteLookedOver.Add((AbstractDOGObject)obj); }
                );
            }
            else
            {
                return false;
            }



            // invoke the delete test of superclass only if this one succeeded
            return base.CanDelete(objectsToDeleteLookedOver);
        }

        #region Delete

        /// <summary>
        ///   Deletes from the data source instance of underlying data object.
        ///   </summary>
        ///   <returns>True if delete was perform.</returns>
        internal override bool Delete()
        {
            // The list starts empty and is filled by CanDelete with the children to delete
            // together with this view.
            DomainObjectCollection<AbstractDOGObject> relatedObjectsToBeDeleted = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(relatedObjectsToBeDeleted))
            {
                return false;
            }

            // Returns false without deleting anything if any check failed; otherwise the collected
            // dependants are passed to the base delete.
            return base.Delete(relatedObjectsToBeDeleted);
        }

        #endregion

        /// <summary>
        ///   Compares to reference of same type.
        ///   </summary>
        /// <param name="implEquatable">Other object reference.</param>
        /// <returns>True if equal.</returns>
        bool IEquatable<IImplNetworkView>.Equals(IImplNetworkView implEquatable)
        {
            // Routes the typed comparison to the object Equals override, so both forms give the
            // same answer.
            return Equals((object)implEquatable);
        }

        /// <summary>
        ///    Deep cloning of an AbstractDOGObject using a visitor as base operation and an option of chasing rules
        ///    for each association and composition. 
        ///  </summary>
        /// <param name="visitor">Clonning Visitor.</param>
        /// <param name="implVersion">Clonning implementation.</param>
        /// <param name="cloningContext">Clonning context.</param>
        /// <param name="destinationDataSource">Destination data source.</param>
        /// <returns>Clone of implementation.</returns>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // A null version returns null; a version of any other type makes the cast throw
            // InvalidCastException.
            var implVersionNetworkView = (NetworkViewSeabedImpl)implVersion;
            if (implVersionNetworkView == null)
            { return null; }

            ChasingTechnique action_NetworkView_Network = default;




            // Rules are read only when a network is linked, so an unlinked view leaves the clone's
            // Network unchanged.
            if (this.Network != null)
            {
                // The rule is looked up under the key Network, while the collections below use
                // keys of the form ChasingTechnique_NetworkView_<relation>.
                action_NetworkView_Network = implVersion.GetCloningRule("Network", cloningContext);

                // Deep-clones the network through the visitor and links the clone to it.
                if (action_NetworkView_Network == ChasingTechnique.CloneAndChaseContained)
                {
                    NetworkSeabedImpl networkInterface = (NetworkSeabedImpl)this.Network;
                    implVersionNetworkView.Network = (IImplNetwork)visitor.Execute(networkInterface, destinationDataSource);
                }
                // Asks the visitor to resolve a matching network in the destination; the callback
                // sets the clone's Network when resolution finishes.
                if (action_NetworkView_Network == ChasingTechnique.ResolveAndDontChase)
                {
                    NetworkSeabedImpl networkToResolve = (NetworkSeabedImpl)this.Network;
                    visitor.Resolve(networkToResolve, destinationDataSource, obj => implVersionNetworkView.Network = (NetworkSeabedImpl)obj);
                }

                // Unlinks the clone. Rule values other than the three handled here leave the
                // clone's Network as it is.
                if (action_NetworkView_Network == ChasingTechnique.SetToNone)
                {
                    implVersionNetworkView.Network = null;
                }
            }
            ChasingTechnique action_NetworkView_Folders = default;




            // Reading Folders here triggers LoadFolders if the cache is empty.
            if (this.Folders != null)
            {
                action_NetworkView_Folders = implVersion.GetCloningRule("ChasingTechnique_NetworkView_Folders", cloningContext);

                if (action_NetworkView_Folders == ChasingTechnique.CloneAndChaseContained)
                {
                    // Only CloneAndChaseContained acts on folders; they are visited in ascending
                    // Id order, so the cloning order does not depend on the collection's order.
                    foreach (FolderViewSeabedImpl rel_Folders in this.Folders.OrderBy(x => x.Id))
                    {
                        var newCollection_Folders = visitor.Execute(rel_Folders, destinationDataSource);
                    }
                }
            }
            ChasingTechnique action_NetworkView_Items = default;




            // Items follow the same rule as folders, under their own rule key and in ascending Id
            // order.
            if (this.Items != null)
            {
                action_NetworkView_Items = implVersion.GetCloningRule("ChasingTechnique_NetworkView_Items", cloningContext);

                if (action_NetworkView_Items == ChasingTechnique.CloneAndChaseContained)
                {
                    foreach (ItemViewSeabedImpl rel_Items in this.Items.OrderBy(x => x.Id))
                    {
                        var newCollection_Items = visitor.Execute(rel_Items, destinationDataSource);
                    }
                }
            }

            return implVersionNetworkView;
        }


        #region Cloning

        /// <summary>
        /// Creates an empty NetworkView in the destination through the facade accessor, then copies
        /// this view's stored columns into it and stamps versionInfo.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            NetworkViewSeabedImpl newVersionNetworkViewProxy = null;

            // create an empty object in DataSource

            IDomainObject newFacade =
              ((NetworkViewAccessor)(Accessor.Host.Admin.GetFacadeAccessor(this)))
              .Create(destinationDataSource, new object[0], true);

            // The facade is turned back into its implementation, so that its root part can be
            // written directly.
            newVersionNetworkViewProxy = (NetworkViewSeabedImpl)Accessor.Host.Admin.ToImpl<IImplNetworkView>(newFacade);

            // copy the data
            if (GetRootPart(EntityCreateOption.CreateIfAbsent) != null)
            {
                // CacheOnly is used on the new object's root part, unlike the CreateIfAbsent reads
                // from the source.
                IDictionaryObjectEx rootPart = newVersionNetworkViewProxy.GetRootPart(EntityCreateOption.CacheOnly);

                rootPart.Set(SystemFields.VERSION_INFO, versionInfo);

                // The layout, descriptive and ServerVersion columns are copied. Id and Net1 are
                // not, so the new version keeps its own key and no network link from this copy.
                rootPart.Set("Top", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("Top"));
                rootPart.Set("Height", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("Height"));
                rootPart.Set("Bottom", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("Bottom"));
                rootPart.Set("Width", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("Width"));
                rootPart.Set("Right", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("Right"));
                rootPart.Set("Scale", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("Scale"));
                rootPart.Set("Left", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("Left"));

                rootPart.Set("VisibleElements", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("VisibleElements"));
                rootPart.Set("Name", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("Name"));
                rootPart.Set("Description", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("Description"));
                rootPart.Set("CreationId", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("CreationId"));
                rootPart.Set("ServerVersion", GetRootPart(EntityCreateOption.CreateIfAbsent).Get("ServerVersion"));
            }

            // If this view had no root part, the empty new object is returned without a version
            // stamp.
            return (IVersionableImpl)newVersionNetworkViewProxy;
        }
        #endregion

        /// <summary>
        /// Replaces the cached folders with the given collection, using the Folders deletion
        /// handler for the new members.
        /// </summary>
        public virtual void UpdateFoldersCache(IEnumerable<IImplFolderView> collection)
        {
            base.UpdateCollectionCache(_Folders, collection, CollectionCacheObjectDeletedDispatchedHandlerFolders);
        }

        /// <summary>
        /// Replaces the cached items with the given collection, using the Items deletion handler.
        /// </summary>
        public virtual void UpdateItemsCache(IEnumerable<IImplItemView> collection)
        {
            base.UpdateCollectionCache(_Items, collection, CollectionCacheObjectDeletedDispatchedHandlerItems);
        }

        /// <summary>
        /// Target of the Items deletion handler: sender is the deleted object's dictionary part,
        /// and the cache is dropped only if its State has the New bit set (for example New combined
        /// with another flag).
        /// </summary>
        private void UncacheObjectDeletedAndCleanUpCollectionCacheItems(object sender, EventArgs e)
        {
            IDictionaryObjectEx foreignKeyHolder = (IDictionaryObjectEx)sender;
            if ((foreignKeyHolder.State & SystemObjectStates.New) == SystemObjectStates.New)
            {
                UncacheObjectDeletedAndCleanUpCollectionCacheItems(true);
            }
        }

        /// <summary>
        /// Same New-state check as for Items, but for the Folders cache.
        /// </summary>
        private void UncacheObjectDeletedAndCleanUpCollectionCacheFolders(object sender, EventArgs e)
        {
            IDictionaryObjectEx foreignKeyHolder = (IDictionaryObjectEx)sender;
            if ((foreignKeyHolder.State & SystemObjectStates.New) == SystemObjectStates.New)
            {
                UncacheObjectDeletedAndCleanUpCollectionCacheFolders(true);
            }
        }

        #endregion Navigational QueryEntity and Uncache

        /// <summary>
        /// Same New-state check, but for the cached Network reference.
        /// </summary>
        private void UncacheObjectDeletedAndCleanUpCachedReferenceNetwork(object sender, EventArgs e)
        {
            IDictionaryObjectEx foreignKeyHolder = (IDictionaryObjectEx)sender;
            if ((foreignKeyHolder.State & SystemObjectStates.New) == SystemObjectStates.New)
            {
                UncacheObjectDeletedAndCleanUpCachedReferenceNetwork(true);
            }
        }

        /// <summary>
        /// The base class uncaches first; after that the Network reference and both collections are
        /// dropped, so every lazy relation reloads on its next read.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            UncacheObjectDeletedAndCleanUpCachedReferenceNetwork(false);
            UncacheObjectDeletedAndCleanUpCollectionCacheFolders(false);
            UncacheObjectDeletedAndCleanUpCollectionCacheItems(false);
        }

        /// <summary>
        /// Rejects every named part: this object keeps only its root part, so no other part name is
        /// accepted.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        #endregion Properties
    }
}
