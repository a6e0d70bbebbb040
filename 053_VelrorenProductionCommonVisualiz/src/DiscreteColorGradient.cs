/*
 * Colors values by category from the legend's integer-keyed color dictionary and produces no
 * gradient segments.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class DiscreteColorGradient : IColorGradient
    {
        internal readonly ImmutableDictionary<int, Color> DiscreteColorDictionary;

        public DiscreteColorGradient(IReadOnlyLegend legend)
        {
            DiscreteColorDictionary = legend.ColorDictionary;
        }

        public IEnumerable<IColorSegment> GetSegments(double startValue, double endValue, uint defaultColor)
        {
            return Enumerable.Empty<IColorSegment>();
        }

        public uint GetColor(double value, uint defaultColor)
        {
            if (double.IsNaN(value))
            {
                return defaultColor;
            }
            Color color;
            // Convert.ToInt32 rounds to the nearest integer with halves going to even, so 2.5 maps
            // to key 2 and 3.5 to key 4. Unknown keys use the entry at key 0.
            if (!DiscreteColorDictionary.TryGetValue(Convert.ToInt32(value), out color))
            {
                color = DiscreteColorDictionary[0];
            }
            return ColoToUint(color);
        }

        private static uint ColoToUint(Color color)
        {
            return ((uint)color.R << 24) | ((uint)color.G << 16) | ((uint)color.B << 8) | color.A;
        }
    }
}
