/*
 * Colors any interval or value with the caller's default color, producing one segment that covers
 * the whole interval.
 */
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    public class DefaultColorGradient : IColorGradient
    {
        public IEnumerable<IColorSegment> GetSegments(double startValue, double endValue, uint defaultColor)
        {
            yield return new ColorSegment(startValue, endValue, defaultColor);
        }

        public uint GetColor(double value, uint defaultColor)
        {
            return defaultColor;
        }
    }
}
