/*
 * Maps numeric values to packed RGBA colors for a legend with a continuous scale. The constructor
 * splits the legend's min–max span into equal sub-ranges, one between each pair of adjacent legend
 * colors. Each ContinuousColorRange cuts its share of a value interval into interpolated segments.
 * GetSegments joins the below-range part, the per-range segments and the above-range part in
 * travel order, so a descending interval yields them reversed. GetColor looks values up in the
 * legend's color dictionary instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class ContinuousColorGradient : IColorGradient
    {
        /// <summary>
        /// Read only by GetColor, which expects keys 0 through Count - 1.
        /// </summary>
        private readonly ImmutableDictionary<int, Color> colorMap;
        private readonly IColorRange[] colorRanges;
        private readonly uint highColor;
        private readonly double increment;
        private readonly uint lowColor;
        private readonly double maxValue;
        private readonly double minValue;
        private readonly uint[] colorTable = { 0x0000FFFF, 0x00FF00FF, 0xFFFF00FF, 0xFF0000FF };
        public ContinuousColorGradient(IReadOnlyLegend legend)
        {
            minValue = legend.Min;
            maxValue = legend.Max;
            colorTable = legend.Colors.Select(ColoToUint).ToArray();
            highColor = colorTable[colorTable.Length - 1];
            lowColor = colorTable[0];
            // Width of each sub-range. For min 0, max 30 and four colors it is 10, giving ranges
            // that start at 0, 10 and 20.
            increment = (maxValue - minValue) / (colorTable.Length - 1);
            colorMap = legend.ColorDictionary;
            colorRanges = GenerateColorRanges().ToArray();
        }

        public uint GetColor(double value, uint defaultColor)
        {
            // Out-of-range values fall back to the caller's color. A zero-width legend then gives
            // its single valid value the top color.
            if (value < minValue || value > maxValue)
            {
                return defaultColor;
            }
            if (minValue.Equals(maxValue))
            {
                return highColor;
            }
            // Scales the value to a dictionary index and truncates. For min 0, max 10, five
            // entries and value 7 this is 0.7 * 4 = 2.8, so key 2; value 10 gives key 4.
            var colorIndex = (int)((value - minValue) / (maxValue - minValue) * (colorMap.Count - 1));
            return ColoToUint(colorMap[colorIndex]);
        }

        public IEnumerable<IColorSegment> GetSegments(double startValue, double endValue, uint defaultColor)
        {
            // Equal start and end values take the descending path.
            return startValue < endValue ? GetSegmentsAscending(startValue, endValue) : GetSegmentsDescending(startValue, endValue);
        }

        private static uint ColoToUint(Color color)
        {
            // Packs red into the high byte and alpha into the low byte.
            return ((uint)color.R << 24) | ((uint)color.G << 16) | ((uint)color.B << 8) | color.A;
        }

        private IEnumerable<IColorRange> GenerateColorRanges()
        {
            var lowValue = minValue;
            for (var i = 1; i < colorTable.Length; i++)
            {
                yield return new ContinuousColorRange(lowValue, increment, colorTable[i - 1], colorTable[i]);
                lowValue += increment;
            }
        }

        /// <summary>
        /// Covers any part of the interval above maxValue with the top color, trimming at maxValue
        /// when the other end lies inside or below the range.
        /// </summary>
        private IEnumerable<IColorSegment> GetOverRangeSegments(double startValue, double endValue)
        {
            if (startValue > maxValue)
            {
                if (endValue > maxValue)
                {
                    yield return new ColorSegment(startValue, endValue, highColor);
                }
                else
                {
                    yield return new ColorSegment(startValue, maxValue, highColor);
                }
            }
            else if (endValue > maxValue)
            {
                yield return new ColorSegment(maxValue, endValue, highColor);
            }
        }

        private IEnumerable<IColorSegment> GetSegmentsAscending(double startValue, double endValue)
        {
            return GetUnderRangeSegments(startValue, endValue)
                .Concat(colorRanges.SelectMany(x => x.GetSegments(startValue, endValue)))
                .Concat(GetOverRangeSegments(startValue, endValue));
        }

        private IEnumerable<IColorSegment> GetSegmentsDescending(double startValue, double endValue)
        {
            return GetOverRangeSegments(startValue, endValue)
                .Concat(colorRanges.Reverse().SelectMany(x => x.GetSegments(startValue, endValue)))
                .Concat(GetUnderRangeSegments(startValue, endValue));
        }

        /// <summary>
        /// Mirror of GetOverRangeSegments for the part below minValue, filled with the bottom
        /// color.
        /// </summary>
        private IEnumerable<IColorSegment> GetUnderRangeSegments(double startValue, double endValue)
        {
            if (startValue < minValue)
            {
                if (endValue < minValue)
                {
                    yield return new ColorSegment(startValue, endValue, lowColor);
                }
                else
                {
                    yield return new ColorSegment(startValue, minValue, lowColor);
                }
            }
            else if (endValue < minValue)
            {
                yield return new ColorSegment(minValue, endValue, lowColor);
            }
        }
    }
}
