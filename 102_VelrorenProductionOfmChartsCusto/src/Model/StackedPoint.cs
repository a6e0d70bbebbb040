using System.Windows.Media;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.Model
{
    /// <summary>
    /// One bar of a bar chart: the data point it shows, its screen position (the X pixel and the
    /// pixels where it starts and ends; YPixel is its end), how it is drawn, and the rectangle it
    /// covers once laid out (Rect).
    /// </summary>
    public class StackedPoint : ScatterSeriesItem
    {
        public StackedPoint(double xPixel, double yStartPixel, double yEndPixel, Brush fill, Pen pen,
            double xValue, double yValue, GroupByOptions dateGroupBy, Entity entity)
        {
            XPixel = xPixel;
            YPixel = yEndPixel;
            YStartPixel = yStartPixel;
            YEndPixel = yEndPixel;
            Fill = fill;
            Pen = pen;
            XValue = xValue;
            YValue = yValue;
            DateGroupBy = dateGroupBy;
            Entity = entity;
        }

        public double YStartPixel { get; }

        public double YEndPixel { get; }

        public Brush Fill { get; }

        public Pen Pen { get; }
    }
}
