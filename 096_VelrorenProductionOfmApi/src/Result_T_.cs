using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Velroren.Production.Ofm.Api
{

    /// <summary>
    /// Represents the result of an evaluation of a <see cref="Variable"/> or ad hoc variable expression in an <see cref="Entity"/> or expression series, at a series of times.
    /// </summary>
    /// <remarks>
    /// It is expected that consecutive homogenously time-spaced samples take advantage of sequential state to obtain good performance
    /// in multiple consecutive calls to <see cref="TryGetValueAtTimePeriod(ITimePeriod,IValueAccumulator{T},out T)"/>.
    /// </remarks>
    /// <typeparam name="T">The .NET data type of the parameter. Must be <c>double</c>, <c>DateTime</c>, or <c>String</c>.</typeparam>
    [DataContract]
    public sealed class Result<T> : Result
    {
        #region Data members

        /// <summary>
        /// Holds the values in the same order and with the same count as sampleTimeData. The
        /// constructor enforces the equal count.
        /// </summary>
        [DataMember(Order = 0)]
        IList<T> _values;

        /// <summary>
        /// Cursor left after the last period lookup so that the next lookup for a later period can
        /// start there. It is not serialized and not synchronized, so concurrent lookups on one
        /// result interfere.
        /// </summary>
        int _iStart2;

        #endregion

        internal Result() { }

        internal Result(ushort workspaceId, ResultTimePeriodLength periodLength, Entity entity, Variable variable, IList<DateTime> sampleTimes, IList<T> values)
            : base(workspaceId, periodLength, entity, variable, sampleTimes)
        {
            // A null value list throws here. An empty pair of lists is accepted.
            if (sampleTimes == null)
                throw new ArgumentNullException("sampleTimes");
            if (values == null)
                throw new ArgumentNullException("values");
            if (sampleTimes.Count != values.Count)
                throw new ArgumentException("Display time and value arrays must be of the same size.");

            _values = values;
        }

        public IEnumerable<T> Values
        {
            get { return _values; }
        }

        public T GetFirstValueOrDefault()
        {
            if (Count > 0)
            {
                return _values[0];
            }
            else
            {
                return DefaultValue();
            }

        }

        /// <summary>
        /// Double results use NaN as the missing-value marker. Other types use default(T), which is
        /// null for string and DateTime.MinValue for DateTime.
        /// </summary>
        public T DefaultValue()
        {
            if (Type.GetTypeCode(typeof(T)) == System.TypeCode.Double)
            {
                return (T) (object) double.NaN;
            }
            return default(T);
        }

        public T GetValueAtTime(DateTime time)
        {
            // Finds exact sample times only. Copies the whole time list on each call, so calls
            // cost O(n). A time inside a period but not equal to its sample time gives
            // DefaultValue.
            var index = Array.BinarySearch(sampleTimeData.ToArray(), time);

            if (index < 0)
            {
                return DefaultValue();
            }

            return _values[index];
        }

        public bool TryGetValueAtTimePeriod(ITimePeriod tryTimePeriod, IValueAccumulator<T> accumulator, out T requestedValue)
        {
            if (tryTimePeriod == null)
            {
                throw new ArgumentNullException("tryTimePeriod");
            }

            if (accumulator == null)
            {
                throw new ArgumentNullException("accumulator");
            }

            requestedValue = DefaultValue();

            // Periods that fall wholly outside Begin..End return false and keep requestedValue at
            // the default.
            if (tryTimePeriod.End < Begin)
            {
                return false;
            }

            if (tryTimePeriod.Begin > End)
            {
                return false;
            }

            if (Count.Equals(0))
            {
                return false;
            }

            // The cursor can pass Count after a lookup that reached the last sample. Resetting it
            // to 0 keeps the sampleTimeData index below in range.
            if (_iStart2 >= Count)
            {
                _iStart2 = 0;
            }

            // A requested period that starts at or before the series start matches the first
            // sample even if the loop below finds nothing.
            var iFound = tryTimePeriod.Begin <= Begin ? 0 : -1;

            var currentResultPeriod = new ResultTimePeriod(sampleTimeData[_iStart2], PeriodLength);

            // Restart the search from the first sample when the requested period begins before the
            // sample where the previous search stopped.
            var iStart = tryTimePeriod.Begin < currentResultPeriod.Begin ? 0 : _iStart2;

            for (; iStart < Count; iStart++)
            {
                var iStartResultPeriod = new ResultTimePeriod(sampleTimeData[iStart], PeriodLength);

                if (tryTimePeriod.End < iStartResultPeriod.Begin)
                {
                    break;
                }

                // The first sample period that ends at or after the requested start is the first
                // one that overlaps the request.
                if (tryTimePeriod.Begin <= iStartResultPeriod.End)
                {
                    iFound = iStart;
                    break;
                }
            }

            if (iFound < 0)
            {
                return false;
            }

            var iEnd = iFound;

            // Starts after iStart, which is the matched index when the loop broke on a match. Each
            // later sample whose period begins by the requested end extends the span.
            for (var i = iStart + 1;i < Count;i++)
            {
                var nextResultPeriod = new ResultTimePeriod(sampleTimeData[i], PeriodLength);

                if (nextResultPeriod.Begin > tryTimePeriod.End)
                {
                    break;
                }
                else
                {
                    iEnd = i;
                }
            }

            // The next lookup resumes after the last sample used here. Requests in ascending order
            // therefore scan each sample about once.
            _iStart2 = iEnd + 1;

            if (iEnd < 0)
            {
                return false;
            }

            // An exact period match returns the stored value unchanged. A single partly
            // overlapping period is scaled by the accumulator's Expand. Several periods are merged
            // by Combine.
            if (iFound == iEnd)
            {
                var resultPeriod = new ResultTimePeriod(sampleTimeData[iFound], PeriodLength);
                if (resultPeriod.Begin == tryTimePeriod.Begin && resultPeriod.End == tryTimePeriod.End)
                {
                    requestedValue = _values[iFound];
                }
                else
                {
                    requestedValue = accumulator.Expand(resultPeriod, _values[iFound], tryTimePeriod);
                }
            }
            else
            {
                requestedValue = accumulator.Combine(
                    new Velroren.Production.Ofm.Api.Internals.ResultDataListEnumerable<T>(sampleTimeData, PeriodLength, _values, iFound, iEnd), tryTimePeriod);
            }

            return true;
        }

        /// <summary>
        /// Resamples between the first and last sample times at the new period length, using the
        /// default accumulator for each period. An empty result throws from First(). AllRows and
        /// Auto keep the current length.
        /// </summary>
        public Result<T> ConvertTimePeriodTo(ResultTimePeriodLength period)
        {
            if (period == ResultTimePeriodLength.AllRows || period == ResultTimePeriodLength.Auto)
            {
                period = PeriodLength;
            }
            var sampleTimes = new Internals.SyntheticTimes(sampleTimeData.First(), sampleTimeData.Last(), period);
            var values = new T[sampleTimes.Count()];
            var i = 0;
            var workResult = this;
            foreach (var timePeriod in sampleTimes.Select(syntheticTime => new ResultTimePeriod(syntheticTime, period)))
            {
                T result;
                // The return flag is ignored, so periods with no data hold DefaultValue, which is
                // NaN for double.
                workResult.TryGetValueAtTimePeriod(timePeriod, out result);
                values[i] = result;
                i++;
            }

            return new Result<T>(_workspaceId, period, Entity, Variable, sampleTimes, values);
        }

        public T GetValueAtTimePeriod(ITimePeriod timePeriod, IValueAccumulator<T> accumulator)
        {
            T result;
            TryGetValueAtTimePeriod(timePeriod, accumulator, out result);
            return result;
        }

        public T GetValueAtTimePeriod(ITimePeriod timePeriod)
        {
            return GetValueAtTimePeriod(timePeriod, ValueAccumulator.Default<T>());
        }

        public bool TryGetValueAtTimePeriod(ITimePeriod timePeriod, out T requestedValue)
        {
            return TryGetValueAtTimePeriod(timePeriod, ValueAccumulator.Default<T>(), out requestedValue);
        }

        public T GetValueAt(int index)
        {
            return _values[index];
        }

        #region ResultValues overrides and additions

        public override ResultValueTypeCode TypeCode
        {
            // Casts the framework TypeCode number directly, so the ResultValueTypeCode members
            // must use the same numbers.
            get { return (ResultValueTypeCode) Type.GetTypeCode(typeof (T)); }
        }

        public override IEnumerable<object> ValuesAsObjects
        {
            get { return _values.Cast<object>(); }
        }

        #endregion
    }

    public static class TimePeriodExtensions
    {
        /// <summary>
        /// Tests whether the specified date is part of the specified time period, including the start and end times and dates.
        /// </summary>
        /// <param name="timePeriod">This time period.</param>
        /// <param name="candidate">The date-time to test for containment.</param>
        /// <returns><c>true</c> if the time period contains <c>candidate</c>.</returns>
        public static bool Contains(this ITimePeriod timePeriod, DateTime candidate)
        {
            // Both ends are inclusive. A time equal to End counts as inside.
            return candidate >= timePeriod.Begin && candidate <= timePeriod.End;
        }

        /// <summary>
        /// Tests whether <c>candidate</c> is entirely contained within this time period.
        /// </summary>
        /// <param name="timePeriod">This time period.</param>
        /// <param name="candidate">The time period to test for containment.</param>
        /// <returns><c>true</c> if the <c>candidate</c> time period is entirely contained within this time period.</returns>
        public static bool Contains(this ITimePeriod timePeriod, ITimePeriod candidate)
        {
            // A candidate identical to this period counts as contained.
            return candidate.Begin >= timePeriod.Begin && candidate.End <= timePeriod.End;
        }
    }
}
