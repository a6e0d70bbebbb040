/*
 * Maps one item-view record onto a domain object: scalar properties read and write columns of its
 * single root part, while four references (annotation location, associated node, folder view and
 * network view) are loaded lazily through cache references and dropped from the cache when the
 * referenced object reports deletion. Setting a reference writes the target's ItemId into a key
 * column, or for the associated node sets an association parent. Changing the folder view or
 * network view also refreshes the Items collection of both the old and the new owner. Lookups by
 * key use static select queries that are built once per model and shared by all instances.
 * Deletion runs CanDelete, which may veto and adds the annotation location to the same collection,
 * and then the base Delete; MakeNewVersion copies plain columns into a new object, and
 * ExecuteOnDomainObjectFields carries the references over according to cloning rules.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using System.Diagnostics.CodeAnalysis;


namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public class ItemViewSeabedImpl : SeabedDOGObject, IImplItemView, IEquatable<IImplItemView>
    {
        /// <summary>
        /// Holds the ItemId after the first read of Id; after that only the Id setter changes it,
        /// so later edits to the ItemId column through other paths are not seen by Id.
        /// </summary>
        private int? _id;
        /// <summary>
        /// Static, so one column-to-property map is shared by every instance;
        /// GetPartToAttributePropertyPairsMap fills it on first use.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _columnMap;
        /// <summary>
        /// Each cache reference holds one resolved reference; the getters hand it the matching
        /// Retrieve method, and the setters, the deletion handlers and OnUncache clear or replace
        /// it.
        /// </summary>
        private CacheReference<IImplAnnotationLocation> _cachedAnnotationLocation = new CacheReference<IImplAnnotationLocation>();
        private CacheReference<IImplModelItem> _cachedAssociatedNode = new CacheReference<IImplModelItem>();
        private CacheReference<IImplFolderView> _cachedFolderView = new CacheReference<IImplFolderView>();
        private CacheReference<IImplNetworkView> _cachedNetworkView = new CacheReference<IImplNetworkView>();

		#region Caching
		/// <summary>
		/// Builds the object around an existing root part, for a row that is already loaded.
		/// </summary>
		[ExcludeFromCodeCoverage]
        internal ItemViewSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource,
          IDictionaryObject rootPart)
            : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

		/// <summary>
		/// Builds the object from alternating init values that are passed unchanged to the base
		/// constructor.
		/// </summary>
		[ExcludeFromCodeCoverage]
        internal ItemViewSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource,
          params object[] initValuePairs)
            : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }
		#endregion

		#region --- Get/Query methods and properties ---

        #region --- Reference Properties ---

		/// <summary>
		/// Reading goes through the cache reference with RetrieveAnnotationLocation as the loader,
		/// which queries by the ItemIdAnnotationLocation column.
		/// </summary>
		[CachedAttribute]
        public IImplAnnotationLocation AnnotationLocation
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return _cachedAnnotationLocation.Get(RetrieveAnnotationLocation);
            }
            [ExcludeFromCodeCoverage]
            set
            {
                // Runs when the value differs from the current one, and also whenever null is
                // assigned, even if the reference is already null. The comparison reads the
                // getter, which can itself trigger a query.
                if ((value == null) || (value != AnnotationLocation))
                {
                    {
                        var tmpOldValue = AnnotationLocation;
                    }
                    // Subscribes this object to the new value's deletion so that a later deletion
                    // clears _cachedAnnotationLocation through AnnotationLocationObjectDeleted.
                    SubscribeToObjectDeleted(value, this, AnnotationLocationObjectDeleted);
                    // Drops the old cached value before the column changes, so nothing stale is
                    // served while the row is being rewritten.
                    _cachedAnnotationLocation.Uncache();
                    // The key is taken from the target's own ItemId, so the target must be good
                    // and already have a root part; for example, a target whose ItemId is 42
                    // stores 42 in ItemIdAnnotationLocation.
                    if ((value != null) && (value.IsGood) && (((AbstractDOGObject)value).GetRootPart(EntityCreateOption.Read) != null))
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.ItemIdAnnotationLocation, ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.Read).GetInt(SdeItemsViewCols.ItemId));
                    }
                    else
                    {
                        // A null, not-good or partless target clears the key column, and the next
                        // retrieval then finds no annotation location.
                        PutColumn(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.ItemIdAnnotationLocation, null);
                    }
                    // Stores the assigned object in the cache so the next read returns it without
                    // running the query again.
                    _cachedAnnotationLocation.Update(value);
                }
            }
        }
		[ExcludeFromCodeCoverage]
        public int AnnotationOptions
        {
            // Reads through the root part opened for reading, and the setter opens it for writing;
            // every scalar property below follows the same pattern.
            get { return GetInt(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.AnnotationOptions); }
            set
            {
                PutInt(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.AnnotationOptions, value);
            }
        }

        /// <summary>
        /// Resolved through association parents on the SystemID column rather than through a key
        /// column; see RetrieveAssociatedNode.
        /// </summary>
        [CachedAttribute]
		public IImplModelItem AssociatedNode
		{
			[ExcludeFromCodeCoverage]
			get
			{
				return _cachedAssociatedNode.Get(RetrieveAssociatedNode);
			}
			[ExcludeFromCodeCoverage]
			set
			{
				// Same entry rule as AnnotationLocation: runs on any change and on every null
				// assignment.
				if ((value == null) || (value != AssociatedNode))
				{
					{
						var tmpOldValue = AssociatedNode;
					}
					SubscribeToObjectDeleted(value, this, AssociatedNodeObjectDeleted);
					_cachedAssociatedNode.Uncache();
					// Unlike the other references, there is no root-part check on the target; its
					// write root part is passed straight to SetAssocParent.
					if ((value != null) && (value.IsGood))
					{
                        // Links this row to the target's row as an association parent on SystemID,
                        // opening both parts for writing.
                        SetAssocParent(GetRootPart(EntityCreateOption.Write), ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.SystemID);
                    }
					else
					{
                        // Removes the SystemID association parent from this row; the null data
                        // object is passed as the parent argument.
                        RemoveAssocParent(GetRootPart(EntityCreateOption.Write), (DataObject)null, SdeItemsViewCols.SystemID);
                    }
					_cachedAssociatedNode.Update(value);
				}
			}
		}

        /// <summary>
        /// Reading goes through the cache reference with RetrieveFolderView, which queries by the
        /// FolderId column.
        /// </summary>
        [CachedAttribute]
        public IImplFolderView FolderView
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return _cachedFolderView.Get(RetrieveFolderView);
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if ((value == null) || (value != FolderView))
                {
                    // The old folder view is read before the cache is cleared, because it is
                    // needed below to refresh that folder's item list.
                    var tmpOldValue = FolderView;
                    SubscribeToObjectDeleted(value, this, FolderViewObjectDeleted);
                    _cachedFolderView.Uncache();
                    // Writes the target's ItemId into FolderId, following the same rule as
                    // AnnotationLocation; any other case writes null.
                    if ((value != null) && (value.IsGood) && (((AbstractDOGObject)value).GetRootPart(EntityCreateOption.Read) != null))
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.FolderId, ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.Read).GetInt(SdeItemsViewCols.ItemId));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.FolderId, null);
                    }
                    // Both the old and the new folder view must be FolderViewSeabedImpl, or the
                    // cast throws. Each one's Items cache is reset and a change is raised, so a
                    // move from folder A to folder B updates the item lists of both A and B.
                    if (tmpOldValue != null)
                    {
                        ((FolderViewSeabedImpl)tmpOldValue).UncacheItems(false);
                        ((AbstractDOGObject)tmpOldValue).RaiseCollectionChanged(SdeItemsViewCols.Items);
                    }
                    // Runs after the column write, so the new folder's reloaded item list can
                    // include this item.
                    if (value != null)
                    {
                        ((FolderViewSeabedImpl)value).UncacheItems(false);
                        ((AbstractDOGObject)value).RaiseCollectionChanged(SdeItemsViewCols.Items);
                    }
                    // The cache is filled only after both folders are refreshed, so the value read
                    // from FolderView stays the assigned one.
                    _cachedFolderView.Update(value);
                }
            }
        }
        /// <summary>
        /// Id is read lazily; the first get reads ItemId from the root part and keeps it in _id.
        /// </summary>
        [UnitMeasurement("No_Unit")]
        [CachedAttribute]
        public int Id
        {
            [ExcludeFromCodeCoverage]
            get
            {
                if (!_id.HasValue)
                {
                    _id = GetInt(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.ItemId);
                }
                return this._id.Value;
            }
			[ExcludeFromCodeCoverage]
            set
			{
				// Writes ItemId with an extra true flag that the other PutInt call does not pass,
				// then updates _id so the getter returns the new value at once.
				PutInt(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.ItemId, value, true);
				_id = value;
			}
		}
        [UnitMeasurement("NA")]
        public DateTime InsertDate
        {
            [ExcludeFromCodeCoverage]
            get { return GetDate(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.InsertDate); }
            [ExcludeFromCodeCoverage]
            set
            {
                PutDate(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.InsertDate, value, false);
            }
		}

        [UnitMeasurement("NA")]
        public string InsertUser
        {
            [ExcludeFromCodeCoverage]
            get { return GetString(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.InsertUser); }
            [ExcludeFromCodeCoverage]
            set
            {
                PutString(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.InsertUser, value, false, 64);
            }
        }
        /// <summary>
        /// Reports IImplItemView as the interface this implementation serves, whatever the runtime
        /// type is.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override Type InterfaceType
        {
            get { return typeof(IImplItemView); }
        }
        public string Name
        {
            [ExcludeFromCodeCoverage]
            get { return GetString(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.ItemName); }
            [ExcludeFromCodeCoverage]
            set
            {
                PutString(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.ItemName, value, false, 255);
            }
        }


        /// <summary>
        /// Reading goes through the cache reference with RetrieveNetworkView, which queries by the
        /// NetworkId column.
        /// </summary>
        [CachedAttribute]
        public IImplNetworkView NetworkView
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return _cachedNetworkView.Get(RetrieveNetworkView);
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if ((value == null) || (value != NetworkView))
                {
                    // As with FolderView, the old network view is kept so that its collection can
                    // be refreshed after the change.
                    var tmpOldValue = NetworkView;
                    SubscribeToObjectDeleted(value, this, NetworkViewObjectDeleted);
                    _cachedNetworkView.Uncache();
                    // Writes the target's ItemId into NetworkId when the target is good and has a
                    // root part; otherwise writes null.
                    if ((value != null) && (value.IsGood) && (((AbstractDOGObject)value).GetRootPart(EntityCreateOption.Read) != null))
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.NetworkId, ((AbstractDOGObject)value).GetRootPart(EntityCreateOption.Read).GetInt(SdeItemsViewCols.ItemId));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.NetworkId, null);
                    }
					// Both views must be NetworkViewSeabedImpl for these casts; each one's item
					// caches and deletion subscriptions are cleaned up and an Items change is
					// raised for both the old and the new network.
					if (tmpOldValue != null)
					{
						((NetworkViewSeabedImpl)tmpOldValue).UncacheObjectDeletedAndCleanUpCollectionCacheItems(false);
                        ((AbstractDOGObject)tmpOldValue).RaiseCollectionChanged(SdeItemsViewCols.Items);
					}
					if (value != null)
					{
						((NetworkViewSeabedImpl)value).UncacheObjectDeletedAndCleanUpCollectionCacheItems(false);
                        ((AbstractDOGObject)value).RaiseCollectionChanged(SdeItemsViewCols.Items);
					}
                    _cachedNetworkView.Update(value);
                }
			}
		}

        /// <summary>
        /// Builds a new model type from the table name on every read; nothing is cached.
        /// </summary>
        public override IDataModelType RootModelType
		{
			[ExcludeFromCodeCoverage]
			get
			{
				return new StringDataModelType(SdeItemsViewCols.STableName);
			}
		}
        [UnitMeasurement("NA")]
        public DateTime UpdateDate
		{
			[ExcludeFromCodeCoverage]
			get { return GetDate(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.UpdateDate); }
			[ExcludeFromCodeCoverage]
			set
			{
				PutDate(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.UpdateDate, value, false);
			}
		}

        [UnitMeasurement("NA")]
        public string UpdateUser
        {
            [ExcludeFromCodeCoverage]
            get { return GetString(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.UpdateUser); }
            [ExcludeFromCodeCoverage]
            set
            {
                PutString(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.UpdateUser, value, false, 64);
            }
        }
        /// <summary>
        /// X, X1, Y and Y1 are plain double columns with no checks; MakeNewVersion copies all four.
        /// </summary>
        public double X
        {
            [ExcludeFromCodeCoverage]
            get { return GetDouble(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.X); }
            [ExcludeFromCodeCoverage]
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.X, value);
            }
        }
        public double X1
        {
            [ExcludeFromCodeCoverage]
            get { return GetDouble(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.X1); }
            [ExcludeFromCodeCoverage]
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.X1, value);
            }
        }
        public double Y
        {
            [ExcludeFromCodeCoverage]
            get { return GetDouble(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.Y); }
            [ExcludeFromCodeCoverage]
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.Y, value);
            }
        }
        public double Y1
        {
            [ExcludeFromCodeCoverage]
            get { return GetDouble(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.Y1); }
            [ExcludeFromCodeCoverage]
            set
            {
                PutDouble(GetRootPart(EntityCreateOption.Write), SdeItemsViewCols.Y1, value);
            }
        }
	#endregion
    #endregion
       
	    /// <summary>
	    /// Static handlers receive the subscriber as e.TargetObject and pass the deleted object on
	    /// to the instance handler; the EventArgs passed along is null and is not read.
	    /// </summary>
	    [ExcludeFromCodeCoverage]
        private static void FolderViewObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ItemViewSeabedImpl)e.TargetObject).OnFolderViewDeleted(e.DeletedObject, null);
        }
        
        [ExcludeFromCodeCoverage]
        private static void NetworkViewObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ItemViewSeabedImpl)e.TargetObject).OnNetworkViewDeleted(e.DeletedObject, null);
        }
        
        [ExcludeFromCodeCoverage]
		private static void AnnotationLocationObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
		{
			((ItemViewSeabedImpl)e.TargetObject).OnAnnotationLocationDeleted(e.DeletedObject, null);
		}
        
        [ExcludeFromCodeCoverage]
        private static void AssociatedNodeObjectDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ItemViewSeabedImpl)e.TargetObject).OnAssociatedNodeDeleted(e.DeletedObject, null);
        }
        
        /// <summary>
        /// Clears the cached folder view only if the sending object's state has the Deleted flag
        /// set; any other state leaves the cache as it is.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void OnFolderViewDeleted(object sender, EventArgs e)
        {
            var deletedObject = (IDictionaryObjectEx)sender;

            // Bitwise test, so a state that combines Deleted with other flags still counts as
            // deleted.
            if ((deletedObject.State & DataObjectStates.Deleted) == DataObjectStates.Deleted)
            {
                OnFolderViewDeleted(true);
            }
        }

        /// <summary>
        /// Same check as OnFolderViewDeleted, for the network view.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void OnNetworkViewDeleted(object sender, EventArgs e)
        {
            var deletedObject = (IDictionaryObjectEx)sender;

            if ((deletedObject.State & DataObjectStates.Deleted) == DataObjectStates.Deleted)
            {
                OnNetworkViewDeleted(true);
            }
        }

        /// <summary>
        /// Same check, for the annotation location.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void OnAnnotationLocationDeleted(object sender, EventArgs e)
        {
            var deletedObject = (IDictionaryObjectEx)sender;

            if ((deletedObject.State & DataObjectStates.Deleted) == DataObjectStates.Deleted)
            {
                OnAnnotationLocationDeleted(true);
            }
        }
        
        /// <summary>
        /// Same check, for the associated node.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void OnAssociatedNodeDeleted(object sender, EventArgs e)
        {
            var deletedObject = (IDictionaryObjectEx)sender;

            if ((deletedObject.State & DataObjectStates.Deleted) == DataObjectStates.Deleted)
            {
                OnAssociatedNodeDeleted(true);
            }
        }
        
        /// <summary>
        /// Fills coll with everything that must be deleted together with this view and returns
        /// false as soon as any part refuses.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> coll)
        {
            // The accessor's UI_OnImplRemoving hook is asked first and can veto the removal before
            // anything is locked or collected.
            if (!((ItemViewSeabedImplAccessor)GetImplAccessor<IImplItemView>(this.DataSource)).UI_OnImplRemoving(this))
                return false;

            // The current transaction is fetched even when there is no annotation location, in
            // which case it is not used.
            INuTransaction currentTransaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext); 
            // The annotation location belongs to this view, so it must be deletable as well. It is
            // locked in the current transaction through its facade and added to coll, so it is
            // deleted in the same operation.
            if (AnnotationLocation != null)
            {
                if (((AnnotationLocationSeabedImpl)AnnotationLocation).CanDelete(coll))
                {
  					   currentTransaction.Lock(Accessor.Host.Admin.ToFacade(AnnotationLocation));
					coll.Add((AbstractDOGObject)AnnotationLocation);
                }
                else
                    return false;
            }
            // Runs last, after the annotation location has already been locked and collected, so a
            // refusal here leaves those steps in place.
            return this.CanDeleteSource(coll);
        }

        /// <summary>
        /// Returns false without deleting anything when CanDelete refuses; otherwise the base
        /// deletes this object together with everything CanDelete collected.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal virtual bool Delete()
        {
            DomainObjectCollection<AbstractDOGObject> coll = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection(); //we need a collection for CanDelete and Delete

            if (!CanDelete(coll))
                return false;

            return base.Delete(coll);
        }

        /// <summary>
        /// Forwards to the object-level Equals, so comparing as IImplItemView and comparing as
        /// object give the same answer.
        /// </summary>
        bool IEquatable<IImplItemView>.Equals(IImplItemView other)
        {
            return this.Equals((object)other);
        }

        #region --- Query/Retrieve methods ---

        #region --- Single Reference Associations ---
        /// <summary>
        /// Loader for _cachedAnnotationLocation: reads the key column and, when it is set, runs the
        /// cached by-id query.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private IImplAnnotationLocation RetrieveAnnotationLocation()
        {
            IImplAnnotationLocation result = null;
            // DBNull is the starting value for "no key", covering both a missing root part and an
            // empty column.
            object annotationLocationId = DBNull.Value;
			var rootPart = GetRootPart(EntityCreateOption.Read);
            if (rootPart != null)
            {
                annotationLocationId = rootPart.Get(SdeItemsViewCols.ItemIdAnnotationLocation);
            }
            // For example, a column value of 42 becomes the single INTEGER parameter of a query
            // that matches ItemId equal to 42 in the annotation-location entity.
            if (annotationLocationId != DBNull.Value)
            {
                ISelectQuery annotationLocationQuery = null;
                annotationLocationQuery = GetAnnotationLocationByAnnotationLocationIdQuery(OdtDataSource.StarfishMetaModel,
                    StarfishQueryFactory);

                if (result == null)
                {
                    // QueryEntity runs the query against its own table reference, binding the key
                    // as the IdParameter value operand.
                    result = QueryEntity<IImplAnnotationLocation>((ISimpleTableReference)annotationLocationQuery.TableReference,
                        annotationLocationQuery, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(annotationLocationId, QueryDataTypes.INTEGER, SdeItemsViewCols.IdParameter)) });
                }
            }
            // Subscribes even when no annotation location was found, passing a null result.
            SubscribeToObjectDeleted(result, this, AnnotationLocationObjectDeleted);
            return result;
        }

        /// <summary>
        /// Loader for _cachedAssociatedNode: no parent gives null, one parent gives that parent,
        /// and more than one is a data error.
        /// </summary>
        private IImplModelItem RetrieveAssociatedNode()
        { 
			// Reads the association parents of this row on SystemID through the read root part.
			var result = GetAssocParents<IImplModelItem>(GetRootPart(EntityCreateOption.Read), SdeItemsViewCols.SystemID);

            IImplModelItem valueResult = null;
            if (result != null)
            {
                if (result.Count == 1)
                {
                    valueResult = result[0];
                }
                else if (result.Count > 1)
                {
                    // Reports a cardinality error with 1 as the expected count and passes the
                    // whole list, for example when two model items claim the same item view.
                    ThrowDataStoreCardinalityError(SdeItemsViewCols.SystemID, 1, result);
                }
            }

			// Subscribes to the node's deletion, with null passed when there is no parent.
			SubscribeToObjectDeleted(valueResult, this, AssociatedNodeObjectDeleted);
			return valueResult;
        }

        /// <summary>
        /// Loader for _cachedFolderView; it follows the same steps as RetrieveAnnotationLocation
        /// but uses the FolderId column and the folder query.
        /// </summary>
        private IImplFolderView RetrieveFolderView()
        {
            IImplFolderView result = null;
            object folderViewId = DBNull.Value;
			var rootPart = GetRootPart(EntityCreateOption.Read);
            if (rootPart != null)
            {
                folderViewId = rootPart.Get(SdeItemsViewCols.FolderId);
            }
            if (folderViewId != DBNull.Value)
            {
                ISelectQuery folderQuery = null;
                folderQuery = GetFolderByFolderIdQuery(OdtDataSource.StarfishMetaModel,
                    StarfishQueryFactory);

                if (result == null)
                {
                    result = QueryEntity<IImplFolderView>((ISimpleTableReference)folderQuery.TableReference,
                        folderQuery, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(folderViewId, QueryDataTypes.INTEGER, SdeItemsViewCols.IdParameter)) });
                }
            }
            SubscribeToObjectDeleted(result, this, FolderViewObjectDeleted);
            return result;
        }

        /// <summary>
        /// Loader for _cachedNetworkView, using the NetworkId column and the network query.
        /// </summary>
        private IImplNetworkView RetrieveNetworkView()
        {
            IImplNetworkView result = null;
            object networkViewId = DBNull.Value;
			var rootPart = GetRootPart(EntityCreateOption.Read);
            if (rootPart != null)
            {
                networkViewId = rootPart.Get(SdeItemsViewCols.NetworkId);
            }
            if (networkViewId != DBNull.Value)
            {
                ISelectQuery networkQuery = null;
                networkQuery = GetNetworkByNetworkIdQuery(OdtDataSource.StarfishMetaModel,
                    StarfishQueryFactory);

                if (result == null)
                {
                    result = QueryEntity<IImplNetworkView>((ISimpleTableReference)networkQuery.TableReference,
                        networkQuery, new IValueOperand[] { StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(networkViewId, QueryDataTypes.INTEGER, SdeItemsViewCols.IdParameter)) });
                }
            }
            SubscribeToObjectDeleted(result, this, NetworkViewObjectDeleted);
            return result;
        }

        #endregion

        #region --- Column Maps ---
        /// <summary>
        /// Gives the base class the mapping from each column to the property or properties it
        /// feeds, keyed by part name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built once on first call and then reused for all instances, because the field is
            // static.
            if (_columnMap == null)
            {
                _columnMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                // The capacity of 14 matches the 14 columns added below.
                Dictionary<string, IList<string>> rootPartMap = new Dictionary<string, IList<string>>(14);
                rootPartMap.Add(SdeItemsViewCols.ItemId, new string[] { SdeItemsViewCols.ItemId });
                rootPartMap.Add(SdeItemsViewCols.InsertUser, new string[] { SdeItemsViewCols.InsertUser });
                rootPartMap.Add(SdeItemsViewCols.InsertDate, new string[] { SdeItemsViewCols.InsertDateProperty });
                rootPartMap.Add(SdeItemsViewCols.UpdateUser, new string[] { SdeItemsViewCols.UpdateUserProperty });
                rootPartMap.Add(SdeItemsViewCols.UpdateDate, new string[] { SdeItemsViewCols.UpdateDateProperty });
                rootPartMap.Add(SdeItemsViewCols.ItemName, new string[] { SdeItemsViewCols.ItemName });
                rootPartMap.Add(SdeItemsViewCols.X, new string[] { SdeItemsViewCols.X });
                rootPartMap.Add(SdeItemsViewCols.Y, new string[] { SdeItemsViewCols.Y });
                rootPartMap.Add(SdeItemsViewCols.X1, new string[] { SdeItemsViewCols.X1 });
                rootPartMap.Add(SdeItemsViewCols.Y1, new string[] { SdeItemsViewCols.Y1 });
                rootPartMap.Add(SdeItemsViewCols.AnnotationOptions, new string[] { SdeItemsViewCols.AnnotationOptions });
                // The three key columns map to the reference properties FolderView, NetworkView
                // and AnnotationLocation, not to properties with the column's own name.
                rootPartMap.Add(SdeItemsViewCols.FolderId, new string[] { SdeItemsViewCols.FolderView });
                rootPartMap.Add(SdeItemsViewCols.NetworkId, new string[] { SdeItemsViewCols.NetworkView });
                rootPartMap.Add(SdeItemsViewCols.ItemIdAnnotationLocation, new string[] { SdeItemsViewCols.AnnotationLocation });
                // The empty string is the key for the root part, the only part this class maps.
                _columnMap.Add(String.Empty, rootPartMap);
            }
            return _columnMap;
        }
        #endregion

        #endregion

        /// <summary>
        /// Runs the base uncache first, then clears all four reference caches. The false flag has
        /// no effect, because the On*Deleted(bool) methods ignore it. _id is not cleared here.
        /// </summary>
        protected override void OnUncache()
		{
			base.OnUncache();
        OnFolderViewDeleted(false);
        OnNetworkViewDeleted(false);
        OnAssociatedNodeDeleted(false);
        OnAnnotationLocationDeleted(false);
		}

        #region --- Query Definitions ---

		/// <summary>
		/// Shared by every instance; rebuilt only when the model passed in differs from
		/// _queryModel.
		/// </summary>
		[CachedAttribute]
		private static ISelectQuery _folderViewQuery;
		/// <summary>
		/// One model field is shared by the folder, network and annotation-location queries;
		/// whichever of them is rebuilt last sets it.
		/// </summary>
		[CachedAttribute]
		private static IModel _queryModel;

		/// <summary>
		/// Returns the cached folder query if it exists and the model is unchanged; otherwise
		/// builds it again against the given model and records that model.
		/// </summary>
		private static ISelectQuery GetFolderByFolderIdQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if ((_folderViewQuery !=null) && (model == _queryModel))
			{
				return _folderViewQuery;
			}
			IEntityDefinition folder = model.GetEntity(SdeItemsViewCols.Sentity);
			ISimpleTableReference _t1 = queryFactory.CreateSimpleTableReference(folder, SdeItemsViewCols._t1);
			// Selects NetworkId, SuppressSchLoad and ItemId from the Sentity entity, aliased as
			// _t1.
			IAttributeExpression selExpr = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(folder.GetAttribute(SdeItemsViewCols.NetworkId), _t1), queryFactory.CreateAttributeOperand(folder.GetAttribute(SdeItemsViewCols.SuppressSchLoad), _t1), queryFactory.CreateAttributeOperand(folder.GetAttribute(SdeItemsViewCols.ItemId), _t1));
			// Filters on ItemId equal to parameter 0, an INTEGER named IdParameter;
			// RetrieveFolderView supplies the FolderId value for this parameter.
			_folderViewQuery = queryFactory.CreateSelectQuery(selExpr, _t1, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand (folder.GetAttribute(SdeItemsViewCols.ItemId), _t1), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, SdeItemsViewCols.IdParameter, 0)), null);
			_queryModel = model;
			return _folderViewQuery;
		}
		[CachedAttribute]
		private static ISelectQuery _networkViewQuery;

		/// <summary>
		/// Same caching rule as GetFolderByFolderIdQuery, for the network query.
		/// </summary>
		private static ISelectQuery GetNetworkByNetworkIdQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if ((_networkViewQuery !=null) && (model == _queryModel))
			{
				return _networkViewQuery;
			}
			IEntityDefinition networkView = model.GetEntity(SdeItemsViewCols.Mentity);
			ISimpleTableReference _t1 = queryFactory.CreateSimpleTableReference(networkView, SdeItemsViewCols._t);
			// Selects NetworkEntityId and ItemId from the Mentity entity, aliased as _t, filtered
			// on ItemId equal to the IdParameter value.
			IAttributeExpression selExpr = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(networkView.GetAttribute(SdeItemsViewCols.NetworkEntityId), _t1), queryFactory.CreateAttributeOperand(networkView.GetAttribute(SdeItemsViewCols.ItemId), _t1));
			_networkViewQuery = queryFactory.CreateSelectQuery(selExpr, _t1, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand (networkView.GetAttribute(SdeItemsViewCols.ItemId), _t1), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, SdeItemsViewCols.IdParameter, 0)), null);
			_queryModel = model;
			return _networkViewQuery;
		}
		[CachedAttribute]
		private static ISelectQuery _annotationLocationQuery;

		/// <summary>
		/// Same caching rule, for the annotation-location query, which selects only ItemId from the
		/// Aentity entity.
		/// </summary>
		private static ISelectQuery GetAnnotationLocationByAnnotationLocationIdQuery(IModel model, IStructuredQueryFactory queryFactory)
		{
			if ((_annotationLocationQuery !=null) && (model == _queryModel))
			{
				return _annotationLocationQuery;
			}
			IEntityDefinition annotationLocation = model.GetEntity(SdeItemsViewCols.Aentity);
			ISimpleTableReference _t1 = queryFactory.CreateSimpleTableReference(annotationLocation, SdeItemsViewCols._t1);
			IAttributeExpression selExpr = queryFactory.CreateAttributeExpression(false, false, queryFactory.CreateAttributeOperand(annotationLocation.GetAttribute(SdeItemsViewCols.ItemId), _t1));
			_annotationLocationQuery = queryFactory.CreateSelectQuery(selExpr, _t1, queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand (annotationLocation.GetAttribute(SdeItemsViewCols.ItemId), _t1), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, SdeItemsViewCols.IdParameter, 0)), null);
			_queryModel = model;
			return _annotationLocationQuery;
		}

        #endregion

		#region --- Misc. ---

		/// <summary>
		/// All four On*Deleted(bool) methods only clear their cache reference and ignore the flag;
		/// the next read then runs the Retrieve method again.
		/// </summary>
		internal void OnAssociatedNodeDeleted(bool deleted)
        { 
			_cachedAssociatedNode.Uncache();
        }

		internal void OnAnnotationLocationDeleted(bool deleted)
        { 
			_cachedAnnotationLocation.Uncache();
        }

		internal void OnFolderViewDeleted(bool deleted)
		{
			_cachedFolderView.Uncache();
		}

		internal void OnNetworkViewDeleted(bool deleted)
		{
			_cachedNetworkView.Uncache();
		}

		/// <summary>
		/// The switch has only a default branch, so any part name returns false and no part is set
		/// by name.
		/// </summary>
		protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            bool result = false;
        	switch (partName)
            {
                default:
                    {
                        result = false;
                    }
                    break;
            }
            return result;
        }

		#endregion

#pragma warning disable 1591
		#region --- cloning methods ---
        /// <summary>
        /// Carries the four references from this object onto implVersion, following the cloning
        /// rule for each property; scalar columns are not touched here.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            ItemViewSeabedImpl implVersionItemView = (ItemViewSeabedImpl) implVersion;
            // A null version returns null at once; a version of another type throws on the cast
            // above.
            if (implVersionItemView == null) return null;
                if (this.FolderView != null)
                {
                    // The rule is looked up by the property name in the given cloning context;
                    // only Clone, Resolve and Delete act, and any other technique leaves the
                    // version's reference unchanged.
                    ChasingTechnique doFolderViewCloningTech = implVersion.GetCloningRule(SdeItemsViewCols.FolderView, cloningContext);
                    if (doFolderViewCloningTech == ChasingTechnique.Clone)
                    {
                        var folderViewValue = ((FolderViewSeabedImpl) this.FolderView);
                        // Clone copies the folder view into the destination data source through
                        // the visitor and assigns the copy, so the FolderView setter writes the
                        // key and refreshes both folders' item lists.
                        implVersionItemView.FolderView = (IImplFolderView) visitor.Execute(folderViewValue, destinationDataSource);
                    }
                    if (doFolderViewCloningTech == ChasingTechnique.Resolve)
                    {
                        var folderViewValue = ((FolderViewSeabedImpl) this.FolderView);
                        // Resolve defers the assignment to a callback that the visitor invokes
                        // with the matching object in the destination.
                        visitor.Resolve(folderViewValue, destinationDataSource, item => implVersionItemView.FolderView = (FolderViewSeabedImpl) item);
                    }
                    // Delete leaves the new version with no folder view; the setter writes null
                    // into FolderId.
                    if (doFolderViewCloningTech == ChasingTechnique.Delete)
					{
						implVersionItemView.FolderView = null;
					}
				}
                // The network view follows the same three rules through the NetworkView setter.
                if (this.NetworkView != null)
                {
                    ChasingTechnique doNetworkViewCloningTech = implVersion.GetCloningRule(SdeItemsViewCols.NetworkView, cloningContext);
                    if (doNetworkViewCloningTech == ChasingTechnique.Clone)
                    {
                        var networkViewValue = ((NetworkViewSeabedImpl) this.NetworkView);
                        implVersionItemView.NetworkView = (IImplNetworkView) visitor.Execute(networkViewValue, destinationDataSource);
                    }
                    if (doNetworkViewCloningTech == ChasingTechnique.Resolve)
                    {
                        var networkViewValue = ((NetworkViewSeabedImpl) this.NetworkView);
                        visitor.Resolve(networkViewValue, destinationDataSource, item => implVersionItemView.NetworkView = (NetworkViewSeabedImpl) item);
                    }
                    if (doNetworkViewCloningTech == ChasingTechnique.Delete)
					{
						implVersionItemView.NetworkView = null;
					}
				}
                if (this.AssociatedNode != null)
                {
                    // For the associated node the rule is keyed by SystemID, the association
                    // column, not by the property name.
                    ChasingTechnique doAssociatedNodeCloningTech = implVersion.GetCloningRule(SdeItemsViewCols.SystemID, cloningContext);
                    if (doAssociatedNodeCloningTech == ChasingTechnique.Clone)
                    {
                        var associatedNodeValue = ((ModelItemSeabedImpl) this.AssociatedNode);
                        implVersionItemView.AssociatedNode = (IImplModelItem) visitor.Execute(associatedNodeValue, destinationDataSource);
                    }
                    if (doAssociatedNodeCloningTech == ChasingTechnique.Resolve)
                    {
                        var associatedNodeValue = ((ModelItemSeabedImpl) this.AssociatedNode);
                        visitor.Resolve(associatedNodeValue, destinationDataSource, item => implVersionItemView.AssociatedNode = (ModelItemSeabedImpl) item);
                    }
                    if (doAssociatedNodeCloningTech == ChasingTechnique.Delete)
					{
						implVersionItemView.AssociatedNode = null;
					}
				}
                // The annotation location follows the same three rules, keyed by its property
                // name.
                if (this.AnnotationLocation != null)
                {
                    ChasingTechnique doAnnotationLocationCloningTech = implVersion.GetCloningRule(SdeItemsViewCols.AnnotationLocation, cloningContext);
                    if (doAnnotationLocationCloningTech == ChasingTechnique.Clone)
                    {
                        var annotationLocationValue = ((AnnotationLocationSeabedImpl) this.AnnotationLocation);
                        implVersionItemView.AnnotationLocation = (IImplAnnotationLocation) visitor.Execute(annotationLocationValue, destinationDataSource);
                    }
                    if (doAnnotationLocationCloningTech == ChasingTechnique.Resolve)
                    {
                        var annotationLocationValue = ((AnnotationLocationSeabedImpl) this.AnnotationLocation);
                        visitor.Resolve(annotationLocationValue, destinationDataSource, item => implVersionItemView.AnnotationLocation = (AnnotationLocationSeabedImpl) item);
                    }
                    if (doAnnotationLocationCloningTech == ChasingTechnique.Delete)
					{
						implVersionItemView.AnnotationLocation = null;
					}
				}
            // Returns the same version object that was passed in, now carrying the references.
            return implVersionItemView;
        }
        /// <summary>
        /// Creates a new item view in the destination and copies the plain columns into it;
        /// references are left to ExecuteOnDomainObjectFields.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            ItemViewSeabedImpl newImpl = null;
            // Creates the object through the facade accessor with no init values, then converts it
            // back to its implementation.
            IDomainObject newDomainObject = ((ItemViewAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newImpl = (ItemViewSeabedImpl)(Accessor.Host.Admin.ToImpl<IImplItemView>(newDomainObject));
            // Without a read root part on this object, the new object is returned with only the
            // values Create gave it.
            if (this.GetRootPart(EntityCreateOption.Read) != null)
            {
                IDictionaryObjectEx newRootPart = newImpl.GetRootPart(EntityCreateOption.Write);
                // VersionInfo takes the given text instead of being copied; ItemId, UpdateDate and
                // UpdateUser are not among the copied columns.
                newRootPart.Set(SdeItemsViewCols.VersionInfo, versionInfo);
                newRootPart.Set(SdeItemsViewCols.AnnotationOptions, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.AnnotationOptions));
                newRootPart.Set(SdeItemsViewCols.ItemName, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.ItemName));
                newRootPart.Set(SdeItemsViewCols.X, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.X));
                newRootPart.Set(SdeItemsViewCols.X1, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.X1));
                newRootPart.Set(SdeItemsViewCols.Y, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.Y));
                newRootPart.Set(SdeItemsViewCols.Y1, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.Y1));
                // Think, Rotation and FireSegment are copied as raw values even though this class
                // has no properties for them.
                newRootPart.Set(SdeItemsViewCols.Think, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.Think));
                newRootPart.Set(SdeItemsViewCols.Rotation, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.Rotation));
                newRootPart.Set(SdeItemsViewCols.InsertDate, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.InsertDate));
                newRootPart.Set(SdeItemsViewCols.InsertUser, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.InsertUser));
                newRootPart.Set(SdeItemsViewCols.FireSegment, this.GetRootPart(EntityCreateOption.Read).Get(SdeItemsViewCols.FireSegment));
            }
            // The new object is returned either way; its references stay empty until they are set
            // on it.
            return newImpl;
            }
        #endregion
        #pragma warning restore 1591
    }

}
