/*
 * Exposes result creation, query and lifecycle operations, and batches change notifications into a
 * single ResultsChanged event per outermost scope. ResultServiceImpl hands each operation to a
 * StandardImplObjectService and turns the returned implementation objects into facades through
 * Host.Admin.ToFacade. It reports created results, appended items and cleared tasks to a
 * ResultServiceActiveObject, which keeps them only while at least one scope is open. When the last
 * open scope closes, the active object passes the buffered collections to OnResultsChanged, which
 * raises ResultsChanged. DatabaseUpgradeImpl applies a fixed set of SQL commands, either through
 * the database service's upgrade support or through the base upgrade action.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    #region IResultService implementation

    internal class ResultServiceImpl : IResultService, IDisposable
    {
        /// <summary>
        /// Created in the constructor; every use of ImplResultService reads its Result, so the
        /// first registration, scope or Dispose call waits until the active object has been
        /// created.
        /// </summary>
        private readonly Task<IImplResultService> _initTask;

        private readonly StandardImplObjectService Standard;
        /// <summary>
        /// Resolved on first use and cached; if GetService yields null, the ?? check asks again on
        /// the next access.
        /// </summary>
        private IDomainObjectHost Host => _host ?? (_host = NuSystem.GetService<IDomainObjectHost>());
        private IDomainObjectHost _host;
        /// <summary>
        /// Resolved lazily like Host; LocationPrefetchAction checks this for null before using it.
        /// </summary>
        private IResultStorageService ResultStorage => _ResultStorage ?? (_ResultStorage = NuSystem.GetService<IResultStorageService>());
        private IResultStorageService _ResultStorage;
        /// <summary>
        /// Blocks on _initTask; if creation faulted, Task.Result throws an AggregateException here
        /// and in every member that goes through this property.
        /// </summary>
        private IImplResultService ImplResultService => _initTask.Result;
        public event EventHandler<ResultsChangedEventArgs> ResultsChanged;

        /// <summary>
        /// Empty criteria shared by every GetResults call so that only the result criteria vary;
        /// being static, they must not be modified by a query.
        /// </summary>
        private static readonly UnstructureDataItemAccessor.QueryCriteria _NoScalarsCriteria = new UnstructureDataItemAccessor.QueryCriteria();
        private static readonly TabularDataItemAccessor.QueryCriteria _NoTablesCriteria = new TabularDataItemAccessor.QueryCriteria();
        private static readonly ArrayDimensionAccessor.QueryCriteria _NoVectorsCriteria = new ArrayDimensionAccessor.QueryCriteria();

        public ResultServiceImpl()
        {
            // The active object gets OnResultsChanged as its callback and invokes it with the
            // batched changes when the outermost scope closes.
            _initTask = ResultServiceActiveObject.CreateInstanceAsync(PipesimActiveSystem.Instance.ActiveSystem, OnResultsChanged);
            // The storage preparer is given LocationPrefetchAction, which resolves the storage
            // service lazily on first call.
            Standard = new StandardImplObjectService(new StorageLocationPreparer(LocationPrefetchAction));
        }

        private void OnResultsChanged(ResultsChangedEventArgs args)
        {
            // Reading the delegate once means a handler removed on another thread between the null
            // check and the call cannot make the invocation hit null.
            var localCopy = ResultsChanged; // For multi-threading safety
            if (localCopy != null)
            {
                localCopy(this, args);
            }
        }


        /// <summary>
        /// Casts each facade's Implementation to U; an element whose implementation is not a U
        /// throws InvalidCastException, and a null sequence throws from Select.
        /// </summary>
        protected U[] ConvertToImplArray<T, U>(IEnumerable<T> en)
            where T : IDomainObject
            where U : IDomainObjectImpl
        {
            return en.Select(x => (U)x.Implementation).ToArray();
        }

        /// <summary>
        /// Opening is scheduled on the active object; the returned disposable waits for that future
        /// and disposes the inner DisposeAction, which schedules CloseScope, so each scope must be
        /// disposed for buffered events ever to be delivered.
        /// </summary>
        public IDisposable NewEventScope()
        {
            var future = ImplResultService.NewScope();
            return new DisposeAction(() =>
                                     {
                                         if (future != null && future.Result != null)
                                         {
                                             // Awaiting this future might block if the queue is being consumed.
                                             future.Result.Dispose();
                                         }
                                     });
        }

        /// <summary>
        /// Both the result and its ResultItems are queued; they are kept only if a scope is open
        /// when the scheduled action runs, otherwise they are dropped.
        /// </summary>
        private Result RegisterResult(Result result)
        {
            // Register the newly created result with the impl side bookkeeper.
            ImplResultService.QueueCreatedResult(result);
            // Register all aggregated items too
            ImplResultService.QueueCreatedItems(result.ResultItems);
            return result;
        }

        /// <summary>
        /// Marks the result as extended and the item as added; the result goes into a set, so
        /// repeated appends to one result report it once.
        /// </summary>
        private void RegisterAddedItem(Result result, DataItem item)
        {
            ImplResultService.QueueExtendedResult(result);
            ImplResultService.QueueAddedItem(item);
        }

        private void RegisterClearedTask(TaskExecution task)
        {
            ImplResultService.QueueClearedTask(task);
        }

        public void AppendDataItem(Result result, DataItem item)
        {
            // Assumes the facade's Implementation is a ResultImpl; any other implementation throws
            // InvalidCastException before anything is appended.
            var resultImpl = (ResultImpl)((IDomainObject)result).Implementation;
            Standard.AppendDataItems(resultImpl, new[] { DataItemImpl.FromFacade(item) });
            RegisterAddedItem(result, item);
        }

        public void AppendDataItems(Result result, IEnumerable<DataItem> items)
        {
            var resultImpl = (ResultImpl)((IDomainObject)result).Implementation;
            // Materialised once so the caller's sequence is enumerated a single time, even though
            // it is walked twice: once for the append and once for registration.
            var allItems = items.ToList();
            Standard.AppendDataItems(resultImpl, allItems.Select(DataItemImpl.FromFacade));
            // Each item is registered separately; the result is queued again per item, but the
            // extended-results set keeps one entry for it.
            foreach (var item in allItems)
            {
                RegisterAddedItem(result, item);
            }
        }

        public BinaryDataItem CreateBinaryDataItem(string name, string itemType, string description, Stream data)
        {
            var impl = Standard.CreateBinaryDataItem(name, itemType, description, data);
            return Host.Admin.ToFacade<BinaryDataItem>(impl);
        }

        public ArrayDimension CreateDoubleVector(string name, string description, string dictionaryKey, string measurement, IEnumerable<double> values)
        {
            var impl = Standard.CreateDoubleVector(name, description, dictionaryKey, measurement, values);

            return Host.Admin.ToFacade<ArrayDimension>(impl);
        }

        public ArrayDimension CreateStringVector(string name, string description, string dictionaryKey, string measurement, IEnumerable<string> values)
        {
            var impl = Standard.CreateStringVector(name, description, dictionaryKey, measurement, values);

            return Host.Admin.ToFacade<ArrayDimension>(impl);
        }

        public InvolvedEntity CreateInvolvedEntity(Infrastructure.Data.INuIdentifiable obj)
        {
            return CreateInvolvedEntity(obj.DurableId.Instance, obj.GetType().FullName);
        }

        public ICollection<InvolvedEntity> CreateInvolvedEntities(IEnumerable<Infrastructure.Data.INuIdentifiable> objects)
        {
            return objects.Select(y=> CreateInvolvedEntity(y.DurableId.Instance, y.GetType().FullName)).ToList();
        }

        public InvolvedEntity CreateInvolvedEntity(string entityId, string entityType)
        {
            var impl = Standard.CreateInvolvedEntity(entityId, entityType);

            return Host.Admin.ToFacade<InvolvedEntity>(impl);
        }


        /// <summary>
        /// Results are registered, so inside an event scope they appear among the created results
        /// together with their items.
        /// </summary>
        public Result CreateResult(TaskExecution task,
                                   string name,
                                   string resultType,
                                   string resultTag,
                                   string description,
                                   IEnumerable<InvolvedEntity> involvedEntities,
                                   IEnumerable<DataItem> items,
                                   bool hasSpotRport,
                                   Type operationType)
        {
            // The operation type name is prefixed with a ":::" separator, e.g. an operation type
            // named Solve and description "run" gives "Solve:::run"; a null operationType throws
            // here before anything is stored.
            description = operationType.Name + ":::" + description;
            var impl = Standard.CreateResult(task,
                                            name,
                                            resultType,
                                            resultTag,
                                            description,
                                            ConvertToImplArray<InvolvedEntity, IImplInvolvedEntity>(involvedEntities),
                                            ConvertToImplArray<DataItem, IImplDataItem>(items),
                                            hasSpotRport);

            // Converted to a facade first because registration and the event carry facade Result
            // objects, not implementations.
            return RegisterResult(Host.Admin.ToFacade<Result>(impl));
        }

        /// <summary>
        /// The four CreateScalarDataItem overloads differ only in the type of value and otherwise
        /// share the same path; none of them queue a change notification.
        /// </summary>
        public ScalarDataItem CreateScalarDataItem(string name, string itemType, string description, string dictionaryKey, string measurement, double value)
        {
            var impl = Standard.CreateScalarDataItem(name, itemType, description, dictionaryKey, measurement, value);
            return Host.Admin.ToFacade<ScalarDataItem>(impl);
        }

        public ScalarDataItem CreateScalarDataItem(string name, string itemType, string description, string dictionaryKey, string measurement, int value)
        {
            var impl = Standard.CreateScalarDataItem(name, itemType, description, dictionaryKey, measurement, value);
            return Host.Admin.ToFacade<ScalarDataItem>(impl);
        }

        public ScalarDataItem CreateScalarDataItem(string name, string itemType, string description, string dictionaryKey, string measurement, bool value)
        {
            var impl = Standard.CreateScalarDataItem(name, itemType, description, dictionaryKey, measurement, value);
            return Host.Admin.ToFacade<ScalarDataItem>(impl);
        }


        public ScalarDataItem CreateScalarDataItem(string name, string itemType, string description, string dictionaryKey, string measurement, string value)
        {
            var impl = Standard.CreateScalarDataItem(name, itemType, description, dictionaryKey, measurement, value);
            return Host.Admin.ToFacade<ScalarDataItem>(impl);
        }

        public TabularDataItem CreateTabularDataItem(string name, string itemType, string description, ArrayDimension index, IEnumerable<ArrayDimension> arrays)
        {
            // The index dimension is optional: a null index passes a null implementation, while
            // the arrays are always converted.
            var impl = Standard.CreateTabularDataItem(name,
                                                     itemType,
                                                     description,
                                                     (index != null) ? (IImplArrayDimension)((IDomainObject)index).Implementation : null,
                                                     ConvertToImplArray<ArrayDimension, IImplArrayDimension>(arrays));
            return Host.Admin.ToFacade<TabularDataItem>(impl);
        }

        public void DeleteResults(TaskExecution taskExecution)
        {
            // Results are deleted first and only then is the task reported as cleared.
            Standard.DeleteResults(taskExecution);
            RegisterClearedTask(taskExecution);
        }

        public void Flush()
        {
            // Flush maps to Save, while FlushAndSave maps to the service's FlushAndSave.
            Standard.Save();
        }

        public void FlushAndSave()
        {
            Standard.FlushAndSave();
        }

        public void Resume()
        {
            Standard.Resume();
        }

        public void Stop()
        {
            // Stop and Exit both end in Close and differ only in the wait argument: Stop passes
            // -1, Exit passes the caller's value.
            Standard.Close(-1);
        }

        public void Exit(int milliSecondsToWait)
        {
            Standard.Close(milliSecondsToWait);
        }

        public IDisposable SuspendScavenging()
        {
            return Standard.SuspendScavenging();
        }

        public void Upgrade(Version fromVersion, IEnumerable<DurableId> studyIds)
        {
            Standard.Upgrade(fromVersion, studyIds);
        }


        public ICollection<Result> GetResults(TaskExecution task)
        {
            // Every GetResults overload funnels into the three-argument form; a null means no
            // constraint on that dimension, and the casts on null pick the right overload.
            return GetResults(task, (ICollection<InvolvedEntity>)null, (ICollection<string>)null);
        }

        public ICollection<Result> GetResults(TaskExecution task, InvolvedEntity involvedEntity)
        {
            return GetResults(task, new[] { involvedEntity }, (ICollection<string>)null);
        }

        public ICollection<Result> GetResults(TaskExecution task, ICollection<InvolvedEntity> involvedEntities)
        {
            return GetResults(task, involvedEntities, (ICollection<string>)null);
        }

        public ICollection<Result> GetResults(TaskExecution task, string resultType)
        {
            return GetResults(task, (ICollection<InvolvedEntity>)null, new[] { resultType });
        }

        public ICollection<Result> GetResults(TaskExecution task, ICollection<string> resultTypes)
        {
            return GetResults(task, (ICollection<InvolvedEntity>)null, resultTypes);
        }

        /// <summary>
        /// Only supplied filters are set: e.g. resultTypes {"Flow"} with null entities sets only
        /// ResultType, while scalar, table and vector criteria stay the shared empty ones.
        /// </summary>
        public ICollection<Result> GetResults(TaskExecution task, ICollection<InvolvedEntity> involvedEntities, ICollection<string> resultTypes)
        {
            var resultCriteria = new ResultAccessor.QueryCriteria();
            if (involvedEntities != null)
            {
                resultCriteria.InvolvedEntities = new QueryConstraint<InvolvedEntity>(involvedEntities);
            }
            if (resultTypes != null)
            {
                resultCriteria.ResultType = new QueryConstraint<string>(resultTypes);
            }

            return Query(task, resultCriteria, _NoScalarsCriteria, _NoTablesCriteria, _NoVectorsCriteria);
        }

        public ICollection<Result> Query(TaskExecution task, ResultAccessor.QueryCriteria resultCriteria, UnstructureDataItemAccessor.QueryCriteria scalarCriteria, TabularDataItemAccessor.QueryCriteria tableCriteria, ArrayDimensionAccessor.QueryCriteria vectorCriteria)
        {
            // Runs synchronously by starting the query with no callback, state or progress data
            // and handing the future straight to EndQuery.
            var future = Standard.BeginQuery(task, resultCriteria, scalarCriteria, tableCriteria, vectorCriteria, null, null,null);
            return Standard.EndQuery(future);
        }

        public void AbandonQuery(IAsyncResult asyncResult)
        {
            // Anything that is not an IQueryFuture, including null, is ignored without error.
            var future = asyncResult as IQueryFuture;
            if (future != null)
            {
                future.Abandon();
            }
        }

        public IAsyncResult BeginQuery(TaskExecution task,
                                       ResultAccessor.QueryCriteria resultCriteria,
                                       UnstructureDataItemAccessor.QueryCriteria scalarCriteria,
                                       TabularDataItemAccessor.QueryCriteria tableCriteria,
                                       ArrayDimensionAccessor.QueryCriteria vectorCriteria,
                                       AsyncCallback asyncCallback,
                                       object asyncState,
                                       IResultsProgressBarData progressData)
        {
            var future = Standard.BeginQuery(task, resultCriteria, scalarCriteria, tableCriteria, vectorCriteria, asyncCallback, asyncState,progressData);
            return future;
        }

        public ICollection<Result> EndQuery(IAsyncResult asyncResult)
        {
            // A handle that is not an IQueryFuture yields an empty array instead of an exception.
            var future = asyncResult as IQueryFuture;
            if (future != null)
            {
                return Standard.EndQuery(future);
            }
            return new Result[0];
        }


        public ICollection<DataItem> GetDataItems(Result result)
        {
            // A null type list is passed down unchanged; the single-type overload wraps its
            // argument in a one-element array.
            return GetDataItems(result, (IEnumerable<string>)null);
        }

        public ICollection<DataItem> GetDataItems(Result result, string itemType)
        {
            return GetDataItems(result, new[] { itemType });
        }

        public ICollection<DataItem> GetDataItems(Result result, IEnumerable<string> itemTypes)
        {
            return Standard.GetDataItems(result, itemTypes);
        }

        public ICollection<ArrayDimension> GetTable(TabularDataItem table)
        {
            return GetTable(table, (IEnumerable<string>)null);
        }

        public ICollection<ArrayDimension> GetTable(TabularDataItem table, IEnumerable<string> dictionaryKeys)
        {
            ArrayDimension index;
            var dimensions = GetTable(table, dictionaryKeys, out index);
            // When the table has an index it is placed first: e.g. three dimensions plus an index
            // give a four-element array with the index at position 0. Without an index, the
            // collection is returned as is.
            if(index != null)
            {
                var combined = new ArrayDimension[dimensions.Count + 1];
                combined[0] = index;
                dimensions.CopyTo(combined, 1);
                return combined;
            }
            return dimensions;
        }

        public ICollection<ArrayDimension> GetTable(TabularDataItem table, out ArrayDimension indexArray)
        {
            return GetTable(table, null, out indexArray);
        }

        public ICollection<ArrayDimension> GetTable(TabularDataItem table, IEnumerable<string> dictionaryKeys, out ArrayDimension indexArray)
        {
            return Standard.GetTable(table, dictionaryKeys, out indexArray);
        }

        internal bool TestInvalidated => Standard.Invalidated;

        private string LocationPrefetchAction(DurableId SessionId)
        {
            // Returns null when no result storage service is registered; otherwise the storage
            // service prepares the location for the session.
            return ResultStorage == null ? null : ResultStorage.PrepareStorageLocation(SessionId);
        }

        public void Dispose()
        {
            // Reading ImplResultService waits for creation; the stop request is then waited on
            // synchronously, so Dispose does not return until the active object has been stopped.
            if (ImplResultService != null)
            {
                PipesimActiveSystem.Instance.ActiveSystem.StopActiveObjectAsync((IActiveObject)ImplResultService).Wait();
            }
        }
    }
    #endregion

    #region Async ImplResultService

    /// <summary>
    /// Buffers result change notifications between scope open and close and hands them to the
    /// callback in one ResultsChangedEventArgs.
    /// </summary>
    internal class ResultServiceActiveObject : ActiveObject<Action<ResultsChangedEventArgs>>, IImplResultService, IActiveObject
    {
        /// <summary>
        /// Set from the creation parameter in OnStartScheduled; ProcessEvents does nothing while it
        /// is null.
        /// </summary>
        private Action<ResultsChangedEventArgs> _eventAction;
        /// <summary>
        /// Results are kept in sets so repeated notifications collapse, while items and tasks are
        /// kept in lists and keep duplicates.
        /// </summary>
        private HashSet<Result> _createdResults = new HashSet<Result>();
        private HashSet<Result> _extendedResults = new HashSet<Result>();
        private List<DataItem> _createdItems = new List<DataItem>();
        private List<DataItem> _addedItems = new List<DataItem>();
        private List<TaskExecution> _clearedTasks = new List<TaskExecution>();
        /// <summary>
        /// Nesting depth of open scopes; notifications are kept only while it is above zero.
        /// </summary>
        private int _subscriptionCount;

        public static Task<IImplResultService> CreateInstanceAsync(IActiveSystem activeSystem, Action<ResultsChangedEventArgs> eventAction)
        {
            return activeSystem.CreateActiveObjectAsync<IImplResultService, ResultServiceActiveObject, Action<ResultsChangedEventArgs>>("ResultServiceAction", eventAction);
        }


        protected override void OnStartScheduled(Action<ResultsChangedEventArgs> parameter)
        {
            // The base start logic runs before the callback is stored.
            base.OnStartScheduled(parameter);
            _eventAction = parameter;
        }

        Task<IDisposable> IImplResultService.NewScope()
        {
            // Nested scopes only count: e.g. opening two gives 1 then 2, and closing both gives 1
            // then 0, so a single event covers everything queued in between.
            return ScheduleFunction(() =>
                                   {
                                       // Open a new scope
                                       if (++_subscriptionCount == 1)
                                       {
                                           ClearEvents();
                                       }

                                       // Return an IDisposable just to signal scope closing
                                       return (IDisposable)new DisposeAction(((IImplResultService)this).CloseScope);
                                   });

        }

        Task<bool> IImplResultService.HasScope()
        {
            return ScheduleFunction(HasOpenScope);
        }

        void IImplResultService.CloseScope()
        {
            ScheduleAction(() =>
                           {
                               // Closing a scope
                               if (--_subscriptionCount == 0)
                               {
                                   ProcessEvents();
                               }
                           });
        }

        void IImplResultService.QueueCreatedResult(Result result)
        {
            // Each Queue method only schedules its _Core counterpart on the active object; the
            // buffers are never touched directly from the caller's thread.
            ScheduleAction(() => QueueCreatedResult_Core(result));
        }

        void IImplResultService.QueueExtendedResult(Result result)
        {
            ScheduleAction(() => QueueExtendedResult_Core(result));
        }

        void IImplResultService.QueueCreatedItems(IEnumerable<DataItem> items)
        {
            ScheduleAction(() => QueueCreatedItems_Core(items));
        }

        void IImplResultService.QueueAddedItem(DataItem item)
        {
            ScheduleAction(() => QueueAddedItem_Core(item));
        }

        void IImplResultService.QueueClearedTask(TaskExecution task)
        {
            ScheduleAction(() => QueueClearedTask_Core(task));
        }

        internal Action<ResultsChangedEventArgs> TestSubscription => _eventAction;

        private bool HasOpenScope()
        {
            return _subscriptionCount > 0;
        }

        private void ClearEvents()
        {
            // New instances are assigned rather than cleared, so the collections handed to the
            // previous event are left as they were.
            _createdResults = new HashSet<Result>();
            _createdItems = new List<DataItem>();
            _extendedResults = new HashSet<Result>();
            _addedItems = new List<DataItem>();
            _clearedTasks = new List<TaskExecution>();
        }

        private void ProcessEvents()
        {
            // With no callback the buffers are not cleared here; they are replaced on the next
            // outermost scope open.
            if (_eventAction == null)
            {
                return;
            }

            _eventAction(new ResultsChangedEventArgs(_createdResults, _createdItems, 
                                                     _extendedResults, _addedItems, 
                                                     _clearedTasks));

            ClearEvents();
        }


        private void QueueCreatedResult_Core(Result result)
        {
            // Outside any scope, notifications are discarded rather than held for a later scope.
            if (!HasOpenScope())
            {
                return;
            }
            _createdResults.Add(result);
        }

        private void QueueExtendedResult_Core(Result result)
        {
            if (!HasOpenScope())
            {
                return;
            }
            _extendedResults.Add(result);
        }

        private void QueueCreatedItems_Core(IEnumerable<DataItem> items)
        {
            if (!HasOpenScope())
            {
                return;
            }
            // The sequence is enumerated when this scheduled action runs, not when it was queued,
            // so a lazy sequence reflects its contents at that later time.
            _createdItems.AddRange(items);
        }

        private void QueueAddedItem_Core(DataItem item)
        {
            if (!HasOpenScope())
            {
                return;
            }
            _addedItems.Add(item);
        }

        private void QueueClearedTask_Core(TaskExecution task)
        {
            if (!HasOpenScope())
            {
                return;
            }
            _clearedTasks.Add(task);
        }

    }

    #endregion

    #region Database SchemaUpgrade

    /// <summary>
    /// Runs a schema upgrade step built from a fixed list of SQL commands supplied at construction.
    /// </summary>
    internal class DatabaseUpgradeImpl : SqlUpgradeActionBase
    {

        private readonly string[] _staticCommands;
        private IDatabaseService _databaseService;

        public DatabaseUpgradeImpl(string[] staticCommands)
        {
            // The database service is resolved once, at construction, and reused by every Execute
            // call.
            _databaseService = ServiceDirectory.GetService<IDatabaseService>();
            _staticCommands = staticCommands;
        }


        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            // The engine is not consulted; the same command array is returned whenever the base
            // class asks for commands.
            return _staticCommands;
        }

        public override void Execute(ISqlEngine sqlEngine, Version version)
        {
            // Version is set before choosing a path, so both the database service upgrade and the
            // base execution see it.
            this.Version = version;

            var databaseUpgrade = _databaseService.DatabaseUpgrade;
            if(databaseUpgrade.SupportsUpgrade)
            {
                // When the database's upgrade mechanism supports it, the commands run on the
                // engine's connection with this action's ErrorAction for failures; otherwise
                // execution falls back to the base upgrade action.
                databaseUpgrade.Upgrade(sqlEngine.Connection, _staticCommands, this.ErrorAction);
            }
            else
            {
                base.Execute(sqlEngine, version);
            }
        }
    }

    #endregion
}
