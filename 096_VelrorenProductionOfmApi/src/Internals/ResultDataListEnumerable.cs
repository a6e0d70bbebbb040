/*
 * Presents an inclusive index slice of two parallel lists, sample times and values, as (period,
 * value) pairs; each period pairs a sample time with one shared period length. The constructor
 * checks the bounds once. After that, enumeration reads the stored list references lazily, so
 * changes made to those lists later show through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Velroren.Production.Ofm.Api.Internals
{
  internal class ResultDataListEnumerable<T> : IEnumerable<KeyValuePair<ResultTimePeriod,T>>
  {
    IList<DateTime> _sampleTimes;
    ResultTimePeriodLength _periodLength;
    IList<T> _values;
    int _firstIndex;
    int _lastIndex;

    internal ResultDataListEnumerable(IList<DateTime> sampleTimes, ResultTimePeriodLength periodLength, IList<T> values, int firstIndex, int lastIndex)
    {
      if (sampleTimes == null) throw new ArgumentNullException("timePeriods");
      if (values == null) throw new ArgumentNullException("values");
      if (firstIndex < 0) throw new ArgumentOutOfRangeException("firstIndex", "Index is negative.");
      if (lastIndex < 0) throw new ArgumentOutOfRangeException("lastIndex", "Index is negative.");
      // Both indices are inclusive, so firstIndex equal to lastIndex yields one pair, and an empty
      // slice cannot be expressed.
      if (firstIndex > lastIndex) throw new ArgumentException("'firstIndex' and 'lastIndex' parameters appear reversed: firstIndex > lastIndex");
      // lastIndex must be a valid index in both lists; for example, lastIndex 4 needs at least 5
      // entries in each.
      if (sampleTimes.Count <= lastIndex) throw new ArgumentOutOfRangeException("timePeriods", "There are too few values in time period list.");
      if (values.Count <= lastIndex) throw new ArgumentOutOfRangeException("values", "There are too few values in vaue list.");

      _sampleTimes = sampleTimes;
      _periodLength = periodLength;
      _values = values;
      _firstIndex = firstIndex;
      _lastIndex = lastIndex;
    }

    IEnumerator<KeyValuePair<ResultTimePeriod, T>> IEnumerable<KeyValuePair<ResultTimePeriod,T>>.GetEnumerator()
    {
      Contract.Ensures(Contract.Result<IEnumerator<T>>() != null);
      // Builds a fresh ResultTimePeriod for every index on each enumeration, and nothing is cached
      // between passes.
      for (int i = _firstIndex; i <= _lastIndex; ++i)
        yield return new KeyValuePair<ResultTimePeriod, T>(new ResultTimePeriod(_sampleTimes[i], _periodLength), _values[i]);
    }

    /// <summary>
    /// The non-generic enumerator yields the same pairs, boxed, so untyped callers see identical
    /// data.
    /// </summary>
    IEnumerator IEnumerable.GetEnumerator()
    {
      Contract.Ensures(Contract.Result<IEnumerator>() != null);
      for (int i = _firstIndex; i <= _lastIndex; ++i)
        yield return new KeyValuePair<ResultTimePeriod, T>(new ResultTimePeriod(_sampleTimes[i], _periodLength), _values[i]);
    }
  }
}
