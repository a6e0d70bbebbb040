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
        /// <summary>The series whose points these are.</summary>
        public Infragistics.Controls.Charts.Series Series { get; set; }

        public double XMin { get; set; }

        public double XMax { get; set; }

        public double YMin { get; set; }

        public double YMax { get; set; }

        /// <summary>The top of the stack at the last point (stacked and percent charts).</summary>
        public double YEndMax { get; set; }

        public double MarkerMin { get; set; }

        public double MarkerMax { get; set; }

        /// <summary>True once RenderData holds the screen points of the current data.</summary>
        public bool IsBuilt { get; set; }

        public SeriesCollection RenderData { get; set; }
    }

    /// <summary>
    /// What a series draws: its lines as lists of screen points (a gap starts a new list) and its
    /// points with their screen positions.
    /// </summary>
    public class SeriesCollection
    {
        public List<PointCollection> PointCollections { get; set; } = new List<PointCollection>();

        /// <summary>The points with their screen positions, markers and labels drawn at them.</summary>
        public List<ICurveSeriesItem> BubbleCollection { get; } = new List<ICurveSeriesItem>();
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
