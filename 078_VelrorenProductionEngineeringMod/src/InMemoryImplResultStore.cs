using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.ModelConverter
{
	/// <summary>
	/// In-memory result store; results are not persisted.
	/// 
	/// We don't need result storing for conversion.
	/// </summary>
	class InMemoryImplResultStore : IImplResultStore, IDisposable
	{
		/// <summary>
		/// task will have key, the results are corrsponding to the task
		/// </summary>
		private readonly ConcurrentDictionary<string, List<IImplResult>> resultsByTask;

		#region "store"

		/// <summary>
		/// Dummy results list to return when task not contained in container
		/// </summary>
		private readonly List<IImplResult> emptyResults = new List<IImplResult>();

		/// <summary>
		/// constructor
		/// </summary>
		public InMemoryImplResultStore()
		{
			// Keyed by the task's durable instance id, so two task objects with the same id share
			// one result list.
			this.resultsByTask = new ConcurrentDictionary<string, List<IImplResult>>();
		}

		#endregion

		#region IImplResultStore Members

		public void DeleteResults(IImplTaskExecution task)
		{
			// Remove results from collection if exists
			List<IImplResult> results;
			// Removing a task that has no results is a no-op, not an error.
			resultsByTask.TryRemove(task.DurableId.Instance, out results);
		}

		public List<IImplResult> ReadResults(IImplTaskExecution task, ResultQueryFilter queryFilter, ConcurrentDictionary<string, WeakReference> implCache, IResultsProgressBarData progressData, out int completeResultCount)
		{
			// Check input
			if (task == null)
			{
				throw new ArgumentNullException("task");
			}

			// Check if there are results for this task
			List<IImplResult> results;
			// Unknown tasks get the shared empty list with a count of zero; callers must not add
			// to it, or every later miss would see those items.
			if (!resultsByTask.TryGetValue(task.DurableId.Instance, out results))
			{
				completeResultCount = 0;
				return emptyResults;
			}

			// Return those results that are not in the cache already
			completeResultCount = results.Count;
			// The complete count is the total stored for the task, while the returned list leaves
			// out results whose unique id is already in the cache. With 5 stored and 2 cached, the
			// count is 5 and 3 are returned.
			return results.Where(r => !implCache.ContainsKey(r.UniqueId.ToString())).ToList();
		}

		public void Upgrade(Version fromVersion)
		{
		}

		/// <summary>
		/// Only the first result with a given unique id is kept; later duplicates are ignored. The
		/// return value is the number actually added.
		/// </summary>
		public int WriteResults(IImplTaskExecution task, IEnumerable<IImplResult> resultCollection, Func<bool> abortOperationPredicate)
		{
			// Check input
			if (task == null)
			{
				throw new ArgumentNullException("task");
			}

			// Check if there are results for this task
			List<IImplResult> results = resultsByTask.GetOrAdd(task.DurableId.Instance, x => new List<IImplResult>());

			// Store results, return those added now
			HashSet<string> existingUniqueIds = new HashSet<string>(results.Select(x => x.UniqueId.ToString()));
			int oldCount = results.Count;
			foreach (IImplResult result in resultCollection)
			{
				// The id set is built once before the loop, so two results with the same id inside
				// one call are both added.
				if (!existingUniqueIds.Contains(result.UniqueId.ToString()))
				{
					results.Add(result);
				}
				// Every result must be a ResultImpl, or the cast throws. Pending creates are
				// drained even for skipped duplicates.
				var resultImpl = (ResultImpl)result;

				IImplDataItem dataItem;
				while (resultImpl.DequeuePendingCreate(out dataItem)) ;
			}
			return results.Count - oldCount;
		}

		public void FlushResults()
		{
		}

		public void Dispose()
		{
			this.resultsByTask.Clear();
		}
		#endregion
	}
}
