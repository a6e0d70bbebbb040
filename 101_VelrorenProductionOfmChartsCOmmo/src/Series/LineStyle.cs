/*
 * Holds a series line's width, brush and line type, and defaults to a solid, zero-width,
 * transparent line.
 */
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    public class LineStyle
    {
        public LineStyle()
        {
            LineType = OfmLineStyleEnum.Solid;
            LineWidth = 0d;
            LineColor = Brushes.Transparent;
        }

        public double LineWidth { get; set; }
        public SolidColorBrush LineColor { get; set; }
        public OfmSeriesLineType LineType { get; set; }
    }
}
