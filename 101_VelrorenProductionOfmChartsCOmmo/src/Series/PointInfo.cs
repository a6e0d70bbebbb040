/*
 * Mutable data holder for one chart point, exposed through ICurveSeriesItem. It carries the
 * point's data values, its pixel position and rect, its brushes and marker shape, its selection
 * and exclusion flags, its averaging counts and its Entity. It has no logic: every property is an
 * auto-property that defaults to zero, null, false or the zero enum value. Nothing ties related
 * values together, such as Date and XDate, so callers must keep them consistent.
 */
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    public class PointInfo : ICurveSeriesItem
    {
        public bool IsMousePoint { get; set; }
        public double XDate { get; set; }
        public double XValue { get; set; }
        public double YValue { get; set; }
        public double StartValue { get; set; }
        public double EndValue { get; set; }
        public double YBubbleFill { get; set; }
        public double RadiusValue { get; set; }
        public double ColorByRangeValue { get; set; }
        public Brush YBrush { get; set; }
        public System.Windows.Rect Rect { get; set; }
        public int Index { get; set; }
        public int YAverageCount { get; set; }
        public int BubbleAverageCount { get; set; }
        public bool IsSelected { get; set; }
        public bool IsExcluded { get; set; }
        public GroupByOptions DateGroupBy { get; set; }
        public double XPixel { get; set; }
        public double YPixel { get; set; }
        public System.DateTime Date { get; set; }
        public double RadiusRangeValue { get; set; }
        public Entity Entity { get; set; }
        public SolidColorBrush PointBrush { get; set; }
        public Infragistics.Controls.Charts.MarkerType PointShape { get; set; }
    }
}
