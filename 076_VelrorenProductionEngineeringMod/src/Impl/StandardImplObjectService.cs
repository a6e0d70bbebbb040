// Written for the build: the results store behind ResultServiceImpl, from its callers there. It
// creates the in-memory result objects (ImplBase), keeps the results of each task until they are
// written to the study's result store (IImplResultStore, made by the registered
// IImplResultStoreFactory at the location that StorageLocationPreparer prepares), and answers
// queries from the results it holds and those the store reads back.
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
    using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;

    /// <summary>A results query started by BeginQuery; Abandon stops it and EndQuery then gives no results.</summary>
    internal interface IQueryFuture : IAsyncResult
    {
        void Abandon();
    }

    /// <summary>Gives the storage location of a study's results (through the function it is made with).</summary>
    internal class StorageLocationPreparer
    {
        private readonly Func<DurableId, string> _prepare;

        public StorageLocationPreparer(Func<DurableId, string> prepare)
        {
            _prepare = prepare;
        }

        public string Prepare(DurableId studyId)
        {
            return _prepare(studyId);
        }
    }

    internal class StandardImplObjectService
    {
        private readonly object _sync = new object();
        private readonly StorageLocationPreparer _locations;
        private readonly Dictionary<DurableId, IImplResultStore> _stores = new Dictionary<DurableId, IImplResultStore>();
        // The results in memory by unique id (the stores skip these when they read), and in the order they came.
        private readonly ConcurrentDictionary<string, WeakReference> _implCache = new ConcurrentDictionary<string, WeakReference>();
        private readonly List<WeakReference> _cachedResults = new List<WeakReference>();
        // Results created or extended since the last write to their store.
        private readonly List<ResultImpl> _pending = new List<ResultImpl>();
        private readonly List<Task> _queries = new List<Task>();
        private int _scavengingSuspended;

        public StandardImplObjectService(StorageLocationPreparer locations)
        {
            _locations = locations;
        }

        /// <summary>True after Close, until Resume.</summary>
        public bool Invalidated { get; private set; }

        private static IDomainObjectHost Host => ServiceDirectory.GetService<IDomainObjectHost>();

        private static INuDataSource DefaultSource => NuDataManager.Workspace.DefaultSource;

        private static IImplAccessor Accessor(INuDataSource dataSource, Type interfaceType)
        {
            return Host.Admin.GetImplAccessor(dataSource, interfaceType);
        }

        private static string NewId()
        {
            return Guid.NewGuid().ToString();
        }

        private static IImplTaskExecution ToImpl(TaskExecution task)
        {
            return (IImplTaskExecution)((IDomainObject)task).Implementation;
        }

        #region Creation

        public IDomainObjectImpl CreateBinaryDataItem(string name, string itemType, string description, Stream data)
        {
            byte[] bytes = null;
            if (data != null)
            {
                using (var buffer = new MemoryStream())
                {
                    data.CopyTo(buffer);
                    bytes = buffer.ToArray();
                }
            }
            var source = DefaultSource;
            return new BinaryDataItemImpl(Accessor(source, typeof(IImplBinaryDataItem)), source, NewId(), name, itemType, description, bytes);
        }

        public IDomainObjectImpl CreateDoubleVector(string name, string description, string dictionaryKey, string measurement, IEnumerable<double> values)
        {
            var source = DefaultSource;
            return new ArrayDimensionImpl(Accessor(source, typeof(IImplArrayDimension)), source, NewId(), name, description, dictionaryKey, measurement, values.ToArray());
        }

        public IDomainObjectImpl CreateStringVector(string name, string description, string dictionaryKey, string measurement, IEnumerable<string> values)
        {
            var source = DefaultSource;
            return new ArrayDimensionImpl(Accessor(source, typeof(IImplArrayDimension)), source, NewId(), name, description, dictionaryKey, measurement, values.ToArray());
        }

        public IDomainObjectImpl CreateInvolvedEntity(string entityId, string entityType)
        {
            var source = DefaultSource;
            return new InvolvedEntityImpl(Accessor(source, typeof(IImplInvolvedEntity)), source, NewId(), entityId, entityType);
        }

        public IDomainObjectImpl CreateScalarDataItem(string name, string itemType, string description, string dictionaryKey, string measurement, double value)
        {
            var source = DefaultSource;
            return new ScalarDataItemImpl(Accessor(source, typeof(IImplScalarDataItem)), source, NewId(), name, itemType, description, dictionaryKey, measurement, value);
        }

        public IDomainObjectImpl CreateScalarDataItem(string name, string itemType, string description, string dictionaryKey, string measurement, int value)
        {
            var source = DefaultSource;
            return new ScalarDataItemImpl(Accessor(source, typeof(IImplScalarDataItem)), source, NewId(), name, itemType, description, dictionaryKey, measurement, value);
        }

        public IDomainObjectImpl CreateScalarDataItem(string name, string itemType, string description, string dictionaryKey, string measurement, bool value)
        {
            var source = DefaultSource;
            return new ScalarDataItemImpl(Accessor(source, typeof(IImplScalarDataItem)), source, NewId(), name, itemType, description, dictionaryKey, measurement, value);
        }

        public IDomainObjectImpl CreateScalarDataItem(string name, string itemType, string description, string dictionaryKey, string measurement, string value)
        {
            var source = DefaultSource;
            return new ScalarDataItemImpl(Accessor(source, typeof(IImplScalarDataItem)), source, NewId(), name, itemType, description, dictionaryKey, measurement, value);
        }

        public IDomainObjectImpl CreateTabularDataItem(string name, string itemType, string description, IImplArrayDimension index, IEnumerable<IImplArrayDimension> arrays)
        {
            var source = DefaultSource;
            return new TabularDataItemImpl(Accessor(source, typeof(IImplTabularDataItem)), source, NewId(), name, itemType, description, index, arrays.ToList());
        }

        public IDomainObjectImpl CreateResult(TaskExecution task, string name, string resultType, string resultTag, string description,
            IEnumerable<IImplInvolvedEntity> involvedEntities, IEnumerable<IImplDataItem> items, bool hasSpotReport)
        {
            var taskImpl = ToImpl(task);
            var source = taskImpl.DataSource;
            var result = new ResultImpl(Accessor(source, typeof(IImplResult)), source, NewId(), taskImpl, name, resultType, resultTag,
                description, involvedEntities, items, true, hasSpotReport);
            lock (_sync)
            {
                AddToCache(result);
                _pending.Add(result);
            }
            return result;
        }

        public void AppendDataItems(ResultImpl result, IEnumerable<IImplDataItem> items)
        {
            foreach (var item in items)
            {
                result.AddResultItem(item);
            }
            lock (_sync)
            {
                if (!_pending.Contains(result))
                {
                    _pending.Add(result);
                }
            }
        }

        #endregion

        #region Stores

        private IImplResultStore GetStore(DurableId studyId, INuDataSource dataSource)
        {
            IImplResultStore store;
            if (!_stores.TryGetValue(studyId, out store))
            {
                var factory = ServiceDirectory.GetService<IImplResultStoreFactory>();
                store = factory.Create(_locations.Prepare(studyId), dataSource);
                _stores.Add(studyId, store);
            }
            return store;
        }

        private IImplResultStore GetStore(IImplTaskExecution task)
        {
            return GetStore(task.Study.DurableId, task.DataSource);
        }

        /// <summary>Writes the results created or extended since the last write to their study's store.</summary>
        public void Save()
        {
            lock (_sync)
            {
                foreach (var taskResults in _pending.GroupBy(r => r.TaskExecution.DurableId).ToList())
                {
                    var task = taskResults.First().TaskExecution;
                    GetStore(task).WriteResults(task, taskResults, () => false);
                }
                _pending.Clear();
            }
        }

        public void FlushAndSave()
        {
            lock (_sync)
            {
                Save();
                foreach (var store in _stores.Values)
                {
                    store.FlushResults();
                }
            }
        }

        public void DeleteResults(TaskExecution task)
        {
            var taskImpl = ToImpl(task);
            lock (_sync)
            {
                GetStore(taskImpl).DeleteResults(taskImpl);
                _pending.RemoveAll(r => IsOfTask(r, taskImpl));
                foreach (var result in CachedResults(taskImpl).ToList())
                {
                    RemoveFromCache(result);
                }
            }
        }

        public void Upgrade(Version fromVersion, IEnumerable<DurableId> studyIds)
        {
            lock (_sync)
            {
                foreach (var studyId in studyIds)
                {
                    GetStore(studyId, NuDataManager.GetSource(studyId.Source)).Upgrade(fromVersion);
                }
            }
        }

        /// <summary>Waits for running queries (-1: as long as they take), writes what is pending and closes the stores.</summary>
        public void Close(int milliSecondsToWait)
        {
            Task[] queries;
            lock (_queries)
            {
                queries = _queries.ToArray();
            }
            Task.WaitAll(queries, milliSecondsToWait);
            lock (_sync)
            {
                FlushAndSave();
                foreach (var store in _stores.Values)
                {
                    store.Dispose();
                }
                _stores.Clear();
                _implCache.Clear();
                _cachedResults.Clear();
                Invalidated = true;
            }
        }

        public void Resume()
        {
            Invalidated = false;
        }

        /// <summary>While a scope is open, results that are no longer used stay listed.</summary>
        public IDisposable SuspendScavenging()
        {
            Interlocked.Increment(ref _scavengingSuspended);
            return new DisposeAction(() => Interlocked.Decrement(ref _scavengingSuspended));
        }

        #endregion

        #region Cache

        private void AddToCache(IImplResult result)
        {
            var reference = new WeakReference(result);
            _implCache[result.UniqueId.ToString()] = reference;
            _cachedResults.Add(reference);
        }

        private void RemoveFromCache(IImplResult result)
        {
            WeakReference removed;
            _implCache.TryRemove(result.UniqueId.ToString(), out removed);
            _cachedResults.RemoveAll(r => ReferenceEquals(r.Target, result));
        }

        private void Scavenge()
        {
            if (_scavengingSuspended > 0)
            {
                return;
            }
            _cachedResults.RemoveAll(r => !r.IsAlive);
            foreach (var entry in _implCache.Where(e => !e.Value.IsAlive).ToList())
            {
                WeakReference removed;
                _implCache.TryRemove(entry.Key, out removed);
            }
        }

        private static bool IsOfTask(IImplResult result, IImplTaskExecution task)
        {
            return result.TaskExecution != null && result.TaskExecution.DurableId.Equals(task.DurableId);
        }

        private IEnumerable<IImplResult> CachedResults(IImplTaskExecution task)
        {
            return _cachedResults.Select(r => r.Target as IImplResult).Where(r => r != null && IsOfTask(r, task));
        }

        #endregion

        #region Queries

        public IQueryFuture BeginQuery(TaskExecution task,
                                       ResultAccessor.QueryCriteria resultCriteria,
                                       UnstructureDataItemAccessor.QueryCriteria scalarCriteria,
                                       TabularDataItemAccessor.QueryCriteria tableCriteria,
                                       ArrayDimensionAccessor.QueryCriteria vectorCriteria,
                                       AsyncCallback asyncCallback,
                                       object asyncState,
                                       IResultsProgressBarData progressData)
        {
            var taskImpl = ToImpl(task);
            var filter = new ResultQueryFilter(resultCriteria, scalarCriteria, tableCriteria, vectorCriteria);
            var future = new QueryFuture(asyncState);
            future.Start(() => Query(taskImpl, filter, progressData, future), asyncCallback);
            lock (_queries)
            {
                _queries.RemoveAll(q => q.IsCompleted);
                _queries.Add(future.Task);
            }
            return future;
        }

        public ICollection<Result> EndQuery(IQueryFuture future)
        {
            return ((QueryFuture)future).Task.Result;
        }

        /// <summary>
        /// The results of the task that match the result criteria: those in memory and those the
        /// study's store reads back (which then stay in memory too), in that order.
        /// </summary>
        private ICollection<Result> Query(IImplTaskExecution task, ResultQueryFilter filter, IResultsProgressBarData progressData, QueryFuture future)
        {
            var matches = new List<Result>();
            lock (_sync)
            {
                Scavenge();
                int completeResultCount;
                foreach (var read in GetStore(task).ReadResults(task, filter, _implCache, progressData, out completeResultCount))
                {
                    AddToCache(read);
                }

                var resultFilter = new ResultQueryFilter(filter.ResultCriteria, null, null, null);
                foreach (var result in CachedResults(task).ToList())
                {
                    if (future.IsAbandoned)
                    {
                        return new Result[0];
                    }
                    bool finalMatch = false;
                    if (filter.ResultCriteria == null
                        || resultFilter.MatchResult(result.Name, result.ResultType, result.Description, result.InvolvedEntities, result.UniqueId.ToString(), out finalMatch))
                    {
                        matches.Add(Host.Admin.ToFacade<Result>(result));
                    }
                    if (finalMatch)
                    {
                        break;
                    }
                }
            }
            return matches;
        }

        private class QueryFuture : IQueryFuture
        {
            private volatile bool _abandoned;

            public QueryFuture(object asyncState)
            {
                AsyncState = asyncState;
            }

            public Task<ICollection<Result>> Task { get; private set; }

            public bool IsAbandoned => _abandoned;

            public void Start(Func<ICollection<Result>> query, AsyncCallback callback)
            {
                Task = System.Threading.Tasks.Task.Run(() => _abandoned ? new Result[0] : query());
                if (callback != null)
                {
                    Task.ContinueWith(t => callback(this));
                }
            }

            public void Abandon()
            {
                _abandoned = true;
            }

            public object AsyncState { get; }

            public WaitHandle AsyncWaitHandle => ((IAsyncResult)Task).AsyncWaitHandle;

            public bool CompletedSynchronously => false;

            public bool IsCompleted => Task.IsCompleted;
        }

        #endregion

        #region Reading

        public ICollection<DataItem> GetDataItems(Result result, IEnumerable<string> itemTypes)
        {
            var types = itemTypes?.ToList();
            return result.ResultItems.Where(item => types == null || types.Contains(item.ItemType)).ToList();
        }

        public ICollection<ArrayDimension> GetTable(TabularDataItem table, IEnumerable<string> dictionaryKeys, out ArrayDimension indexArray)
        {
            indexArray = ((IImplTabularDataItem)((IDomainObject)table).Implementation).IndexArray == null ? null : table.IndexArray;
            var keys = dictionaryKeys?.ToList();
            return table.ValueArrays.Where(array => keys == null || keys.Contains(array.DictionaryKey)).ToList();
        }

        #endregion
    }
}
