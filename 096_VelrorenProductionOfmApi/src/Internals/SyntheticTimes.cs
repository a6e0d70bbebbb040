/*
 * Represents an evenly spaced series of sample times as a read-only list that is computed on
 * demand from a start time, a period length and a count, so no individual times are stored. The
 * nth time comes from ResultTimePeriod.AddPeriods applied to the start time and n, and indexing,
 * searching, copying and enumeration all derive times this way. One constructor takes the count
 * directly, and the other derives it from two dates. The factory methods snap the start to the
 * beginning of its period before building a series, and only the three data members are
 * serialized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api.Internals
{
  [DataContract]
  internal class SyntheticTimes : IList<DateTime>
  {
    [DataMember(Order = 0)]
    private DateTime _startTime;
    [DataMember(Order = 1)]
    private ResultTimePeriodLength _periodLength;
    [DataMember(Order = 2)]
    private int _count;

    internal SyntheticTimes(DateTime startTime, ResultTimePeriodLength periodLength, int count)
    {
      // A count of zero gives an empty series.
      if (count < 0)
        throw new ArgumentException("Synthetic time count must not be negative.", "count");
      _startTime = startTime;
      _periodLength = periodLength;
      _count = count;
    }

    /// <summary>
    /// Counts the periods from startTime to endTime inclusively, and accepts the two dates in
    /// either order; the start time is kept as given, not snapped to a period boundary.
    /// </summary>
    internal SyntheticTimes(DateTime startTime, DateTime endTime, ResultTimePeriodLength periodLength)
    {
      TimeSpan span = endTime.Subtract(startTime);
      // Calendar lengths count boundaries crossed using year, half, quarter and month numbers and
      // ignore the day, while Day, Hour, Minute and Second count elapsed time.
      switch (periodLength)
      {
        case ResultTimePeriodLength.Year: _count = endTime.Year - startTime.Year; break;
        case ResultTimePeriodLength.HalfYear:
          {
            int startH = startTime.Month > 6 ? 2 : 1;
            int endH = endTime.Month > 6 ? 2 : 1;
            // Halves are numbered year*2+half; for example, 2020-03 to 2021-08 gives 4044 - 4041 =
            // 3, which becomes 4 periods after the final increment.
            _count = endTime.Year * 2 + endH - (startTime.Year * 2 + startH);
          } break;
        case ResultTimePeriodLength.Quarter:
          {
            int startQ = startTime.Month > 9 ? 4 : startTime.Month > 6 ? 3 : startTime.Month > 3 ? 2 : 1;
            int endQ = endTime.Month > 9 ? 4 : endTime.Month > 6 ? 3 : endTime.Month > 3 ? 2 : 1;
            // For example, 2020-02 (Q1) to 2020-08 (Q3) gives 2, which becomes 3 periods after the
            // final increment.
            _count = endTime.Year * 4 + endQ - (startTime.Year * 4 + startQ);
          } break;
        // For example, 2020-11 to 2021-02 gives 24254 - 24251 = 3, so the series holds 4 months.
        case ResultTimePeriodLength.Month: _count = endTime.Year * 12 + endTime.Month - (startTime.Year * 12 + startTime.Month); break;
        // The cast truncates toward zero, so a span of 1 day 23 hours counts as 1 and yields 2
        // periods.
        case ResultTimePeriodLength.Day: _count = (int)span.TotalDays; break;
        case ResultTimePeriodLength.Hour: _count = (int)span.TotalHours; break;
        case ResultTimePeriodLength.Minute: _count = (int)span.TotalMinutes; break;
        case ResultTimePeriodLength.Second:
        // Instant counts elapsed seconds, the same as Second.
        case ResultTimePeriodLength.Instant:
          _count = (int)span.TotalSeconds; break;

        // Infinity is grouped with unlisted values and rejected.
        case ResultTimePeriodLength.Infinity:
        default:
          throw new ArgumentOutOfRangeException("periodLength");
      }
      // A negative count means endTime precedes startTime. The sign is flipped and the earlier
      // date becomes the start, so the series always runs forward.
      if (_count < 0)
      {
        _count *= -1;
        _startTime = endTime;
      }
      else
        _startTime = startTime;
      // Adds one so that the end period is included; two dates in the same period give that one
      // period.
      _count += 1;
      _periodLength = periodLength;
    }

    internal static SyntheticTimes MakeYearlyTimes(int startYear, int count)
    {
      return new SyntheticTimes(new DateTime(startYear, 1, 1), ResultTimePeriodLength.Year, count);
    }

    internal static SyntheticTimes MakeHalfYearlyTimes(int startYear, int startMonth, int count)
    {
      // Months 7 to 12 map to the July half and all other months map to January, always on day 1.
      int month = startMonth > 6 ? 7 : 1;
      return new SyntheticTimes(new DateTime(startYear, month, 1), ResultTimePeriodLength.HalfYear, count);
    }

    internal static SyntheticTimes MakeQuarterlyTimes(int startYear, int startMonth, int count)
    {
      // Snaps the month to the first month of its quarter; for example, 8 becomes 7 and 3 becomes
      // 1.
      int month = startMonth > 9 ? 10 : startMonth > 6 ? 7 : startMonth > 3 ? 4 : 1;
      return new SyntheticTimes(new DateTime(startYear, month, 1), ResultTimePeriodLength.Quarter, count);
    }

    internal static SyntheticTimes MakeMonthlyTimes(int startYear, int startMonth, int count)
    {
      // The month is used as given, so DateTime rejects values outside 1 to 12.
      return new SyntheticTimes(new DateTime(startYear, startMonth, 1), ResultTimePeriodLength.Month, count);
    }

    internal static SyntheticTimes MakeDailyTimes(int startYear, int startMonth, int startDay, int count)
    {
      return new SyntheticTimes(new DateTime(startYear, startMonth, startDay), ResultTimePeriodLength.Day, count);
    }



    #region Implementation of IList<DateTime>, read-only so much of it is deliberately NIL

    /// <summary>
    /// Performs a linear scan against each generated time and counts only an exact DateTime match,
    /// so a time that falls inside a period but not on its start is not found.
    /// </summary>
    int IList<DateTime>.IndexOf(DateTime item)
    {
      Contract.Ensures(Contract.Result<int>() >= -1);
      Contract.Ensures(Contract.Result<int>() < ((ICollection<DateTime>)this).Count);
      for (int n = 0; n < _count; ++n)
      {
        if (item == ResultTimePeriod.AddPeriods(_startTime, _periodLength, n))
          return n;
      }
      return -1;
    }

    /// <summary>
    /// Insert, RemoveAt, the indexer setter, Add, Clear and Remove all throw NotSupportedException;
    /// a different series needs a new instance.
    /// </summary>
    void IList<DateTime>.Insert(int index, DateTime item)
    {
      Contract.Requires(index >= 0);
      Contract.Requires(index <= ((ICollection<DateTime>)this).Count);
      throw new NotSupportedException("Sample time collection is read-only.");
    }

    void IList<DateTime>.RemoveAt(int index)
    {
      Contract.Requires(index >= 0);
      Contract.Requires(index < ((ICollection<DateTime>)this).Count);
      int n = ((ICollection<DateTime>)this).Count;
      throw new NotSupportedException("Sample time collection is read-only.");
    }

    /// <summary>
    /// Each time is computed on demand. The explicit range check throws for indexes outside 0 to
    /// count-1 independently of the contract annotations.
    /// </summary>
    DateTime IList<DateTime>.this[int index]
    {
      get
      {
        Contract.Requires(index >= 0);
        Contract.Requires(index < ((ICollection<DateTime>)this).Count);
        if (index < 0 || index >= _count)
          throw new ArgumentOutOfRangeException();
        DateTime result = ResultTimePeriod.AddPeriods(_startTime, _periodLength, index);
        return result;
      }
      set
      {
        Contract.Requires(index >= 0);
        Contract.Requires(index < ((ICollection<DateTime>)this).Count);
        throw new NotSupportedException("Sample time collection is read-only.");
      }
    }

    void ICollection<DateTime>.Add(DateTime item)
    {
      int n = ((ICollection<DateTime>)this).Count;
      throw new NotSupportedException("Sample time collection is read-only.");
    }

    void ICollection<DateTime>.Clear()
    {
      throw new NotSupportedException("Sample time collection is read-only.");
    }

    /// <summary>
    /// Uses the same exact-match linear scan as IndexOf.
    /// </summary>
    bool ICollection<DateTime>.Contains(DateTime item)
    {
      Contract.Ensures(Contract.Result<bool>() == false || ((ICollection<DateTime>)this).Count > 0);
      for (int n = 0; n < _count; ++n)
      {
        if (item == ResultTimePeriod.AddPeriods(_startTime, _periodLength, n))
          return true;
      }
      return false;
    }

    void ICollection<DateTime>.CopyTo(DateTime[] array, int arrayIndex)
    {
      Contract.Requires(array != null);
      Contract.Requires(arrayIndex >= 0);
      Contract.Requires(arrayIndex <= array.Length - ((ICollection<DateTime>)this).Count);
      if (array == null) throw new ArgumentNullException("array");
      // Needs room for every time from arrayIndex on; for example, 3 times copied at index 2 need
      // an array length of at least 5.
      if (array.Length < arrayIndex + _count) throw new ArgumentException("Destination array is too small to contain all times.");
      for (int n = 0; n < _count; ++n)
        array[arrayIndex + n] = ResultTimePeriod.AddPeriods(_startTime, _periodLength, n);
    }

    int ICollection<DateTime>.Count { get { Contract.Ensures(Contract.Result<int>() >= 0);  return _count; } }

    bool ICollection<DateTime>.IsReadOnly { get { return true; } }

    bool ICollection<DateTime>.Remove(DateTime item)
    {
      int n = ((ICollection<DateTime>)this).Count;
      n = ((ICollection<DateTime>)this).Count - 1;
      throw new NotSupportedException("Sample time collection is read-only.");
    }

    /// <summary>
    /// Generates times lazily, so each enumeration recomputes the whole series.
    /// </summary>
    IEnumerator<DateTime> IEnumerable<DateTime>.GetEnumerator()
    {
      Contract.Ensures(Contract.Result<IEnumerator<DateTime>>() != null);
      for (int n = 0; n < _count; ++n)
        yield return ResultTimePeriod.AddPeriods(_startTime, _periodLength, n);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      Contract.Ensures(Contract.Result<IEnumerator>() != null);
      for (int n = 0; n < _count; ++n)
        yield return ResultTimePeriod.AddPeriods(_startTime, _periodLength, n);
    }

    #endregion Implementation of IList<DateTime>, read-only so much of it is deliberately NIL
  }
}
