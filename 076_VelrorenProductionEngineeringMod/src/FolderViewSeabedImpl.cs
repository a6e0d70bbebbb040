/*
 * Persists a folder view as one root data part with columns IsExpanded, Name, X, Y, NetworkViewId
 * and ParentFolderId, and exposes its network view, parent folder, subfolders and items as lazily
 * loaded cached references. Each cache is filled on first read by a Load method that runs a
 * static, lazily built select query keyed by an Id taken from the root part. Each Load also
 * subscribes a deletion handler that clears the cache when the related part is deleted. The
 * reference setters write the foreign-key column and then invalidate the caches on both the old
 * and new targets so that reads on either side reload. Deletion cascades to the folder's items,
 * and versioning copies plain columns and then walks references according to per-property cloning
 * rules.
 */
#pragma warning disable 1718

namespace Velroren.Production.Engineering.Model.StandardDomain
{ 
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using Velroren.Production.Engineering.Model.Infrastructure.Data;
   using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
   using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
   using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
   using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

   /// <summary>
   /// Implementation object behind IImplFolderView; the base class supplies GetRootPart, the typed
   /// Get/Put helpers, the query helpers and the deletion subscription used throughout.
   /// </summary>
   [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
   public class FolderViewSeabedImpl : ModelItemSeabedImpl, IImplFolderView
   {   
      /// <summary>
      /// Built once by GetSubFoldersQuery and reused while s_QueryModel still matches the model
      /// passed in.
      /// </summary>
      private static ISelectQuery s_SubFoldersQuery;
      /// <summary>
      /// Shared by all four query getters: whichever getter last rebuilt its query records the
      /// model here, and each getter reuses its cached query only when the model passed matches
      /// this one.
      /// </summary>
      private static IModel s_QueryModel;
      /// <summary>
      /// Built on the first call to GetPartToAttributePropertyPairsMap and then shared by every
      /// instance.
      /// </summary>
      private static IDictionary<string, IDictionary<string, IList<string>>> s_PartToAttributePropertyPairsMap;
      private static ISelectQuery s_NetworkViewQuery;
      private static ISelectQuery s_ParentFolderQuery;
      private static ISelectQuery s_ItemsQuery;

      /// <summary>
      /// Only exactly 1 maps to true; 2 or -1 give false.
      /// </summary>
      public static bool ConvertToBoolean(int originalValue)
      {
          if (originalValue == 1) return true;
          return false;
      }

      public static int ConvertToInt32(bool originalValue)
      {
          return originalValue ? 1 : 0;
      }

      /// <summary>
      /// Boxing an int always yields typeof(int), so the result comes from Convert.ToBoolean, which
      /// maps any nonzero value to true: 2 gives true here but false from ConvertToBoolean.
      /// </summary>
      public static bool ConvertToBooleanInternal(int originalValue)
      {
          if (((object)originalValue).GetType() == typeof(int))
              return System.Convert.ToBoolean(originalValue);
          return ConvertToBoolean(originalValue);
      }

      /// <summary>
      /// Boxing a bool always yields typeof(bool), so the result comes from Convert.ToInt32, giving
      /// 1 for true and 0 for false.
      /// </summary>
      public static int ConvertToInt32Internal(bool originalValue)
      {
          if (((object)originalValue).GetType() == typeof(bool))
              return System.Convert.ToInt32(originalValue);
          return ConvertToInt32(originalValue);
      }
  

      /// <summary>
      /// Builds the object from alternating initial values; everything is forwarded to the base
      /// constructor.
      /// </summary>
      internal FolderViewSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs)
         : base(cacheApiInstance, accessor, dataSource, initValuePairs)
      {}

      /// <summary>
      /// Wraps an existing root part, for example a row already loaded from the data source.
      /// </summary>
      internal FolderViewSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart)
         : base(cacheApiInstance, accessor, dataSource, rootPart)
      {}

      public override System.Type InterfaceType
      {
         get { return typeof(IImplFolderView); }
      }

      /// <summary>
      /// Stored as an integer column; reads use the Cacheable root part and writes request it with
      /// Create.
      /// </summary>
      public bool IsExpanded
      {
         get
         {
            int value = this.GetInt(
               GetRootPart(EntityCreateOption.Cacheable), "IsExpanded");
            bool result = false;
            // Any nonzero stored value counts as expanded, so a stored 5 reads back as true.
            if (value != 0)
               result = true;
            return result;
         }
         set
         {
            int v = 0;

            // Only 1 or 0 is ever written, so a value written here always reads back unchanged.
            if (value == true)
               v = 1;

            this.PutInt(GetRootPart(EntityCreateOption.Create), "IsExpanded", v, false);
         }
      }

      /// <summary>
      /// Lazily filled by LoadItems and emptied by UncacheItems.
      /// </summary>
      private CollectionCache<IImplItemView> m_Items = new CollectionCache<IImplItemView>();

      [CachedAttribute]
      public IDomainObjectCollection<IImplItemView> Items
      {
         get
         {
            return m_Items.Get(LoadItems);
         }
      }

      /// <summary>
      /// Returns null when there is no root part; otherwise it queries item views whose
      /// FolderViewId equals this folder's Id and marks the result as cached.
      /// </summary>
      private DomainObjectCollection<IImplItemView> LoadItems()
      {
         DomainObjectCollection<IImplItemView> resultCollection = null;
         var part = GetRootPart(EntityCreateOption.Cacheable);
         // Starts as DBNull so that a missing root part leads to a null collection instead of a
         // query.
         object k = DBNull.Value;
         if (part!=null)
         {
           k = part.GetInt("Id");
         }
         if (DBNull.Value == k)
         {
          resultCollection = null;
         }
         else
         {
           var structuredQuery = GetItemsQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
           // True when the root part is not new; this flag is passed on to QueryEntities.
           bool hasPendingChanges = !(part).IsNew;
           // The folder's Id fills parameter 0 of the Items query, which filters on FolderViewId.
           resultCollection = QueryEntities<IImplItemView>((ISimpleTableReference)structuredQuery.TableReference, structuredQuery, hasPendingChanges, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)k, QueryDataTypes.INTEGER, "CoFolderViewId")));
           resultCollection.CacheState = CollectionCacheState.Cached;
         }
         // Registered even when the collection is null, so the deletion handler is hooked on every
         // load.
         this.SubscribeToObjectDeleted(resultCollection, this, m_Items_OnDeleted);
         return resultCollection;
      }

      /// <summary>
      /// Static so the subscription holds no delegate bound to an instance; the target folder is
      /// recovered from the event arguments.
      /// </summary>
      private static void m_Items_OnDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
      {
         ((FolderViewSeabedImpl)e.TargetObject).OnItemsPartDeleted(e.DeletedObject, null);
      }

      /// <summary>
      /// A length of 255 is passed to PutString along with the value.
      /// </summary>
      public string Name
      {
         get
         {
            return this.GetString(
               GetRootPart(EntityCreateOption.Cacheable), "Name");
         }
         set
         {
            this.PutString(GetRootPart(EntityCreateOption.Create), "Name", value, false, 255);
         }
      }

      /// <summary>
      /// Holds the loaded network view; LoadNetworkView fills it and UncacheNetworkView clears it.
      /// </summary>
      private CacheReference<IImplNetworkView> m_NetworkView = new CacheReference<IImplNetworkView>();

      [CachedAttribute]
      public IImplNetworkView NetworkView
      {
        get
         {
            return m_NetworkView.Get(LoadNetworkView);
         }
         set
         {
             // Assigning null always runs the update, even if the reference is already null;
             // assigning the current non-null view does nothing.
             if (value == null || value != this.NetworkView)
              {
                  // Read before the cache is cleared and the column rewritten, because a later
                  // read would reload the new value instead of the previous one.
                  IImplNetworkView old = this.NetworkView;

                  // Subscribes deletion of the new view before the column is changed so its
                  // removal clears this cache.
                  SubscribeToObjectDeleted(value, this, NetworkView_OnDeleted);
                  m_NetworkView.Uncache();

                  // The column gets the new view's Id only when the view is non-null, IsGood and
                  // has a root part; in every other case NetworkViewId is set to null.
                  if ((value != null) && value.IsGood && ((AbstractDOGObject)((NetworkViewSeabedImpl)value)).GetRootPart(EntityCreateOption.Cacheable) != null)
                  {
                     PutColumn(GetRootPart(EntityCreateOption.Create), "NetworkViewId", ((AbstractDOGObject)((NetworkViewSeabedImpl)value)).GetRootPart(EntityCreateOption.Cacheable).GetInt("Id"));
                  }
                  else
                  {
                    PutColumn(GetRootPart(EntityCreateOption.Create), "NetworkViewId", null);
                  }

                  // Both the old and new network views drop their cached folder collections and
                  // raise SubFolders so their listeners reload membership.
                  if (old != null)
                  {
                      ((NetworkViewSeabedImpl)old).UncacheObjectDeletedAndCleanUpCollectionCacheFolders(false);
                      ((AbstractDOGObject)old).RaiseCollectionChanged("SubFolders");
                  }
                  if (value != null)
                  {
                      ((NetworkViewSeabedImpl)value).UncacheObjectDeletedAndCleanUpCollectionCacheFolders(false);
                      ((AbstractDOGObject)value).RaiseCollectionChanged("SubFolders");
                  }
                  // Stores the new value last, after the column and the other side's caches are
                  // consistent.
                  m_NetworkView.Update(value);
              }
         }
      }

      /// <summary>
      /// Reads NetworkViewId from the root part and, unless it is DBNull or there is no root part,
      /// loads the network view whose Id equals it.
      /// </summary>
      private IImplNetworkView LoadNetworkView()
      {
         IImplNetworkView resultObject = null;
         object nuId = DBNull.Value;
         IDictionaryObjectEx part = GetRootPart(EntityCreateOption.Cacheable);
         if (part != null)
         {
            nuId = ((IDictionaryObject)part).Get("NetworkViewId");
         }
         
         if(nuId != DBNull.Value)    
         {
           ISelectQuery structuredQuery = null;
            
           structuredQuery = GetNetworkViewQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            
            // The NetworkViewId value fills parameter 0 of the NetworkView query, which matches on
            // the view's Id.
            if (resultObject == null) resultObject = QueryEntity<IImplNetworkView>((ISimpleTableReference)structuredQuery.TableReference, structuredQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(nuId, QueryDataTypes.INTEGER, "CoFolderViewId")));
         }

         // Subscribes deletion of the loaded view so that its removal clears this cached
         // reference.
         this.SubscribeToObjectDeleted((IDomainObjectImpl)resultObject, this, NetworkView_OnDeleted);
         return resultObject;
      }

      /// <summary>
      /// Forwards the event to the target folder so it can check the part state and clear its
      /// NetworkView cache.
      /// </summary>
      private static void NetworkView_OnDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
      {
         ((FolderViewSeabedImpl)e.TargetObject).OnNetworkViewPartDeleted(e.DeletedObject, null);
      }

      /// <summary>
      /// Holds the loaded parent folder; LoadParentFolder fills it and UncacheParentFolder clears
      /// it.
      /// </summary>
      private CacheReference<IImplFolderView> m_ParentFolder = new CacheReference<IImplFolderView>();

      [CachedAttribute]
      public IImplFolderView ParentFolder
      {
        get
         {
            return m_ParentFolder.Get(LoadParentFolder);
         }
         set
         {
             // Same update order as the NetworkView setter, except that the other side is a
             // folder, so its ParentFolder and SubFolders caches are both refreshed.
             if (value == null || value != ParentFolder)
              {
                  IImplFolderView old = ParentFolder;

                  SubscribeToObjectDeleted(value, this, ParentFolder_OnDeleted);
                  m_ParentFolder.Uncache();

                  // The new parent's Id is written only when the parent is non-null, IsGood and
                  // has a root part; otherwise ParentFolderId becomes null.
                  if ((value != null) && value.IsGood && ((FolderViewSeabedImpl)value).GetRootPart(EntityCreateOption.Cacheable) != null)
                  {
                     PutColumn(GetRootPart(EntityCreateOption.Create), "ParentFolderId", ((FolderViewSeabedImpl)value).GetRootPart(EntityCreateOption.Cacheable).GetInt("Id"));
                  }
                  else
                  {
                    PutColumn(GetRootPart(EntityCreateOption.Create), "ParentFolderId", null);
                  }

                  // The old and new parents first drop their ParentFolder cache and raise
                  // ParentFolder.
                  if (old != null)
                  {
                      ((FolderViewSeabedImpl)old).UncacheParentFolder(false);
                      ((FolderViewSeabedImpl)old).RaiseCollectionChanged("ParentFolder");
                  }
                  if (value != null)
                  {
                      ((FolderViewSeabedImpl)value).UncacheParentFolder(false);
                      ((FolderViewSeabedImpl)value).RaiseCollectionChanged("ParentFolder");
                  }
                  // Then the old and new parents drop their SubFolders collection and raise
                  // SubFolders, so the moved folder leaves one list and joins the other on the
                  // next read.
                  if (old != null)
                  {
                      ((FolderViewSeabedImpl)old).UncacheSubFolders(false);
                      ((FolderViewSeabedImpl)old).RaiseCollectionChanged("SubFolders");
                  }
                  if (value != null)
                  {
                      ((FolderViewSeabedImpl)value).UncacheSubFolders(false);
                      ((FolderViewSeabedImpl)value).RaiseCollectionChanged("SubFolders");
                  }
                  m_ParentFolder.Update(value);
              }
         }
      }

      /// <summary>
      /// Mirrors LoadNetworkView, keyed by ParentFolderId and querying the CoFolderView entity.
      /// </summary>
      private IImplFolderView LoadParentFolder()
      {
         IImplFolderView resultObject = null;
         object nuId = DBNull.Value;
         IDictionaryObjectEx part = GetRootPart(EntityCreateOption.Cacheable);
         if (part != null)
         {
            nuId = ((IDictionaryObject)part).Get("ParentFolderId");
         }
         
         if(nuId != DBNull.Value)    
         {
           ISelectQuery structuredQuery = null;
            
           structuredQuery = GetParentFolderQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
            
            if (resultObject == null) resultObject = QueryEntity<IImplFolderView>((ISimpleTableReference)structuredQuery.TableReference, structuredQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(nuId, QueryDataTypes.INTEGER, "CoFolderViewId")));
         }

         this.SubscribeToObjectDeleted((IDomainObjectImpl)resultObject, this, ParentFolder_OnDeleted);
         return resultObject;
      }

      /// <summary>
      /// Forwards the event to the target folder so it can clear its ParentFolder cache when the
      /// part is deleted.
      /// </summary>
      private static void ParentFolder_OnDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
      {
         ((FolderViewSeabedImpl)e.TargetObject).OnParentFolderPartDeleted(e.DeletedObject, null);
      }

      /// <summary>
      /// A new StringDataModelType naming the "CoFolderView" entity is created on each read.
      /// </summary>
      public override IDataModelType RootModelType
      {
        get { return new StringDataModelType("CoFolderView"); }
      }

      /// <summary>
      /// Lazily filled by LoadSubFolders and emptied by UncacheSubFolders.
      /// </summary>
      private CollectionCache<IImplFolderView> m_SubFolders = new CollectionCache<IImplFolderView>();

      [CachedAttribute]
      public IDomainObjectCollection<IImplFolderView> SubFolders
      {
         get
         {
            return m_SubFolders.Get(LoadSubFolders);
         }
      }

      /// <summary>
      /// Same shape as LoadItems, but selects folder views whose ParentFolderId equals this
      /// folder's Id.
      /// </summary>
      private DomainObjectCollection<IImplFolderView> LoadSubFolders()
      {
         DomainObjectCollection<IImplFolderView> resultCollection = null;
         var part = GetRootPart(EntityCreateOption.Cacheable);
         object k = DBNull.Value;
         if (part!=null)
         {
           k = part.GetInt("Id");
         }
         if (DBNull.Value == k)
         {
          resultCollection = null;
         }
         else
         {
           var structuredQuery = GetSubFoldersQuery(OdtDataSource.StarfishMetaModel, StarfishQueryFactory);
           bool hasPendingChanges = !(part).IsNew;
           resultCollection = QueryEntities<IImplFolderView>((ISimpleTableReference)structuredQuery.TableReference, structuredQuery, hasPendingChanges, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue((int)k, QueryDataTypes.INTEGER, "CoFolderViewId")));
           resultCollection.CacheState = CollectionCacheState.Cached;
         }
         this.SubscribeToObjectDeleted(resultCollection, this, m_SubFolders_OnDeleted);
         return resultCollection;
      }

      /// <summary>
      /// Forwards the event to the target folder so it can clear its SubFolders cache when the part
      /// is deleted.
      /// </summary>
      private static void m_SubFolders_OnDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
      {
         ((FolderViewSeabedImpl)e.TargetObject).OnSubFoldersPartDeleted(e.DeletedObject, null);
      }

      public double X
      {
         get
         {
            return this.GetDouble(
               GetRootPart(EntityCreateOption.Cacheable), "X");
         }
         set
         {
            this.PutDouble(GetRootPart(EntityCreateOption.Create), "X", value, false);
         }
      }

      public double Y
      {
         get
         {
            return this.GetDouble(
               GetRootPart(EntityCreateOption.Cacheable), "Y");
         }
         set
         {
            this.PutDouble(GetRootPart(EntityCreateOption.Create), "Y", value, false);
         }
      }

    /// <summary>
    /// Fills objectsToDelete with everything that must go with this folder; returns false as soon
    /// as any participant refuses.
    /// </summary>
    internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
    {
      // The accessor hook can veto removal before any item is checked.
      if(!((FolderViewSeabedImplAccessor)GetImplAccessor<IImplFolderView>(DataSource)).SeabedOnImplRemoving(this)) return false;
      var currentTx = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
      // Every item must approve first; each item's CanDelete can add its own dependents to the
      // same collection.
      if(m_Items.TrueForAll(LoadItems, delegate(IImplItemView impl){ return ((ItemViewSeabedImpl)impl).CanDelete(objectsToDelete);}))
      {
        // Only after all items approve is each one locked in the current transaction and queued,
        // so a refusal leaves nothing locked by this step.
        m_Items.ForEach(LoadItems, delegate(IImplItemView obj){currentTx.Lock(this.Accessor.Host.Admin.ToFacade(obj));objectsToDelete.Add((AbstractDOGObject)obj);});
      }
      else
        return false;
      // Only Items are cascaded in this override; the base class decides on the folder itself.
      return base.CanDelete(objectsToDelete);
    }

    /// <summary>
    /// Builds a fresh collection and deletes nothing when any CanDelete check refuses.
    /// </summary>
    internal override bool Delete()
    {
      var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
      if (!CanDelete(objectsToDelete))
        return false;
      return base.Delete(objectsToDelete);
    }

    /// <summary>
    /// Defers to the object Equals override, so typed and untyped comparisons agree.
    /// </summary>
    bool IEquatable<IImplFolderView>.Equals(IImplFolderView other)
    {
      return Equals((object)other);
    }

    /// <summary>
    /// Maps each root column name to the property names it feeds, for example "OwnerId" to "Owner"
    /// and "Description" to "Comment".
    /// </summary>
    protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
    {
      // Built once, on first use.
      if (s_PartToAttributePropertyPairsMap == null)
      {
        s_PartToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
        var rootPairs = new Dictionary<string, IList<string>>(11);
        rootPairs.Add("IsExpanded", new string[] { "IsExpanded" });
        rootPairs.Add("Name", new string[] { "Name" });
        rootPairs.Add("X", new string[] { "X" });
        rootPairs.Add("Y", new string[] { "Y" });
        rootPairs.Add("Id", new string[] { "Id" });
        rootPairs.Add("CreatedBy", new string[] { "Creator" });
        rootPairs.Add("Description", new string[] { "Comment" });
        rootPairs.Add("ModelItemTypeId", new string[] { "ModelItemType" });
        rootPairs.Add("OwnerId", new string[] { "Owner" });
        rootPairs.Add("NetworkViewId", new string[] { "NetworkView" });
        rootPairs.Add("ParentFolderId", new string[] { "ParentFolder" });
        // A single entry keyed by string.Empty holds all eleven column-to-property pairs.
        s_PartToAttributePropertyPairsMap.Add(string.Empty, rootPairs);
      }
      return s_PartToAttributePropertyPairsMap;
    }

    /// <summary>
    /// Returns false for every part name.
    /// </summary>
    protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
    {
      return false;
    }

    /// <summary>
    /// Selects ModelId and Id from CoNetworkView where Id equals integer parameter 0.
    /// </summary>
    private static ISelectQuery GetNetworkViewQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
      // A cached query is reused only when the model passed matches the shared s_QueryModel.
      if (s_NetworkViewQuery != null && model == s_QueryModel)
        return s_NetworkViewQuery;
      IEntityDefinition entity = model.GetEntity("CoNetworkView");
      ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "NetworkView");
      IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ModelId"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table) });
      s_NetworkViewQuery = queryFactory.CreateSelectQuery(attributes, table,
        queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "CoFolderViewId", 0)),
        (IOrderSpecification[])null);
      // Recording the model here also affects the reuse checks of the other three getters.
      s_QueryModel = model;
      return s_NetworkViewQuery;
    }

    /// <summary>
    /// Selects NetworkViewId, ParentFolderId and Id from CoFolderView where Id equals parameter 0.
    /// </summary>
    private static ISelectQuery GetParentFolderQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (s_ParentFolderQuery != null && model == s_QueryModel)
        return s_ParentFolderQuery;
      IEntityDefinition entity = model.GetEntity("CoFolderView");
      ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "FolderView");
      IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
        queryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkViewId"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ParentFolderId"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table) });
      s_ParentFolderQuery = queryFactory.CreateSelectQuery(attributes, table,
        queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "CoFolderViewId", 0)),
        (IOrderSpecification[])null);
      s_QueryModel = model;
      return s_ParentFolderQuery;
    }

    /// <summary>
    /// Same columns as the ParentFolder query, but filters on ParentFolderId, so a folder's Id
    /// returns its direct children.
    /// </summary>
    private static ISelectQuery GetSubFoldersQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (s_SubFoldersQuery != null && model == s_QueryModel)
        return s_SubFoldersQuery;
      IEntityDefinition entity = model.GetEntity("CoFolderView");
      ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "FolderView");
      IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
        queryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkViewId"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ParentFolderId"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table) });
      s_SubFoldersQuery = queryFactory.CreateSelectQuery(attributes, table,
        queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("ParentFolderId"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "CoFolderViewId", 0)),
        (IOrderSpecification[])null);
      s_QueryModel = model;
      return s_SubFoldersQuery;
    }

    /// <summary>
    /// Selects ModelItemId, FolderViewId, NetworkViewId and Id from CoItemView where FolderViewId
    /// equals parameter 0.
    /// </summary>
    private static ISelectQuery GetItemsQuery(IModel model, IStructuredQueryFactory queryFactory)
    {
      if (s_ItemsQuery != null && model == s_QueryModel)
        return s_ItemsQuery;
      IEntityDefinition entity = model.GetEntity("CoItemView");
      ISimpleTableReference table = queryFactory.CreateSimpleTableReference(entity, "ItemView");
      IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false, new IOperand[] {
        queryFactory.CreateAttributeOperand(entity.GetAttribute("ModelItemId"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("FolderViewId"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("NetworkViewId"), table),
        queryFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table) });
      s_ItemsQuery = queryFactory.CreateSelectQuery(attributes, table,
        queryFactory.CreateBinaryPredicate(queryFactory.CreateAttributeOperand(entity.GetAttribute("FolderViewId"), table), PredicateOperator.EQUAL_TO, queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "CoFolderViewId", 0)),
        (IOrderSpecification[])null);
      s_QueryModel = model;
      return s_ItemsQuery;
    }

    /// <summary>
    /// The cache is cleared only if the sender part carries the Deleted flag; other states leave it
    /// untouched.
    /// </summary>
    private void OnItemsPartDeleted(object sender, EventArgs e)
    {
      var part = (IDictionaryObjectEx)sender;
      // A bitwise test, so the check passes when Deleted is set together with other state flags.
      if ((part.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
        UncacheItems(true);
    }

    private void OnNetworkViewPartDeleted(object sender, EventArgs e)
    {
      var part = (IDictionaryObjectEx)sender;
      if ((part.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
        UncacheNetworkView(true);
    }

    private void OnParentFolderPartDeleted(object sender, EventArgs e)
    {
      var part = (IDictionaryObjectEx)sender;
      if ((part.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
        UncacheParentFolder(true);
    }

    private void OnSubFoldersPartDeleted(object sender, EventArgs e)
    {
      var part = (IDictionaryObjectEx)sender;
      if ((part.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
        UncacheSubFolders(true);
    }

    /// <summary>
    /// Clears the cached collection so the next Items read runs LoadItems again.
    /// </summary>
    internal void UncacheItems(bool fromDelete)
    {
      m_Items.Uncache();
    }

    internal void UncacheNetworkView(bool fromDelete)
    {
      m_NetworkView.Uncache();
    }

    internal void UncacheParentFolder(bool fromDelete)
    {
      m_ParentFolder.Uncache();
    }

    internal void UncacheSubFolders(bool fromDelete)
    {
      m_SubFolders.Uncache();
    }

    /// <summary>
    /// The base uncache runs first, then all four cached references are cleared so every later read
    /// reloads from the data source.
    /// </summary>
    protected override void OnUncache()
    {
      base.OnUncache();
      UncacheNetworkView(false);
      UncacheParentFolder(false);
      UncacheSubFolders(false);
      UncacheItems(false);
    }

     /// <summary>
     /// Applies the cloning rules for each reference to the copy in implVersion; casting a non-null
     /// value of another type throws InvalidCastException.
     /// </summary>
     public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
     {
         var implVersionFolderView = (FolderViewSeabedImpl)implVersion;
         // A null target version yields null and no references are visited.
         if (implVersionFolderView == null)
             return null;

         ChasingTechnique cloningrule;
         if (NetworkView != null)
         {
            // The rule is read from the target version, per property name and cloning context.
            cloningrule = implVersion.GetCloningRule("NetworkView", cloningContext);
            if (cloningrule == ChasingTechnique.Navigate)
            {
               var obj = (NetworkViewSeabedImpl)NetworkView;
               // Navigate visits the related object and assigns the visitor's result, which runs
               // the copy's NetworkView setter with its column and cache updates.
               implVersionFolderView.NetworkView = (IImplNetworkView)visitor.Execute(obj, destinationDataSource);
             }
            if (cloningrule == ChasingTechnique.Resolve)
            {
               var obj = (NetworkViewSeabedImpl)NetworkView;
               // Resolve defers the assignment: the callback sets the copy's reference once the
               // visitor supplies the object.
               visitor.Resolve(obj, destinationDataSource, x => implVersionFolderView.NetworkView = (NetworkViewSeabedImpl)x);
            }
            if (cloningrule == ChasingTechnique.Exclude)
            {
              // Exclude clears the reference on the copy; any other rule leaves it as it was.
              implVersionFolderView.NetworkView = null;
            }
         }
         if (ParentFolder != null)
         {
            cloningrule = implVersion.GetCloningRule("ParentFolder", cloningContext);
            if (cloningrule == ChasingTechnique.Navigate)
            {
               var obj = (FolderViewSeabedImpl)ParentFolder;
               implVersionFolderView.ParentFolder = (IImplFolderView)visitor.Execute(obj, destinationDataSource);
             }
            if (cloningrule == ChasingTechnique.Resolve)
            {
               var obj = (FolderViewSeabedImpl)ParentFolder;
               visitor.Resolve(obj, destinationDataSource, x => implVersionFolderView.ParentFolder = (FolderViewSeabedImpl)x);
            }
            if (cloningrule == ChasingTechnique.Exclude)
            {
              implVersionFolderView.ParentFolder = null;
            }
         }
         // For collections only Navigate has an effect, and the visitor results are not used here.
         if (SubFolders != null)
         {
            cloningrule = implVersion.GetCloningRule("SubFolders", cloningContext);
            if (cloningrule == ChasingTechnique.Navigate)
            {
               // Children are visited in ascending Id order, so repeated runs visit them in the
               // same sequence.
               foreach (var obj in (from x in SubFolders orderby ((IImplModelItem)x).Id select x))
               {
                  var tmpObj = (FolderViewSeabedImpl)obj;
                  var result = visitor.Execute(tmpObj, destinationDataSource);
               }
            }
         }
         if (Items != null)
         {
            cloningrule = implVersion.GetCloningRule("Items", cloningContext);
            if (cloningrule == ChasingTechnique.Navigate)
            {
               foreach (var obj in (from x in Items orderby x.Id select x))
               {
                  var tmpObj = (ItemViewSeabedImpl)obj;
                  var result = visitor.Execute(tmpObj, destinationDataSource);
               }
            }
         }
         return (IVersionableImpl)implVersionFolderView;
     }

      /// <summary>
      /// Creates a new folder view in the destination data source and copies this folder's plain
      /// columns onto it.
      /// </summary>
      public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
      {
          FolderViewSeabedImpl newImplObject = null;

          // Creates a facade through the folder accessor with no initial values, then converts it
          // back to the implementation type.
          IDomainObject obj = ((FolderViewAccessor)this.Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
          newImplObject = (FolderViewSeabedImpl)this.Accessor.Host.Admin.ToImpl<IImplFolderView>(obj);
          // Without a root part of its own, the new object is returned without copied values.
          if (GetRootPart(EntityCreateOption.Cacheable) != null)
          {
              IDictionaryObjectEx newRootPart = newImplObject.GetRootPart(EntityCreateOption.Create);
              // Reference columns such as NetworkViewId and ParentFolderId are not among the
              // copied values.
              newRootPart.Set("VersionInfo", versionInfo);
              newRootPart.Set("IsExpanded", GetRootPart(EntityCreateOption.Cacheable).Get("IsExpanded"));
              newRootPart.Set("Name", GetRootPart(EntityCreateOption.Cacheable).Get("Name"));
              newRootPart.Set("X", GetRootPart(EntityCreateOption.Cacheable).Get("X"));
              newRootPart.Set("Y", GetRootPart(EntityCreateOption.Cacheable).Get("Y"));
              newRootPart.Set("FolderType", GetRootPart(EntityCreateOption.Cacheable).Get("FolderType"));
              newRootPart.Set("FolderSubType", GetRootPart(EntityCreateOption.Cacheable).Get("FolderSubType"));
              newRootPart.Set("Description", GetRootPart(EntityCreateOption.Cacheable).Get("Description"));
              newRootPart.Set("CreatedBy", GetRootPart(EntityCreateOption.Cacheable).Get("CreatedBy"));
              newRootPart.Set("LastModifiedBy", GetRootPart(EntityCreateOption.Cacheable).Get("LastModifiedBy"));
          }
          return newImplObject;
      }
   

   /// <summary>
   /// Passes the collection to UpdateCollectionCache with the same deletion handler that LoadItems
   /// registers.
   /// </summary>
   public virtual void UpdateItemsCache(IEnumerable<IImplItemView> collection)
   {
       UpdateCollectionCache(m_Items,  collection, m_Items_OnDeleted);
   }

    /// <summary>
    /// Passes the collection to UpdateCollectionCache with the same deletion handler that
    /// LoadSubFolders registers.
    /// </summary>
    public virtual void UpdateSubFoldersCache(IEnumerable<IImplFolderView> collection)
    {
        UpdateCollectionCache(m_SubFolders, collection, m_SubFolders_OnDeleted);
    }

  }
}
