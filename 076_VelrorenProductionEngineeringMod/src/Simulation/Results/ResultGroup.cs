/*
 * Holds result cases keyed by case id in a concurrent dictionary. When a case or a whole group
 * arrives with an id that is already present, it is merged into the stored case instead of
 * replacing it.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
  public class ResultGroup
  {
    public ResultGroup(int id, string name)
    {
      this.Id = id;
      // Blank names fall back to the id, so id 3 gives "Group 3".
      if (string.IsNullOrWhiteSpace(name))
        this.Name = "Group " + id.ToString(CultureInfo.CurrentUICulture);
      else
        this.Name = name;
    }

    private readonly ConcurrentDictionary<int, ResultCase> results = new ConcurrentDictionary<int, ResultCase>();

    public string Name { get; }

    public int Id { get; }

    public IEnumerable<int> SortedCaseIds
    {
      // Ids are re-sorted ascending on every read.
      get { return this.results.Keys.OrderBy(i => i); }
    }

    public System.Collections.Generic.ICollection<ResultCase> Cases
    {
      get { return results.Values; }
    }

    internal ResultGroup AddCase(ResultCase resultCase)
    {
      var computedResultCase = resultCase;
      // ConcurrentDictionary may run the update delegate more than once under contention, so
      // MergeWith can be called repeatedly.
      this.results.AddOrUpdate(
        computedResultCase.Id,
        x => computedResultCase,
        (x, y) => y.MergeWith(computedResultCase));

      return this;
    }

    /// <summary>
    /// Only the other group's cases are taken; its name and id are ignored.
    /// </summary>
    public ResultGroup MergeWith(ResultGroup otherGroup)
    {
      foreach (var cases in otherGroup.results)
      {
        var caseCapture = cases.Value;
        results.AddOrUpdate(
          cases.Key,
          x => caseCapture,
          (x, y) => y.MergeWith(caseCapture));
      }

      return this;
    }

    public IEnumerable<ResultCase> SelectCases(IEnumerable<int> caseIds)
    {
      // Order follows caseIds, and unknown ids are skipped silently.
      foreach (int i in caseIds)
      {
        ResultCase caseResult;

        if (results.TryGetValue(i, out caseResult))
        {
          yield return caseResult;
        }
      }
    }
  }
}
