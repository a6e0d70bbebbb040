/*
 * Splits a value range into colored segments; unlike IColorGradient it takes no default color.
 */
using System.Collections.Generic;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IColorRange
    {
        IEnumerable<IColorSegment> GetSegments(double startValue, double endValue);
    }
}
