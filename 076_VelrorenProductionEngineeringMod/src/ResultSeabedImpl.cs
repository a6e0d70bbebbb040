/*
 * Implements a Result domain object whose scalar properties read and write named columns of one
 * dictionary-backed root part, and whose three relations (involved entities, result items and task
 * execution) are loaded lazily through static, model-keyed select queries and then held in caches.
 * Each loaded relation subscribes to object-deleted notifications. A removal dispatched back to
 * this instance drops the matching cache, so the next read queries again, and OnUncache drops all
 * three caches together. Deletion first checks and collects result items and involved entities,
 * locking each one in the current transaction, before the base delete runs. Versioning copies
 * root-part columns into a new facade and passes related objects to a visitor according to
 * per-relation cloning rules.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
    using System.Diagnostics.CodeAnalysis;

    using System.IO;
	using System.Linq;
	using System.Security.AccessControl;

	using Velroren.Production.Engineering.Model.Infrastructure.Data;
	using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
	using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
	using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
	using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

    [ExcludeFromCodeCoverage]
    public partial class ResultSeabedImpl : SeabedDOGObject, IImplResult, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplResult>
    {

        #region Private Members
        /// <summary>
        /// Holds the InvolvedEntities collection once LoadInvolvedEntities has filled it;
        /// InvolvedEntities_NoCacheLoad empties it and UpdateInvolvedEntitiesCache replaces its
        /// contents.
        /// </summary>
        private CollectionCache<IImplInvolvedEntity> _involvedEntities_cache = new CollectionCache<IImplInvolvedEntity>();
        /// <summary>
        /// Holds the merged ResultItems collection built by LoadResultItems;
        /// ResultItems_NoCacheLoad empties it and UpdateResultItemsCache replaces its contents.
        /// </summary>
        private CollectionCache<IImplDataItem> _resultItems_cache = new CollectionCache<IImplDataItem>();
        /// <summary>
        /// Holds the single TaskExecution reference: the getter's lambda fills it, and the setter
        /// clears it and then stores the assigned value directly.
        /// </summary>
        private CacheReference<IImplTaskExecution> _taskExecution_cache = new CacheReference<IImplTaskExecution>();
        /// <summary>
        /// Memo of the Id column, null until Id is first read or set; no member of this class sets
        /// it back to null, so OnUncache leaves it as it is.
        /// </summary>
        private int? _Id;
        /// <summary>
        /// Static, so one map is shared by every instance; GetPartToAttributePropertyPairsMap
        /// builds it on its first call.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _partToAttributePropertyPairsMap;
        #endregion // Private Members

		#region Construction

		/// <summary>
		/// Passes everything to the base; this overload starts from initial value pairs.
		/// </summary>
		internal ResultSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, Object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs) {}
		/// <summary>
		/// Passes everything to the base; this overload wraps an existing root part.
		/// </summary>
		internal ResultSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart) {}

		#endregion

        #region IResult Members

		/// <summary>
		/// Getter
		/// </summary>
        public Stream BulkData
        {
            // Read-only: BulkData has no setter here, so the stream can only be read through this
            // property.
            get
            {
                // Every scalar getter in this class reads its column from the root part fetched
                // with AllowNew, and every setter writes with AutoCreate.
                return GetStream(GetRootPart(EntityCreateOption.AllowNew), "BulkData" );
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
        public String Comments
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.AllowNew), "Comments" );
            }
            set
            {
                // The last argument is 255 for the descriptive text columns and 64 for InsertUser
                // and UpdateUser.
                PutString(GetRootPart(EntityCreateOption.AutoCreate), "Comments", value, false, 255);
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
        public String ContentType
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.AllowNew), "ContentType" );
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AutoCreate), "ContentType", value, false, 255);
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
        public String Description
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.AllowNew), "Description" );
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AutoCreate), "Description", value, false, 255);
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
        public DateTime EndTime
        {
            get
            {
                return GetDate(GetRootPart(EntityCreateOption.AllowNew), "EndTime" );
            }
            set
            {
				// Dates go through PutDate with the same false flag as the other non-key columns.
				PutDate(GetRootPart(EntityCreateOption.AutoCreate), "EndTime", value, false);
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
        public Boolean HasSpotReport
        {
            get
            {
                // The flag is stored as an integer column, not a boolean.
                Int32 fullResultValue_integerRepresentation = GetInt(GetRootPart(EntityCreateOption.AllowNew), "HasSpotReport");
                Boolean fullResultValue_value = false; 

                // Any nonzero value reads as true, so a stored 2 or -1 gives true, which differs
                // from ConvertToBoolean, where only 1 counts.
                if (fullResultValue_integerRepresentation != 0)
                {
                    fullResultValue_value = true; 
                }

                return fullResultValue_value;
            }
            set
            {
                Int32 fullResultValue_integerRepresentation = 0;
                // The setter only ever writes 0 or 1, whatever nonzero value was stored before.
                if (value) { fullResultValue_integerRepresentation = 1;  }

                PutInt(GetRootPart(EntityCreateOption.AutoCreate), "HasSpotReport", fullResultValue_integerRepresentation, false);
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
		[CachedAttribute]
		[UnitMeasurement("No_Unit")]
        public Int32 Id
        {
            get
            {
                // The first read pulls the column and memoizes it; later reads return the memo
                // without touching the root part again.
                if (_Id == null)
                {
                    _Id = GetInt(GetRootPart(EntityCreateOption.AllowNew), "Id" );
                }
                return _Id.Value;
            }
            set
            {
				// Unlike every other setter, Id passes true as the fourth argument.
				PutInt(GetRootPart(EntityCreateOption.AutoCreate), "Id", value, true);
                // The memo is refreshed after the write so the getter returns the assigned value,
                // e.g. setting 42 makes the next read 42 with no column lookup.
                _Id = value;
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
        [UnitMeasurement("NA")]
        public DateTime InsertDate
        {
            get
            {
                return GetDate(GetRootPart(EntityCreateOption.AllowNew), "InsertDate" );
            }
            set
            {
				PutDate(GetRootPart(EntityCreateOption.AutoCreate), "InsertDate", value, false);
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
        [UnitMeasurement("NA")]
        public String InsertUser
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.AllowNew), "InsertUser" );
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AutoCreate), "InsertUser", value, false, 64);
            }
        }

        /// <summary>
        /// Tells the framework which implementation interface this object stands for.
        /// </summary>
        public override Type InterfaceType
        {
            get
            {
                return typeof(IImplResult);
            }
        }

        #region Cached Attributes

		/// <summary>
		/// Getter
		/// </summary>
        [CachedAttribute]
        public IDomainObjectCollection<IImplInvolvedEntity> InvolvedEntities
        {
            get
            {
                // LoadInvolvedEntities is passed as the loader the cache uses to fill itself.
                return _involvedEntities_cache.Get(LoadInvolvedEntities);
            }
        }

        /// <summary>
        /// Takes the Id of the root part and runs the involved-entities query with it as the only
        /// integer parameter. The result stays null when there is no root part.
        /// </summary>
        private DomainObjectCollection<IImplInvolvedEntity> LoadInvolvedEntities()
        {
	IDictionaryObjectEx resultKey;
	resultKey = GetRootPart(EntityCreateOption.AllowNew);
	Object fullKeyValue=DBNull.Value;
	// The key stays DBNull only when there is no root part; otherwise it holds the root part's Id.
	if (resultKey != null) {fullKeyValue = resultKey.GetInt("Id");}
	DomainObjectCollection<IImplInvolvedEntity> _involvedEntities;
	if (DBNull.Value == fullKeyValue) 
	{_involvedEntities = null;}
	else 
	{
		// The query object is built once per model and reused; see
		// ResultByIdInvolvedEntitiesQuery.
		ISelectQuery query = ResultByIdInvolvedEntitiesQuery(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); 
		// Inserted but unsaved children are included only when this Result's own root part is not
		// new.
		bool includeInsertedChilds=!resultKey.IsNew;
		// The Id is cast to Int32 and bound as parameter "Result.Id", the name the query's
		// parameter operand declares.
		_involvedEntities = QueryEntities<IImplInvolvedEntity>((ISimpleTableReference)query.TableReference, query, includeInsertedChilds,  new IValueOperand[] {
			AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
				AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
				(Int32) fullKeyValue, QueryDataTypes.INTEGER , "Result.Id"))});
		// Marked FullyCached so the collection is treated as the complete set for this Result.
		_involvedEntities.CacheState = CollectionCacheState.FullyCached;
	}
	// Subscribes even when the collection is null, with DispatchInvolvedEntityDeleted as the
	// callback that routes removals back to this instance.
	SubscribeToObjectDeleted(_involvedEntities, this, new ObjectDeletedDispatchedHandler(DispatchInvolvedEntityDeleted));
	return _involvedEntities;
        }

        #region CachedAttribute - Members handling

        /// <summary>
        /// Static, so the handler holds no instance; e.TargetObject is cast back to this type, and
        /// the deleted object is passed on as the sender for the state check.
        /// </summary>
        private static void DispatchInvolvedEntityDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ResultSeabedImpl)e.TargetObject).OnDeleteResult_impl_570110a4_5201_46ee_9d9f_7bcfc348d9eb(e.DeletedObject, null);
        }

        /// <summary>
        /// Handle the ObjectDeleted event for the evolved entity, in case it has been deleted.
        /// </summary>
        /// <param name="sender">The object that notified the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDeleteResult_impl_570110a4_5201_46ee_9d9f_7bcfc348d9eb(object sender, EventArgs e)
        {
            // The cast throws if the deleted object is not an IDictionaryObjectEx.
            IDictionaryObjectEx dictionaryObject = (IDictionaryObjectEx)sender;
            // Only a state with the REMOVED bit set drops the cache; any other state change is
            // ignored.
            if ((dictionaryObject.State & DictionaryObjectState.REMOVED) == DictionaryObjectState.REMOVED)
            {
                // Reload the cache
                InvolvedEntities_NoCacheLoad(true);
            }
        }

        /// <summary>
        /// Empties the cache so the next InvolvedEntities read calls LoadInvolvedEntities again;
        /// the flag does not change what happens.
        /// </summary>
        internal void InvolvedEntities_NoCacheLoad(bool isDeleting)
        {
            _involvedEntities_cache.Uncache();
        }
        
        /// <summary>
        /// Replaces the cached collection with the given one and attaches the same deletion
        /// dispatcher that a load would attach.
        /// </summary>
        public virtual void UpdateInvolvedEntitiesCache(IEnumerable<IImplInvolvedEntity> collection)
        {
            UpdateCollectionCache<IImplInvolvedEntity>(_involvedEntities_cache, collection, new ObjectDeletedDispatchedHandler(DispatchInvolvedEntityDeleted));
        }

        #endregion

        #endregion

		/// <summary>
		/// Getter and Setter
		/// </summary>
        public String Name
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.AllowNew), "Name" );
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AutoCreate), "Name", value, false, 255);
            }
        }

        #region Cached Attributes

		/// <summary>
		/// Getter
		/// </summary>
        [CachedAttribute]
        public IDomainObjectCollection<IImplDataItem> ResultItems
        {
            get
            {
                // LoadResultItems is passed as the loader the cache uses to fill itself.
                return _resultItems_cache.Get(LoadResultItems);
            }
        }

        /// <summary>
        /// Builds one collection from three queries over DataItem, each filtered by ResultId equal
        /// to this Result's Id. Rows are appended in the order of queries Def0, Def1 and Def2, so
        /// one item can appear more than once if several queries return it.
        /// </summary>
        private DomainObjectCollection<IImplDataItem> LoadResultItems()
        {
	// A fresh, empty target collection that the three partial results are appended to.
	DomainObjectCollection<IImplDataItem> dataitemresultAttributeProcessed = DomainObjectCollectionFactory<IImplDataItem>.NewCollection();

	IDictionaryObjectEx resultKey_dataitemresultAttributeProcessed_resultDataItem;
	resultKey_dataitemresultAttributeProcessed_resultDataItem = GetRootPart(EntityCreateOption.AllowNew);
	Object fullKeyValue_dataitemresultAttributeProcessed_resultDataItem=DBNull.Value;
	if (resultKey_dataitemresultAttributeProcessed_resultDataItem != null) {fullKeyValue_dataitemresultAttributeProcessed_resultDataItem = resultKey_dataitemresultAttributeProcessed_resultDataItem.GetInt("Id");}
	DomainObjectCollection<IImplDataItem> resultDataItem;
	if (DBNull.Value == fullKeyValue_dataitemresultAttributeProcessed_resultDataItem) 
	{resultDataItem = null;}
	else 
	{
		// First source: DataItem rows selected with the three attributes of
		// TaskExecutionDataItemDef0.
		ISelectQuery query = TaskExecutionDataItemDef0(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); 
		// As in LoadInvolvedEntities, unsaved inserted children are included only when this root
		// part is not new.
		bool includeInsertedChilds=!resultKey_dataitemresultAttributeProcessed_resultDataItem.IsNew;
		resultDataItem = QueryEntities<IImplDataItem>((ISimpleTableReference)query.TableReference, query, includeInsertedChilds,  new IValueOperand[] {
			AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
				AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
				(Int32) fullKeyValue_dataitemresultAttributeProcessed_resultDataItem, QueryDataTypes.INTEGER , "Result.Id"))});
		resultDataItem.CacheState = CollectionCacheState.FullyCached;
	}
	dataitemresultAttributeProcessed.AddRange((IEnumerable<IImplDataItem>) resultDataItem);

	IDictionaryObjectEx resultKey_dataitemresultAttributeProcessed_rootNodeDataItem;
	resultKey_dataitemresultAttributeProcessed_rootNodeDataItem = GetRootPart(EntityCreateOption.AllowNew);
	Object fullKeyValue_dataitemresultAttributeProcessed_rootNodeDataItem=DBNull.Value;
	if (resultKey_dataitemresultAttributeProcessed_rootNodeDataItem != null) {fullKeyValue_dataitemresultAttributeProcessed_rootNodeDataItem = resultKey_dataitemresultAttributeProcessed_rootNodeDataItem.GetInt("Id");}
	DomainObjectCollection<IImplDataItem> rootNodeDataItem;
	if (DBNull.Value == fullKeyValue_dataitemresultAttributeProcessed_rootNodeDataItem) 
	{rootNodeDataItem = null;}
	else 
	{
		// Second source: TaskExecutionDataItemDef1, bound to the same Id.
		ISelectQuery query = TaskExecutionDataItemDef1(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); 
		bool includeInsertedChilds=!resultKey_dataitemresultAttributeProcessed_rootNodeDataItem.IsNew;
		rootNodeDataItem = QueryEntities<IImplDataItem>((ISimpleTableReference)query.TableReference, query, includeInsertedChilds,  new IValueOperand[] {
			AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
				AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
				(Int32) fullKeyValue_dataitemresultAttributeProcessed_rootNodeDataItem, QueryDataTypes.INTEGER , "Result.Id"))});
		rootNodeDataItem.CacheState = CollectionCacheState.FullyCached;
	}
	dataitemresultAttributeProcessed.AddRange((IEnumerable<IImplDataItem>) rootNodeDataItem);

	IDictionaryObjectEx resultKey_dataitemresultAttributeProcessed_dataItem;
	resultKey_dataitemresultAttributeProcessed_dataItem = GetRootPart(EntityCreateOption.AllowNew);
	Object fullKeyValue_dataitemresultAttributeProcessed_dataItem=DBNull.Value;
	if (resultKey_dataitemresultAttributeProcessed_dataItem != null) {fullKeyValue_dataitemresultAttributeProcessed_dataItem = resultKey_dataitemresultAttributeProcessed_dataItem.GetInt("Id");}
	DomainObjectCollection<IImplDataItem> dataItem;
	if (DBNull.Value == fullKeyValue_dataitemresultAttributeProcessed_dataItem) 
	{dataItem = null;}
	else 
	{
		// Third source: TaskExecutionDataItemDef2, bound to the same Id.
		ISelectQuery query = TaskExecutionDataItemDef2(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory); 
		bool includeInsertedChilds=!resultKey_dataitemresultAttributeProcessed_dataItem.IsNew;
		dataItem = QueryEntities<IImplDataItem>((ISimpleTableReference)query.TableReference, query, includeInsertedChilds,  new IValueOperand[] {
			AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
				AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
				(Int32) fullKeyValue_dataitemresultAttributeProcessed_dataItem, QueryDataTypes.INTEGER , "Result.Id"))});
		dataItem.CacheState = CollectionCacheState.FullyCached;
	}
	dataitemresultAttributeProcessed.AddRange((IEnumerable<IImplDataItem>) dataItem);

	// The merged collection is marked FullyCached as well as each partial one.
	if(dataitemresultAttributeProcessed != null) 
	{dataitemresultAttributeProcessed.CacheState = CollectionCacheState.FullyCached;}
	// Removal notifications for any merged item are routed through DispatchResultItemDeleted.
	SubscribeToObjectDeleted(dataitemresultAttributeProcessed, this, new ObjectDeletedDispatchedHandler(DispatchResultItemDeleted));
	return dataitemresultAttributeProcessed;
        }

        #region CachedAttribute - Members handling

        /// <summary>
        /// Static dispatcher that recovers this instance from e.TargetObject and forwards the
        /// deleted object as the sender.
        /// </summary>
        private static void DispatchResultItemDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ResultSeabedImpl)e.TargetObject).OnDeleteResult_impl_e68a0f6f_b6dc_4775_b7c3_1b21b3017503(e.DeletedObject, null);
        }

        /// <summary>
        /// Handle the ObjectDeleted event for the evolved entity, in case it has been deleted.
        /// </summary>
        /// <param name="sender">The object that notified the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDeleteResult_impl_e68a0f6f_b6dc_4775_b7c3_1b21b3017503(object sender, EventArgs e)
        {
            IDictionaryObjectEx dictionaryObject = (IDictionaryObjectEx)sender;
            // Only a REMOVED state drops the merged cache; the whole collection reloads, not just
            // the deleted item.
            if ((dictionaryObject.State & DictionaryObjectState.REMOVED) == DictionaryObjectState.REMOVED)
            {
                // Reload the cache
                ResultItems_NoCacheLoad(true);
            }
        }

        /// <summary>
        /// Empties the cache so the next ResultItems read runs all three queries again.
        /// </summary>
        internal void ResultItems_NoCacheLoad(bool isDeleting)
        {
            _resultItems_cache.Uncache();
        }
        
        /// <summary>
        /// Replaces the cached items and attaches the result-item deletion dispatcher.
        /// </summary>
        public virtual void UpdateResultItemsCache(IEnumerable<IImplDataItem> collection)
        {
            UpdateCollectionCache<IImplDataItem>(_resultItems_cache, collection, new ObjectDeletedDispatchedHandler(DispatchResultItemDeleted));
        }

        #endregion

        #endregion

		/// <summary>
		/// Getter and Setter
		/// </summary>
        public String ResultType
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.AllowNew), "ResultType" );
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AutoCreate), "ResultType", value, false, 255);
            }
        }

        public override IDataModelType RootModelType
        {
            get
            {
                // The root model type name is a fixed string, and a new wrapper is created on each
                // read.
                return new StringDataModelType("<unreadable:root-model-type>");
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
        public DateTime StartTime
        {
            get
            {
                return GetDate(GetRootPart(EntityCreateOption.AllowNew), "StartTime" );
            }
            set
            {
				PutDate(GetRootPart(EntityCreateOption.AutoCreate), "StartTime", value, false);
            }
        }

        #region Cached Attributes

		/// <summary>
		/// Getter and Setter
		/// </summary>
        [CachedAttribute]
        public IImplTaskExecution TaskExecution
        {
            get
            {
                // The lambda runs when the cache needs a value; it reads the TaskExecutionId
                // foreign-key column and, unless that column is DBNull, looks the task execution
                // up by Id.
                return _taskExecution_cache.Get(() => {
IImplTaskExecution taskExecutionattributeProcessed_taskExecution=null;

	Object fullKeyValue = DBNull.Value;

	IDictionaryObjectEx resultKeyattributeProcessed_taskExecution = GetRootPart(EntityCreateOption.AllowNew);
	if(resultKeyattributeProcessed_taskExecution != null)
	{fullKeyValue = resultKeyattributeProcessed_taskExecution.Get("TaskExecutionId");}
	if(fullKeyValue != DBNull.Value)
	{
		ISelectQuery query = null; 
		// The query is built once per model by ResultByTaskExecutionIDTaskExecution.
		query = ResultByTaskExecutionIDTaskExecution(OdtDataSource.StarfishMetaModel, AbstractDOGObject.StarfishQueryFactory);		
		if(taskExecutionattributeProcessed_taskExecution == null)
		{
		// The foreign-key value is bound untyped under the parameter name "Result.Id", the name
		// the query declares.
		taskExecutionattributeProcessed_taskExecution = QueryEntity<IImplTaskExecution>((ISimpleTableReference)query.TableReference, query, 
			new IValueOperand[] {AbstractDOGObject.StarfishQueryFactory.CreateValueOperand(
		AbstractDOGObject.StarfishQueryFactory.CreateDataValue(
		fullKeyValue, QueryDataTypes.INTEGER , "Result.Id"))});
		}
	}
// Subscribes with the task-execution dispatcher even when no task execution was found.
SubscribeToObjectDeleted((IDomainObjectImpl)taskExecutionattributeProcessed_taskExecution, this, new ObjectDeletedDispatchedHandler(DispatchTaskExecutionDeleted));
	return taskExecutionattributeProcessed_taskExecution;
}
) ;
            }

            // Reassigns the foreign key and keeps both sides consistent. For example, moving this
            // Result from task execution A to B captures A, writes B's Id into TaskExecutionId,
            // and then uncaches the Results of both A and B so each reloads its collection.
            set
            {
                // Assigning the same non-null object does nothing; assigning null always runs the
                // body, even when the current value is already null.
                if (value == null || value != this.TaskExecution)
                {
                    // Reading the getter here may load the current value first, so the previous
                    // value is known before the cache is cleared.
                    IImplTaskExecution previousTaskExecutionValue = this.TaskExecution;
                    SubscribeToObjectDeleted((IDomainObjectImpl)value, this, new ObjectDeletedDispatchedHandler(DispatchTaskExecutionDeleted));

                    _taskExecution_cache.Uncache();

                    // The new Id is written only for a value that IsGood and has a root part; any
                    // other value, including null, writes a null foreign key.
                    if (value != null && ((IDomainObjectImpl)value).IsGood && ((TaskExecutionSeabedImpl)(IImplTaskExecution)value).GetRootPart(EntityCreateOption.AllowNew) != null)
                    {
                        PutColumn(GetRootPart(EntityCreateOption.AutoCreate), "TaskExecutionId", ((TaskExecutionSeabedImpl)(IImplTaskExecution)value).GetRootPart(EntityCreateOption.AllowNew).GetInt("Id"));
                    }
                    else
                    {
                        PutColumn(GetRootPart(EntityCreateOption.AutoCreate), "TaskExecutionId", null);
                    }

                    // The previous owner drops its cached Results and raises
                    // CollectionChanged("Result") so its inverse collection no longer shows this
                    // Result.
                    if (previousTaskExecutionValue != null)
                    {
                        ((TaskExecutionSeabedImpl)previousTaskExecutionValue).UncacheResults(false);
                        ((TaskExecutionSeabedImpl)previousTaskExecutionValue).RaiseCollectionChanged("Result");
                    }
                    // The new owner does the same, so its Results reload to include this Result.
                    if (value != null)
                    {
                        ((TaskExecutionSeabedImpl)value).UncacheResults(false);
                        ((TaskExecutionSeabedImpl)value).RaiseCollectionChanged("Result");
                    }

                    // Stores the assigned value directly, so the next read does not query again.
                    _taskExecution_cache.Update(value);
                }
            }
        }

        #region CachedAttribute - Members handling

        /// <summary>
        /// Static dispatcher for task-execution removals, routed the same way as the collection
        /// dispatchers.
        /// </summary>
        private static void DispatchTaskExecutionDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((ResultSeabedImpl)e.TargetObject).OnDeleteResult_impl_05bed716_0f8e_4f51_a9ff_c662d63620f0(e.DeletedObject, null);
        }

        /// <summary>
        /// Handle the ObjectDeleted event for the evolved entity, in case it has been deleted.
        /// </summary>
        /// <param name="sender">The object that notified the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDeleteResult_impl_05bed716_0f8e_4f51_a9ff_c662d63620f0(object sender, EventArgs e)
        {
            IDictionaryObjectEx dictionaryObject = (IDictionaryObjectEx)sender;
            // A REMOVED task execution clears only the reference cache; the foreign-key column is
            // not changed here.
            if ((dictionaryObject.State & DictionaryObjectState.REMOVED) == DictionaryObjectState.REMOVED)
            {
                // Reload the cache
                TaskExecution_NoCacheLoad(true);
            }
        }

        /// <summary>
        /// Empties the reference so the next TaskExecution read runs the lookup lambda again.
        /// </summary>
        internal void TaskExecution_NoCacheLoad(bool isDeleting)
        {
            _taskExecution_cache.Uncache();
        }
        

        #endregion

        #endregion

		/// <summary>
		/// Getter and Setter
		/// </summary>
        [UnitMeasurement("NA")]
        public DateTime UpdateDate
        {
            get
            {
                return GetDate(GetRootPart(EntityCreateOption.AllowNew), "UpdateDate" );
            }
            set
            {
				PutDate(GetRootPart(EntityCreateOption.AutoCreate), "UpdateDate", value, false);
            }
        }

		/// <summary>
		/// Getter and Setter
		/// </summary>
        [UnitMeasurement("NA")]
        public String UpdateUser
        {
            get
            {
                return GetString(GetRootPart(EntityCreateOption.AllowNew), "UpdateUser" );
            }
            set
            {
                PutString(GetRootPart(EntityCreateOption.AutoCreate), "UpdateUser", value, false, 64);
            }
        }

        #endregion

        #region Cache handling

        /// <summary>
        /// Runs the base uncache first, then clears all three relation caches so each reloads on
        /// its next read.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            TaskExecution_NoCacheLoad(false);
            ResultItems_NoCacheLoad(false);
            InvolvedEntities_NoCacheLoad(false);
        }

        /// <summary>
        /// Returns false for every part name; this class sets no named parts.
        /// </summary>
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            return false;
        }

        #endregion

		#region Static members

    #region ConvertToBooleanInternal, ConvertToBoolean
    
		/// <summary>
		/// Returns a Boolean value from an Int32 type integer value.
		/// </summary>
		/// <param name="originalValue">The original value stored in the database.</param>
		/// <returns>Boolean value.</returns>
        public static Boolean ConvertToBooleanInternal(Int32 originalValue)
        {
    
            // originalValue is declared Int32, so the type test matches and Convert.ToBoolean
            // decides: any nonzero value, e.g. 2 or -1, gives true.
            Type originalValueType = originalValue.GetType();

            if (originalValueType == typeof(Int32))
            {
                return global::System.Convert.ToBoolean(originalValue);
            }
            else
            {
                return ConvertToBoolean(originalValue);
            }
        }    
        /// <summary>
        /// Only exactly 1 gives true, so 2 gives false here while ConvertToBooleanInternal gives
        /// true for it.
        /// </summary>
        public static Boolean ConvertToBoolean(Int32 originalValue)
        {
			if(originalValue==1)
			{
				return true;
			}
			return false;
        }
    #endregion
    #region ConvertToInt32Internal, ConvertToInt32
    
		/// <summary>
		/// Returns an Int32 type integer value from a Boolean value.
		/// </summary>
		/// <param name="originalValue">The original value.</param>
		/// <returns>Int32 type integer value.</returns>
        public static Int32 ConvertToInt32Internal(Boolean originalValue)
        {
    
            // originalValue is declared Boolean, so Convert.ToInt32 decides: true gives 1 and
            // false gives 0.
            Type originalValueType = originalValue.GetType();

            if (originalValueType == typeof(Boolean))
            {
                return global::System.Convert.ToInt32(originalValue);
            }
            else
            {
                return ConvertToInt32(originalValue);
            }
        }    
        /// <summary>
        /// Gives the same mapping directly: true gives 1 and false gives 0.
        /// </summary>
        public static Int32 ConvertToInt32(Boolean originalValue)
        {
			if(originalValue)
			{
				return 1;
			}
			return 0;
        }
		#endregion
    #region Static Queries

        /// <summary>
        /// The one model recorded by all five query builders; each builder stores the model it last
        /// built with.
        /// </summary>
        private static IModel Result_Model = null;
        /// <summary>
        /// Each of these fields holds one built query, filled the first time its builder runs and
        /// reused while the model check passes.
        /// </summary>
        private static ISelectQuery Result_Q1_Query1;
        private static ISelectQuery Result_Q2_Query1;
        private static ISelectQuery Result_Q2_Query2;
        private static ISelectQuery Result_Q2_Query3;
        private static ISelectQuery Result_Q3_Query1;

        /// <summary>
        /// Returns the stored query only when it exists and the passed model equals Result_Model;
        /// otherwise builds a select over the Result entity (table alias T_Result) of ResultId,
        /// TaskExecutionId and Id, filtered by ResultId equal to integer parameter 0, named
        /// "Result.Id".
        /// </summary>
        private static ISelectQuery ResultByIdInvolvedEntitiesQuery(IModel model, IStructuredQueryFactory tqFactory)
        {   
			if (Result_Q1_Query1 != null && model == Result_Model)
			{
				return Result_Q1_Query1;
			}

			var entity = model.GetEntity("Result");
		    var table = tqFactory.CreateSimpleTableReference(entity, "T_Result");    

            var attrExpr = tqFactory.CreateAttributeExpression(
                false,
                false,
				tqFactory.CreateAttributeOperand(entity.GetAttribute("ResultId"), table),					
				tqFactory.CreateAttributeOperand(entity.GetAttribute("TaskExecutionId"), table),					
				tqFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table)					
				);

            Result_Q1_Query1 = tqFactory.CreateSelectQuery(attrExpr, table, 
                tqFactory.CreateBinaryPredicate(
                    tqFactory.CreateAttributeOperand(entity.GetAttribute("ResultId"), table), 
                    PredicateOperator.EQUAL_TO, 
                    tqFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Result.Id", 0)
                ), null);

            // Recording the model here makes the next call with the same model reuse the query.
            Result_Model = model;

            return Result_Q1_Query1;
        }

        /// <summary>
        /// Builds a select over DataItem (alias T_DataItem) of three attributes, filtered by
        /// ResultId equal to parameter 0; LoadResultItems binds this Result's Id to it.
        /// </summary>
        private static ISelectQuery TaskExecutionDataItemDef0(IModel model, IStructuredQueryFactory tqFactory)
        {   
			if (Result_Q2_Query1 != null && model == Result_Model)
			{
				return Result_Q2_Query1;
			}

			var entity = model.GetEntity("DataItem");
		    var table = tqFactory.CreateSimpleTableReference(entity, "T_DataItem");    

            var attrExpr = tqFactory.CreateAttributeExpression(
                false,
                false,
				tqFactory.CreateAttributeOperand(entity.GetAttribute("<unreadable:data-item-attribute>"), table),					
				tqFactory.CreateAttributeOperand(entity.GetAttribute("ResultId"), table),					
				tqFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table)					
				);

            Result_Q2_Query1 = tqFactory.CreateSelectQuery(attrExpr, table, 
                tqFactory.CreateBinaryPredicate(
                    tqFactory.CreateAttributeOperand(entity.GetAttribute("ResultId"), table), 
                    PredicateOperator.EQUAL_TO, 
                    tqFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Result.Id", 0)
                ), null);

            Result_Model = model;

            return Result_Q2_Query1;
        }

        /// <summary>
        /// Selects ResultId and Id from DataItem with the same ResultId filter.
        /// </summary>
        private static ISelectQuery TaskExecutionDataItemDef1(IModel model, IStructuredQueryFactory tqFactory)
        {   
			if (Result_Q2_Query2 != null && model == Result_Model)
			{
				return Result_Q2_Query2;
			}

			var entity = model.GetEntity("DataItem");
		    var table = tqFactory.CreateSimpleTableReference(entity, "T_DataItem");    

            var attrExpr = tqFactory.CreateAttributeExpression(
                false,
                false,
				tqFactory.CreateAttributeOperand(entity.GetAttribute("ResultId"), table),					
				tqFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table)					
				);

            Result_Q2_Query2 = tqFactory.CreateSelectQuery(attrExpr, table, 
                tqFactory.CreateBinaryPredicate(
                    tqFactory.CreateAttributeOperand(entity.GetAttribute("ResultId"), table), 
                    PredicateOperator.EQUAL_TO, 
                    tqFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Result.Id", 0)
                ), null);

            Result_Model = model;

            return Result_Q2_Query2;
        }

        /// <summary>
        /// Builds the same selection and predicate as TaskExecutionDataItemDef1 and differs only in
        /// the static field it fills.
        /// </summary>
        private static ISelectQuery TaskExecutionDataItemDef2(IModel model, IStructuredQueryFactory tqFactory)
        {   
			if (Result_Q2_Query3 != null && model == Result_Model)
			{
				return Result_Q2_Query3;
			}

			var entity = model.GetEntity("DataItem");
		    var table = tqFactory.CreateSimpleTableReference(entity, "T_DataItem");    

            var attrExpr = tqFactory.CreateAttributeExpression(
                false,
                false,
				tqFactory.CreateAttributeOperand(entity.GetAttribute("ResultId"), table),					
				tqFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table)					
				);

            Result_Q2_Query3 = tqFactory.CreateSelectQuery(attrExpr, table, 
                tqFactory.CreateBinaryPredicate(
                    tqFactory.CreateAttributeOperand(entity.GetAttribute("ResultId"), table), 
                    PredicateOperator.EQUAL_TO, 
                    tqFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Result.Id", 0)
                ), null);

            Result_Model = model;

            return Result_Q2_Query3;
        }

        /// <summary>
        /// Builds a select over TaskExecution (alias T_TaskExecution) filtered by its Id equal to
        /// parameter 0; the TaskExecution getter binds the stored foreign key to it.
        /// </summary>
        private static ISelectQuery ResultByTaskExecutionIDTaskExecution(IModel model, IStructuredQueryFactory tqFactory)
        {   
			if (Result_Q3_Query1 != null && model == Result_Model)
			{
				return Result_Q3_Query1;
			}

			var entity = model.GetEntity("TaskExecution");
		    var table = tqFactory.CreateSimpleTableReference(entity, "T_TaskExecution");    

            var attrExpr = tqFactory.CreateAttributeExpression(
                false,
                false,
				tqFactory.CreateAttributeOperand(entity.GetAttribute("<unreadable:task-execution-attribute>"), table),					
				tqFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table)					
				);

            Result_Q3_Query1 = tqFactory.CreateSelectQuery(attrExpr, table, 
                tqFactory.CreateBinaryPredicate(
                    tqFactory.CreateAttributeOperand(entity.GetAttribute("Id"), table), 
                    PredicateOperator.EQUAL_TO, 
                    tqFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, "Result.Id", 0)
                ), null);

            Result_Model = model;

            return Result_Q3_Query1;
        }

        #endregion

		#endregion

		#region Extension

		/// <summary>
		/// Collects everything that must be deleted along with this Result, and returns false as
		/// soon as any part refuses. The accessor is asked first, then every result item, then
		/// every involved entity, and finally CanDeleteSource.
		/// </summary>
		internal virtual bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectsToDelete)
		{
            if(!((ResultSeabedImplAccessor)GetImplAccessor<IImplResult>(DataSource)).CanDelete(this)) return false;
			// The current transaction is used below to lock each dependent object before it is
			// added.
			INuTransaction txn = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);

            // TrueForAll loads the items through LoadResultItems when needed, and every item must
            // agree to be deleted.
            if (_resultItems_cache.TrueForAll(LoadResultItems, impl => ((DataItemSeabedImpl)impl).CanDelete(objectsToDelete)))
			{
                // Each accepted item's facade is locked in the transaction and the item is added
                // to objectsToDelete.
                _resultItems_cache.ForEach(LoadResultItems, obj => {
                    txn.Lock(Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj));
					objectsToDelete.Add((AbstractDOGObject)obj);
				});
			}
			else
			{
				// A false return from a later check can leave earlier items already locked and
				// added to objectsToDelete.
				return false;
			}
            // Involved entities go through the same check, then lock and collect, after the result
            // items.
            if (_involvedEntities_cache.TrueForAll(LoadInvolvedEntities, impl => ((InvolvedEntitySeabedImpl)impl).CanDelete(objectsToDelete)))
			{
                _involvedEntities_cache.ForEach(LoadInvolvedEntities, obj => {
                    txn.Lock(Accessor.Host.Admin.ToFacade((IDomainObjectImpl)obj));
					objectsToDelete.Add((AbstractDOGObject)obj);
				});
			}
			else
			{
				return false;
			}
			return CanDeleteSource(objectsToDelete);
		}

		/// <summary>
		/// Starts from an empty list, lets CanDelete fill it, and calls the base delete only when
		/// every check passed.
		/// </summary>
		internal virtual bool Delete()
		{
			var objectsToDelete = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();

			if(!CanDelete(objectsToDelete)) return false;

			return base.Delete(objectsToDelete);
		}
		
		#endregion

		#region Versioning

        /// <summary>
        /// Copies relations into the version object according to cloning rules. For TaskExecution,
        /// Chase clones and assigns, Resolve assigns later through a callback, Nullify clears, and
        /// any other rule leaves it unchanged. For the two collections, only Chase is acted on.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(DomainObjectImplVisitorBase visitor, IVersionableImpl implVersion, object cloningContext, INuDataSource destinationDataSource)
        {
            // A null version passes the cast and returns null; a version of another type makes the
            // cast throw.
            ResultSeabedImpl implVersionResult = (ResultSeabedImpl)implVersion;
            if (implVersionResult == null)
            {
                return null;
            }
            ChasingTechnique technique;
            // Reading TaskExecution here may trigger its lookup.
            if (this.TaskExecution != null)
            {
                technique = implVersion.GetCloningRule("TaskExecution_Id", cloningContext);
                if (technique == ChasingTechnique.Chase)
                {
                    TaskExecutionSeabedImpl taskExecution = (TaskExecutionSeabedImpl)this.TaskExecution;
                    implVersionResult.TaskExecution = (IImplTaskExecution)visitor.Execute(taskExecution, destinationDataSource);
                }
                if (technique == ChasingTechnique.Resolve)
                {
                    TaskExecutionSeabedImpl taskExecution = (TaskExecutionSeabedImpl)this.TaskExecution;
                    // Resolve defers the assignment: the callback sets TaskExecution once the
                    // visitor supplies the object.
                    visitor.Resolve(taskExecution, destinationDataSource, obj => {
                        implVersionResult.TaskExecution = (TaskExecutionSeabedImpl)obj;
                    });
                }
                if (technique == ChasingTechnique.Nullify)
                {
                    implVersionResult.TaskExecution = null;
                }
            }
            if (ResultItems != null)
            {
                technique = implVersion.GetCloningRule("<unreadable:result-items-rule>", cloningContext);
                if (technique == ChasingTechnique.Chase)
                {
                    // Items are visited in ascending Id so the order is the same on every run; the
                    // visitor's return values are not kept here.
                    foreach (IImplDataItem resultItem in ((IEnumerable<IImplDataItem>)ResultItems).OrderBy(x => x.Id))
                    {
                        visitor.Execute((DataItemSeabedImpl)resultItem, destinationDataSource);
                    }
                }
            }
            if (InvolvedEntities != null)
            {
                technique = implVersion.GetCloningRule("<unreadable:involved-entities-rule>", cloningContext);
                if (technique == ChasingTechnique.Chase)
                {
                    // Involved entities are likewise visited in ascending Id order.
                    foreach (IImplInvolvedEntity involvedEntity in ((IEnumerable<IImplInvolvedEntity>)InvolvedEntities).OrderBy(x => x.Id))
                    {
                        visitor.Execute((InvolvedEntitySeabedImpl)involvedEntity, destinationDataSource);
                    }
                }
            }
            return implVersionResult;
        }

        /// <summary>
        /// Creates a new facade in the destination data source with no initial values, takes its
        /// implementation, and copies the listed root-part columns raw through Get and Set.
        /// HasSpotReport is therefore copied as its stored integer, and the string setters' length
        /// arguments are not applied. Relations are not copied here.
        /// </summary>
        public override IVersionableImpl MakeNewVersion(DomainObjectImplVisitorBase visitor, string versionInfo, INuDataSource destinationDataSource)
        {
            ResultSeabedImpl newVersion = null;
            IDomainObject newFacade = ((ResultAccessor)Accessor.Host.Admin.GetFacadeAccessor(this)).Create(destinationDataSource, new object[0], true);
            newVersion = (ResultSeabedImpl)Accessor.Host.Admin.ToImpl<IImplResult>(newFacade);
            // Without a source root part, the new version is returned with none of its columns set
            // here.
            if (GetRootPart(EntityCreateOption.AllowNew) != null)
            {
                IDictionaryObjectEx newRootPart = newVersion.GetRootPart(EntityCreateOption.AutoCreate);
                // The new version receives the passed versionInfo instead of a copied value.
                newRootPart.Set("<unreadable:version-info>", versionInfo);
                newRootPart.Set("BulkData", GetRootPart(EntityCreateOption.AllowNew).Get("BulkData"));
                newRootPart.Set("Comments", GetRootPart(EntityCreateOption.AllowNew).Get("Comments"));
                newRootPart.Set("ContentType", GetRootPart(EntityCreateOption.AllowNew).Get("ContentType"));
                newRootPart.Set("Description", GetRootPart(EntityCreateOption.AllowNew).Get("Description"));
                newRootPart.Set("EndTime", GetRootPart(EntityCreateOption.AllowNew).Get("EndTime"));
                newRootPart.Set("HasSpotReport", GetRootPart(EntityCreateOption.AllowNew).Get("HasSpotReport"));
                newRootPart.Set("Name", GetRootPart(EntityCreateOption.AllowNew).Get("Name"));
                newRootPart.Set("ResultType", GetRootPart(EntityCreateOption.AllowNew).Get("ResultType"));
                newRootPart.Set("StartTime", GetRootPart(EntityCreateOption.AllowNew).Get("StartTime"));
                newRootPart.Set("<unreadable:column-1>", GetRootPart(EntityCreateOption.AllowNew).Get("<unreadable:column-1>"));
                newRootPart.Set("<unreadable:column-2>", GetRootPart(EntityCreateOption.AllowNew).Get("<unreadable:column-2>"));
                newRootPart.Set("InsertDate", GetRootPart(EntityCreateOption.AllowNew).Get("InsertDate"));
                newRootPart.Set("InsertUser", GetRootPart(EntityCreateOption.AllowNew).Get("InsertUser"));
                newRootPart.Set("<unreadable:column-3>", GetRootPart(EntityCreateOption.AllowNew).Get("<unreadable:column-3>"));
            }
            return newVersion;
        }

		#endregion

		#region IEquatable interface
		/// <summary>
		/// The explicit interface member forwards to this object's Equals, so both ways of
		/// comparing give the same answer.
		/// </summary>
		bool IEquatable<IImplResult>.Equals(IImplResult other)
		{
			return Equals(other);
		}
		#endregion

		#region IXmlSerializable

		/// <summary>
		/// Gets the attribute property pairs of the data item's parts, keyed by part name.
		/// </summary>
		protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
		{
            // Built once and then shared by all instances. The single entry, keyed by
            // string.Empty, covers the root part and maps 15 attribute names to property names.
            if(_partToAttributePropertyPairsMap == null)
            {
                _partToAttributePropertyPairsMap = new Dictionary<string, IDictionary<string, IList<string>>>();
                Dictionary<string, IList<string>> attributePropertyPairs = new Dictionary<string, IList<string>>(15);
                attributePropertyPairs.Add("Id", new[] { "Id" });
                attributePropertyPairs.Add("InsertUser", new[] { "InsertUser" });
                attributePropertyPairs.Add("InsertDate", new[] { "InsertDate" });
                attributePropertyPairs.Add("UpdateUser", new[] { "UpdateUser" });
                attributePropertyPairs.Add("UpdateDate", new[] { "UpdateDate" });
                attributePropertyPairs.Add("Name", new[] { "Name" });
                attributePropertyPairs.Add("ResultType", new[] { "ResultType" });
                attributePropertyPairs.Add("HasSpotReport", new[] { "HasSpotReport" });
                attributePropertyPairs.Add("Description", new[] { "Description" });
                attributePropertyPairs.Add("Comments", new[] { "Comments" });
                attributePropertyPairs.Add("StartTime", new[] { "StartTime" });
                attributePropertyPairs.Add("EndTime", new[] { "EndTime" });
                attributePropertyPairs.Add("ContentType", new[] { "ContentType" });
                attributePropertyPairs.Add("BulkData", new[] { "BulkData" });
                // The only entry whose names differ: the column TaskExecutionId maps to
                // TaskExecution_Id, the same name the versioning code passes to GetCloningRule.
                attributePropertyPairs.Add("TaskExecutionId", new[] { "TaskExecution_Id" });
                _partToAttributePropertyPairsMap.Add(string.Empty, attributePropertyPairs);
            }
            return _partToAttributePropertyPairsMap;
		}
		#endregion
    }
}
