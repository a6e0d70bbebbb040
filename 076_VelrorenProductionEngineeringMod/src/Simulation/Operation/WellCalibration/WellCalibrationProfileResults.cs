/*
 * Sorts tabular calibration output into three sets of arrays: original, optimized and normalized,
 * each keyed by the array's DictionaryKey. The constructor fills the first two from one batch, and
 * AddNormalizedRunItems fills the third later and sets HasNormalizedResults.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration
{
  public class WellCalibrationProfileResults
  {
    public const string OriginalName = "1";

    public const string NormalizedName = "3";

    private readonly Dictionary<string, ArrayDimension> origialArrays = new Dictionary<string, ArrayDimension>();
    
    private readonly Dictionary<string, ArrayDimension> optimizedArrays = new Dictionary<string, ArrayDimension>();

    private readonly Dictionary<string, ArrayDimension> normalizedArrays = new Dictionary<string, ArrayDimension>();

    public WellCalibrationProfileResults(IEnumerable<TabularDataItem> items)
    {
      foreach (var item in items)
      {
        // Any item whose name is not OriginalName goes to the optimized set, including one named
        // NormalizedName.
        var dictionary = item.Name.Equals(OriginalName) ? this.origialArrays : this.optimizedArrays;
        foreach (var array in item.ValueArrays)
        {
          // TryAdd keeps the first array seen for a DictionaryKey and drops later ones without
          // error.
          dictionary.TryAdd(array.DictionaryKey, array);
        }
      }
    }

    public void AddNormalizedRunItems(IEnumerable<TabularDataItem> items)
    {
      int arrayCount = 0;
      foreach (var item in items)
      {
        foreach (var array in item.ValueArrays)
        {
          arrayCount++;
          this.normalizedArrays.TryAdd(array.DictionaryKey, array);
        }
      }

      // The count covers arrays seen, not arrays stored, so duplicates still count; a later call
      // with no arrays sets the flag to false even though earlier arrays remain.
      this.HasNormalizedResults = arrayCount > 0;
    }

    public IReadOnlyDictionary<string, ArrayDimension> OriginalArrays => this.origialArrays;

    public IReadOnlyDictionary<string, ArrayDimension> OptimizedArrays => this.optimizedArrays;

    public IReadOnlyDictionary<string, ArrayDimension> NormalizedArrays => this.normalizedArrays;

    public bool HasNormalizedResults { get; private set; }
  }
}
