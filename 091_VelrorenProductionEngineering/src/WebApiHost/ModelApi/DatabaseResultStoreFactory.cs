/*
 * Provides a result store that persists nothing and keeps each task's results in memory, keyed by
 * the task's durable instance id. The factory ignores its storage location and data source and
 * returns a new, empty store on every call. Writes append results whose unique id is not yet
 * stored, reads return only results the caller's cache lacks, and deletes drop a task's list and
 * then call Delete on each deletable item in it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using Velroren.Production.Engineering.DatabaseManager;

namespace Velroren.Production.Engineering.WebApiHost.ModelApi
{
    /// <summary>
    /// Creates result stores that keep all results in memory
    /// in a dictionary by task.
    /// </summary>
    internal class InMemoryImplResultStoreFactory : IImplResultStoreFactory
    {
        #region IImplResultStoreFactory Members

        public bool IsPersisted
        {
            get { return false; }
        }

        public IImplResultStore Create(string storageLocation, INuDataSource dataSource)
        {
            return new InMemoryImplResultStore();
        }

        #endregion
    }


    /// <summary>
    /// In memory result store. All results are stored in memory until the store is disposed.
    /// </summary>
    internal class InMemoryImplResultStore : IImplResultStore, IDisposable
    {
        /// <summary>
        /// Returned for a task with no entry, so a miss needs no new list.
        /// </summary>
        private readonly List<IImplResult> _emptyList = new List<IImplResult>();
        private readonly ConcurrentDictionary<string, List<IImplResult>> _byTask;

        public InMemoryImplResultStore()
        {
            _byTask = new ConcurrentDictionary<string, List<IImplResult>>();
        }

        #region IImplResultStore Members

        public void DeleteResults(IImplTaskExecution task)
        {
            List<IImplResult> list;
            // A task that never had results written has nothing to delete. The list is removed
            // from the dictionary before Delete runs on its items.
            if (!_byTask.TryRemove(task.DurableId.Instance, out list)) return;
            foreach (IResultDeletable deletable in list.OfType<IResultDeletable>())
            {
                deletable.Delete();
            }
        }

        public List<IImplResult> ReadResults(IImplTaskExecution task, ResultQueryFilter queryFilter, ConcurrentDictionary<string, WeakReference> implCache, IResultsProgressBarData progressData, out int completeResultCount)
        {
            if (task == null)
                throw new ArgumentNullException("task");

            List<IImplResult> list;
            if (!_byTask.TryGetValue(task.DurableId.Instance, out list))
            {
                completeResultCount = 0;
                return _emptyList;
            }

            // The count covers every stored result, including those filtered out because the cache
            // already holds them. For example, 5 stored results with 2 of them cached give a count
            // of 5 and a returned list of 3.
            completeResultCount = list.Count;
            return list.Where(r => !implCache.ContainsKey(r.UniqueId.ToString())).ToList();
        }

        public void Upgrade(Version fromVersion)
        {
            
        }

        public int WriteResults(IImplTaskExecution task, IEnumerable<IImplResult> resultCollection, Func<bool> abortOperationPredicate)
        {
            if (task == null)
                throw new ArgumentNullException("task");

            List<IImplResult> existing = _byTask.GetOrAdd(task.DurableId.Instance, x => new List<IImplResult>());
            // The id set is built once from the results stored before this call and is not updated
            // inside the loop.
            HashSet<string> existingIds = new HashSet<string>(existing.Select(x=>x.UniqueId.ToString()));
            int before = existing.Count;

            foreach (IImplResult resultItem in resultCollection)
            {
                if (!existingIds.Contains(resultItem.UniqueId.ToString()))
                {
                    existing.Add(resultItem);
                }

                // Every item must be a ResultImpl, or the cast throws InvalidCastException. The
                // loop below empties its pending-create queue and discards each item, since this
                // store writes nothing anywhere.
                ResultImpl impl = (ResultImpl)resultItem;
                IImplDataItem dirtyObject;
                
                while (impl.DequeuePendingCreate(out dirtyObject))
                {
                }
            }

            // Returns how many results were added, not how many were passed in. For example, 3
            // stored results and 4 written, one of them already present, give 6 minus 3, which is
            // 3.
            return existing.Count - before;
        }

        public void FlushResults()
        {
        }

        public void Dispose()
        {
            // Drops the results of every task at once.
            _byTask.Clear();
        }

        #endregion
    }
}
