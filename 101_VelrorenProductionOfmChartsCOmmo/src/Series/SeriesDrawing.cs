// Written for this build: the first commit's custom series draw through these types of the chart
// common library, but no part holds them. Only the members that their callers use.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Series
{
    /// <summary>
    /// The points of one series, as the chart takes them from the series' data.
    /// </summary>
    public class ChartPointList : List<ICurveSeriesItem>
    {
    }

    /// <summary>
    /// What a series draws: its lines as lists of screen points (a gap starts a new list).
    /// </summary>
    public class SeriesCollection
    {
        public List<PointCollection> PointCollections { get; } = new List<PointCollection>();
    }

    /// <summary>
    /// An element that shows one drawing (the series' rendered lines and markers) on the chart's
    /// canvas.
    /// </summary>
    public class VisualHost : FrameworkElement
    {
        public VisualHost()
        {
            Visual = new DrawingVisual();
            AddVisualChild(Visual);
        }

        public DrawingVisual Visual { get; }

        protected override int VisualChildrenCount => 1;

        protected override Visual GetVisualChild(int index)
        {
            return Visual;
        }
    }
}
