/*
 * Keeps task results in memory, one list per task, keyed by the task's DurableId.Instance.
 * WriteResults appends results not yet stored, ReadResults returns those absent from the caller's
 * cache, and DeleteResults and Dispose drop one list or all of them.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Linq;

  using Velroren.Production.Engineering.CommonInterfaces;
  using Velroren.Production.Engineering.Model.Infrastructure.Data;
  using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;



  internal class ImplResultStore : IImplResultStore
  {
    private readonly ConcurrentDictionary<string, List<IImplResult>> templates;

    public ImplResultStore()
    {
      this.templates = new ConcurrentDictionary<string, List<IImplResult>>();

    }

    /// <summary>
    /// One shared list returned by ReadResults for every task without stored results.
    /// </summary>
    private readonly List<IImplResult> Empty = new List<IImplResult>();
    public void DeleteResults(IImplTaskExecution task)
    {
      List<IImplResult> dummy;
      this.templates.TryRemove(task.DurableId.Instance, out dummy);

    }

    public List<IImplResult> ReadResults(IImplTaskExecution task, ResultQueryFilter queryFilter, ConcurrentDictionary<string, System.WeakReference> implCache, IResultsProgressBarData progressData, out int completeResultCount)
    {
      if (task == null)
      {
        throw new System.ArgumentNullException(CoreResourceStrings.TaskArgumentIsNull);
      }

      List<IImplResult> implResults;
      if (!this.templates.TryGetValue(task.DurableId.Instance, out implResults))
      {
        completeResultCount = 0;
        return this.Empty;
      }
      else
      {
        // The count covers every stored result, while the returned list omits those whose UniqueId
        // string is a key of implCache. With 5 stored and 2 cached, it reports 5 and returns 3.
        completeResultCount = implResults.Count;
        return implResults.Where(r => !implCache.ContainsKey(r.UniqueId.ToString())).ToList();
      }
    }

    public void Upgrade(System.Version fromVersion)
    {
    }

    public int WriteResults(IImplTaskExecution task, IEnumerable<IImplResult> resultCollection, System.Func<bool> abortOperationPredicate)
    {
      if (task == null)
      {
        throw new System.ArgumentNullException(CoreResourceStrings.TaskArgumentIsNull);
      }

      List<IImplResult> implResults = this.templates.GetOrAdd(task.DurableId.Instance, x => new List<IImplResult>());
      // Built from results stored before this call, so incoming results already written earlier
      // are skipped.
      HashSet<string> implResultIds = new HashSet<string>(implResults.Select(x => x.UniqueId.ToString()));
      int countBefore = implResults.Count;
      foreach (IImplResult result in resultCollection)
      {
        // Avoid duplicates
        if (!implResultIds.Contains(result.UniqueId.ToString()))
        {
          implResults.Add(result);
        }

        // Every incoming result must be a ResultImpl or the cast throws. Its pending-create queue
        // is drained and the items discarded, whether or not the result was added.
        ResultImpl resultImpl = (ResultImpl)result;
        IImplDataItem pending;
        while (resultImpl.DequeuePendingCreate(out pending))
        {
        }
      }

      // With 3 stored and 4 written, 1 of them already stored, this returns 3.
      return (implResults.Count - countBefore);
    }

    public void FlushResults()
    {
    }

    public void Dispose()
    {
      this.templates.Clear();
    }
  }
}
