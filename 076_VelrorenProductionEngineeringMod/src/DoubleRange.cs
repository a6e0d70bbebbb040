/*
 * A closed interval of doubles whose constructor orders the endpoints so that Start is never above
 * End. IsValid records whether both endpoints are numbers. The inclusive and exclusive membership
 * tests and the overlap test compare values through DataHelper's tolerant comparisons, using
 * NumOfToleranceDigits, which defaults to 5.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class DoubleRange
    {
        private readonly double _start;
        private readonly double _end;
        private readonly bool _isValid;

        public int NumOfToleranceDigits { get; set; } = 5;
        public DoubleRange(double start, double end)
        {
            // double.CompareTo ranks NaN below every number, so a NaN endpoint always ends up in
            // Start. Equal endpoints take the swap branch, which has no effect.
            if (start.CompareTo(end) < 0)
            {
                _start = start;
                _end = end;
            }
            else
            {
                _start = end;
                _end = start;
            }

            _isValid = DataHelper.IsNotNaN(
                Start) && DataHelper.IsNotNaN(
                End);
        }

        public double Start => _start;

        public bool StartEqualsEnd => DataHelper.AlmostEqual(Start, End);

        public double End => _end;

        public bool IsValid => _isValid;

        public bool IsWithin(double value)
        {
            if (DataHelper.IsNaN(value))
            {
                return false;
            }
            // Both ends are inclusive, within the tolerance DataHelper applies for
            // NumOfToleranceDigits.
            return DataHelper.AlmostLessThanOrEqualTo(Start, value, NumOfToleranceDigits)
                &&
                   DataHelper.AlmostGreaterThanOrEqualTo(End, value, NumOfToleranceDigits);
        }

        public bool IsWithin(EquipmentLocation location)
        {
            if (location == null) return false;

            double value = location.Depth;

            return IsWithin(value);
        }

        /// <summary>
        /// An empty sequence returns true because no value fails the test.
        /// </summary>
        public bool IsWithin(IEnumerable<double> values)
        {
            foreach (var value in values)
                if (!IsWithin(value))
                    return false;

            return true;
        }

        public bool IsWithinExcludingStartEnd(double value)
        {
            if (DataHelper.IsNaN(value))
            {
                return false;
            }
            return DataHelper.AlmostLessThan(Start, value, NumOfToleranceDigits)
                && DataHelper.AlmostGreaterThan(End, value, NumOfToleranceDigits);
        }

        /// <summary>
        /// Both directions are needed so that containment counts as overlap. For this=[2,3] and
        /// range=[0,10], neither 0 nor 10 lies in [2,3], but 2 lies in [0,10]. Ranges that only
        /// touch at an endpoint overlap because IsWithin is inclusive.
        /// </summary>
        public bool Overlap(DoubleRange range)
        {
            return IncludeOrPartialInclude(range)
                || range.IncludeOrPartialInclude(this);
        }

        protected bool IncludeOrPartialInclude(DoubleRange otherRange)
        {
            return IsWithin(otherRange.Start) || IsWithin(otherRange.End);
        }
    }
}
