using Velroren.Production.Ofm.Charts.Common.Series;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries
{
    /// <summary>
    /// The drawing of a vertical limit line; the cursor tool tip ignores the mouse over it.
    /// </summary>
    public class VerticalVisual : VisualHost
    {
    }

    /// <summary>
    /// The drawing of a horizontal limit line; the cursor tool tip ignores the mouse over it.
    /// </summary>
    public class HorizontalVisual : VisualHost
    {
    }

    /// <summary>
    /// The drawing of a bar series' value labels, found again by type to be replaced.
    /// </summary>
    public class LabelVisual : VisualHost
    {
    }

    /// <summary>
    /// The line through the three points of a three-point limit.
    /// </summary>
    public class LineVisual : VisualHost
    {
    }

    /// <summary>
    /// One of the three draggable points of a three-point limit (Index 0, 1 or 2).
    /// </summary>
    public class ThreePointVisual : VisualHost
    {
        public ThreePointVisual(int index)
        {
            Index = index;
        }

        public int Index { get; }
    }
}
