/*
 * Accumulates values of any type. Combining keeps the first pair's value, and expanding passes the
 * value through unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Ofm.Api.Internals
{
  internal class FirstValueAccumulator<T> : IValueAccumulator<T>
  {
    T IValueAccumulator<T>.Combine(IEnumerable<KeyValuePair<ResultTimePeriod,T>> data, ITimePeriod destinationTimePeriod)
    {
      return data.FirstOrDefault().Value; // value will be default when data is empty...
    }
    T IValueAccumulator<T>.Expand(ResultTimePeriod sourceTimePeriod, T value, ITimePeriod destinationTimePeriod)
    {
      return value;
    }
  }
}
