/*
 * Represents a double interval that defaults to unbounded, and derives a rounded axis range around
 * given data. GetAxisRange picks a grid span from the order of magnitude of the mean when the
 * interval is narrow, or of its width when it is wide, then widens or shrinks that span to suit
 * the width. It centres an interval one span wide on the mean rounded to a half span, and for wide
 * data shifts it by powers of ten to keep margins. A window that fails to contain [min, max] is
 * discarded, leaving the unbounded default.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVOTOR.Utilities.Numerics
{
    public class NumberRange : ValueRange<double>
    {
        public const double DefaultMinimumSpan = 0.1;

        public NumberRange(
            double min = double.NegativeInfinity,
            double max = double.PositiveInfinity)
            : base()
        {
            Minimum = min;
            Maximum = max;
        }

        public NumberRange(IEnumerable<double> source)
            : base(source)
        { }

        /// <summary>
        /// Returns NaN for an inverted range, positive infinity when either end is infinite, and
        /// otherwise the plain width.
        /// </summary>
        public double Range
        {
            get
            {
                if (!IsValid())
                    // This range is invalid (Minimum > Maximum)
                    return double.NaN;

                if (!IsBounded())
                    return double.PositiveInfinity;

                return Maximum - Minimum;
            }
        }

        public bool IsBounded()
        {
            return !(double.IsInfinity(Minimum) || double.IsInfinity(Maximum));
        }

        public static bool IsBounded(double min, double max)
        {
            return !(double.IsInfinity(min) || double.IsInfinity(max));
        }

        public bool IsNarrow()
        {
            return IsNarrow(Minimum, Maximum);
        }

        /// <summary>
        /// This is a relative width test: [100, 100.05] has range 0.05 over mean 100.025, about
        /// 5e-4, so it is narrow. A zero mean makes the ratio infinite or NaN, and both compare
        /// false, so such ranges count as wide.
        /// </summary>
        public static bool IsNarrow(double min, double max)
        {
            var range = max - min;
            var mean = (min + max) / 2;
            if (Math.Abs(range / mean) < 1e-3)
                return true;

            return false;
        }

        public NumberRange GetAxisRange(double minSpan = DefaultMinimumSpan)
        {
            return GetAxisRange(Minimum, Maximum, minSpan);
        }

        /// <summary>
        /// Calculates axis range from range [min, max].
        /// </summary>
        /// <param name="min">A minimum value.</param>
        /// <param name="max">A maximum value.</param>
        /// <param name="minSpan">Minimum span.</param>
        /// <returns>An axis range.</returns>
        public static NumberRange GetAxisRange(double min, double max, double minSpan = DefaultMinimumSpan)
        {
            var result = new NumberRange();
            if (!IsBounded(min, max))
            {
                // Invalid range
                return result;
            }

            try
            {
                var range = max - min; // total range
                var mean = (min + max) / 2; // mean value of the total range
                // A base value from a value of the mean or the range
                var baseValue = Precision.AlmostEquals(mean, 0.0) ? (Math.Abs(min) + Math.Abs(max)) / 2 : Math.Abs(mean);
                var isNarrow = IsNarrow(min, max);
                var isWide = !isNarrow; // whether total range is wide or not
                if (isWide)
                {
                    baseValue = range;
                }

                var span = double.NaN;  // a span or distance between two grids

                double exp = double.NaN;
                if (Precision.AlmostEquals(baseValue, 0.0) ||
                    double.IsNaN(baseValue))
                {
                    // When the base value is zero, set a divide value as
                    // a minimum span.
                    span = minSpan;
                }
                else
                {
                    // Calculates order of magnitude of the range
                    exp = Math.Floor(Math.Log10(baseValue));

                    // Narrow data get a span one decade below the mean's magnitude, and wide data
                    // one decade above the width's magnitude, floored at minSpan only when that
                    // exponent is below 2. For [100, 100.05], exp 2 gives span 10, which is cut to
                    // 2 below, and the result is [99, 101].
                    if (isNarrow)
                    {
                        span = Math.Pow(10.0, exp - 1);
                        span = Math.Max(span, minSpan);
                    }
                    else if (exp >= 2)
                    {
                        span = Math.Pow(10.0, exp + 1);
                    }
                    else
                    {
                        span = Math.Pow(10.0, exp + 1);
                        span = Math.Max(span, minSpan);
                    }
                }

                // Tunes the span to the width: [3, 47] gives width 44 and span 100, which is left
                // unchanged since 44 lies between 40 and 80.
                if (range > span * 0.8)
                {
                    span *= 2.0;
                }
                else if (range < span * 0.16)
                {
                    span /= 5.0;
                }
                else if (range < span * 0.4)
                {
                    span /= 2.0;
                }

                // Rounds mean/span to the nearest half: a fractional part below 0.25 rounds down,
                // 0.25 up to 0.75 adds 0.5, and 0.75 or more adds 1. For [3, 47], the mean 25 over
                // span 100 gives 0.25, so the centre becomes 50 and the interval [0, 100].
                double t = mean / span;
                double ft = Math.Floor(t);
                t -= ft;

                if (t >= 0.5)
                {
                    ft += 0.5;
                    t -= 0.5;
                }

                if (t >= 0.25)
                {
                    ft += 0.5;
                    t -= 0.25;
                }

                ft = ft * span;
                var n = span / 2;
                var lower = ft - n;
                var upper = ft + n;

                if (isWide)
                {
                    // Move range to beautify the graph
                    var adjust = Math.Pow(10.0, exp);
                    // A negative lower bound is lifted by half a span when the data start at or
                    // above zero.
                    if (lower < 0.0)
                    {
                        if (Precision.AlmostEquals(min, 0.0) || min > 0)
                        {
                            lower += n;
                            upper += n;
                        }
                    }

                    // min and max are within [lower,upper]
                    if (min < lower && lower <= max && max <= upper)
                    {
                        // Only the upper part of the data fits, so the window moves down one
                        // decade of the width; the branch below mirrors this upward.
                        lower -= adjust;
                        upper -= adjust;
                    }
                    else if (max > upper && lower <= min && min <= upper)
                    {
                        lower += adjust;
                        upper += adjust;
                    }

                    // Margin allowance
                    var allow = adjust / 4.0;

                    // When a bound lies within a quarter decade of the data, it is pushed a decade
                    // outward. The lower bound moves only if it stays non-negative or the data go
                    // negative, and the opposite bound follows only if that would not bring it
                    // within the same margin.
                    if (Math.Abs(lower - min) < allow)
                    {
                        if (lower - adjust >= 0.0 || min < 0.0)
                        {
                            lower -= adjust;
                            if (Math.Abs(upper - adjust - max) >= allow)
                                upper -= adjust;
                        }
                    }
                    if (Math.Abs(upper - max) < allow)
                    {
                        upper += adjust;
                        if (Math.Abs(lower + adjust - min) >= allow)
                            lower += adjust;
                    }
                }

                // When the range is valid
                if (lower <= min && max <= upper)
                {
                    // Only a window covering all of the data replaces the unbounded default.
                    result.Minimum = lower;
                    result.Maximum = upper;
                }
            }
            catch (Exception e)
            {
                // Any exception is passed to IAppInfo.EmitException, and the unbounded default is
                // returned.
                IAppInfo.EmitException(e, null);
            }

            return result;
        }

        public override string ToString()
        {
            // Infinite ends print as empty, giving forms such as [,5], [2,] or <unbounded>.
            if (double.IsNegativeInfinity(Minimum))
            {
                if (double.IsPositiveInfinity(Maximum))
                    return string.Format("<unbounded>");
                else
                    return string.Format("[,{0}]", Maximum);
            }
            else
            {
                if (double.IsPositiveInfinity(Maximum))
                    return string.Format("[{0},]", Minimum);
                else
                    return string.Format("[{0},{1}]", Minimum, Maximum);
            }
        }
    }
}
