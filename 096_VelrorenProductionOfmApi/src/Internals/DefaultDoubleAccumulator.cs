/*
 * Combines double results by summing the values of all source periods while skipping NaN, and
 * expands a value by passing it unchanged to the destination period.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Api.Internals
{
  internal class DefaultDoubleAccumulator : IValueAccumulator<double>
  {
    public double Combine(IEnumerable<KeyValuePair<ResultTimePeriod,double>> data, ITimePeriod destinationTimePeriod)
    {
      // Empty input, or input that is all NaN, sums to 0.
      return (from pair in data where double.IsNaN(pair.Value) == false select pair.Value).Sum();
    }
    double IValueAccumulator<double>.Expand(ResultTimePeriod sourceTimePeriod, double value, ITimePeriod destinationTimePeriod)
    {
      return value;
    }
  }
}
