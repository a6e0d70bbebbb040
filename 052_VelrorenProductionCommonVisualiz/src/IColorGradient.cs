/*
 * Maps numbers to packed uint colors, either one value at a time or as segments over a range, with
 * the caller supplying a default color.
 */
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IColorGradient
    {
        IEnumerable<IColorSegment> GetSegments(double startValue, double endValue, uint defaultColor);
        uint GetColor(double value, uint defaultColor);
    }
}
