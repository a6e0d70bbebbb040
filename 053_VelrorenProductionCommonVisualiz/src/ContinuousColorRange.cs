/*
 * Splits a value interval within one legend band into short solid-color segments whose colors step
 * linearly from a low color to a high color. Values become fractions of the band, are clamped to 0
 * through 1, and are walked in either direction. Steps are sized so the channel that changes most
 * moves by about one unit per segment. Each channel is blended byte by byte on the packed value,
 * so the result depends only on the packing being consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class ContinuousColorRange : IColorRange
    {
        private readonly uint highColor;
        private readonly IReadOnlyList<byte> highColorBytes;
        private readonly uint lowColor;
        private readonly IReadOnlyList<byte> lowColorBytes;
        private readonly double lowValue;
        private readonly double valueRange;

        public ContinuousColorRange(double lowValue, double valueRange, uint lowColor, uint highColor)
        {
            this.lowValue = lowValue;
            this.valueRange = valueRange;
            this.lowColor = lowColor;
            this.highColor = highColor;
            lowColorBytes = BitConverter.GetBytes(lowColor);
            highColorBytes = BitConverter.GetBytes(highColor);
        }

        public double LowValue
        {
            get { return lowValue; }
        }

        public IEnumerable<IColorSegment> GetSegments(double startValue, double endValue)
        {
            var startFraction = GetFraction(startValue);
            var endFraction = GetFraction(endValue);
            // Both ends outside on the same side means no overlap. An interval spanning the whole
            // band is clamped to 0 and 1 below.
            if ((startFraction < 0 && endFraction < 0) || (startFraction > 1 && endFraction > 1))
            {
                return Enumerable.Empty<IColorSegment>();
            }
            // Uses the largest per-channel difference: channels running from 0 to 200 give 200
            // steps of 0.005. Equal colors make the step infinite, so a single segment covers the
            // whole clamped span.
            var maxDifference = lowColorBytes.Zip(highColorBytes, (x, y) => Math.Abs(y - x)).Max();
            var stepSize = 1.0 / maxDifference;
            return startFraction < endFraction
                ? GetSegmentsAscending(Math.Max(0, startFraction), Math.Min(1, endFraction), stepSize)
                : GetSegmentsDescending(Math.Min(1, startFraction), Math.Max(0, endFraction), stepSize);
        }

        private uint GetColorByFraction(double fraction)
        {
            // BitConverter splits and rejoins with the same byte order, so each channel is blended
            // on its own. Convert.ToByte rounds each result to the nearest byte.
            var interpolation = lowColorBytes.Zip(highColorBytes, (x, y) => Convert.ToByte(x + ((y - x) * fraction))).ToArray();
            return BitConverter.ToUInt32(interpolation, 0);
        }

        private double GetFraction(double value)
        {
            return (value - lowValue) / valueRange;
        }

        private IEnumerable<IColorSegment> GetSegmentsAscending(double startFraction, double endFraction, double stepSize)
        {
            for (var fraction = startFraction; fraction < endFraction; fraction += stepSize)
            {
                // The segment end is capped at the band top, so the last segment never overshoots
                // when the step does not divide the span evenly.
                yield return new ColorSegment(lowValue + (valueRange * fraction), lowValue + (valueRange * Math.Min(1.0, fraction + stepSize)),
                    GetColorByFraction(fraction));
            }
        }

        private IEnumerable<IColorSegment> GetSegmentsDescending(double startFraction, double endFraction, double stepSize)
        {
            for (var fraction = startFraction; fraction > endFraction; fraction -= stepSize)
            {
                yield return new ColorSegment(lowValue + (valueRange * fraction), lowValue + (valueRange * Math.Max(0, fraction - stepSize)),
                    GetColorByFraction(fraction));
            }
        }
    }
}
