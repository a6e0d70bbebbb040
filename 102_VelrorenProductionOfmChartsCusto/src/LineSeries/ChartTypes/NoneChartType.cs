using System.Collections.Generic;
using System.Windows;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    /// <summary>
    /// Placeholder chart type that draws nothing and reports no data.
    /// </summary>
    public class NoneChartType : IChartType
    {
        public bool IsAggregateSeries 
        {
            get { return false; }
        }

        public bool IsFullOpacity
        {
            get { return false; }
        }

        public bool IsStackedSeries
        {
            get { return false; }
        }

        /// <summary>
        ///     Gets the chart type title.
        /// </summary>
        public string Title
        {
            get { return string.Empty; }
        }

        public bool HasData
        {
            get { return false; }
        }

        /// <summary>
        ///     Initializes the type.
        /// </summary>
        public void Initialize(OfmLineSeries ofmLineSeries)
        {
        }

        /// <summary>
        ///     Renders the specified curve series and visuals for the plot.
        /// </summary>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries)
        {
            // The curves still get the parent's render type even though nothing is drawn, so they
            // stay in step with the line series.
            foreach (var curveSeries in ofmLineSeries.CurveSeries)
                curveSeries.RenderChartType = ofmLineSeries.RenderChartType;

            // Returns an empty list rather than null, so callers can enumerate the result without
            // a null check.
            return new List<VisualHost>();
        }

        /// <summary>
        ///     Renders a specific curve visual.
        /// </summary>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries, OfmSeries ofmSeries)
        {
            return new List<VisualHost>();
        }

        /// <summary>
        ///     Adds the badge to legend.
        /// </summary>
        public void AddLegendBadge(OfmLineSeries ofmLineSeries)
        {
        }

        public AxisRange GetYAxisRange(OfmLineSeries ofmSeries)
        {
            // A fixed range of 0 to 100 gives the axis valid bounds even though this type reports
            // no data.
            return new AxisRange(0, 100);
        }

        /// <summary>
        /// Returns the interpolated value under mouse.
        /// </summary>
        public Point GetValueUnderMouse(Series series, Point position)
        {
            // Returns the default point (0, 0) because there is no curve to interpolate.
            return new Point();
        }

        /// <summary>
        /// Gets the minimum distance from mouse.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="position">The position.</param>
        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            // Returns double.MaxValue so that any real series is always nearer the mouse and wins
            // the nearest-series comparison.
            return double.MaxValue;
        }

        /// <summary>
        /// Used to get the item from point.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="cursorPoint">The position point.</param>
        public object GetItemFromPoint(Series series, Point cursorPoint)
        {
            // Null means there is no item under the cursor.
            return null;
        }
    }
}
