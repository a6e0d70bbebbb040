/*
 * Implements a placeholder curve type that has no data and draws nothing. Every query answers with
 * a fixed neutral value: no title, no stacking or aggregation, an empty point, a null item or the
 * largest possible distance. Every initialization, legend and rendering method has an empty body,
 * so a container using this type shows no curve. ChartDataChanged is the only member that holds
 * state.
 */
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    public class NoneCurveType : ICurveType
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

        public string Title
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Always false, so callers that check HasData never treat this type as having anything to
        /// plot.
        /// </summary>
        public bool HasData
        {
            get { return false; }
        }

        public bool ChartDataChanged { get; set; }

        public void Initialize(CurveContainerSeries ofmLineSeries)
        {
        }

        public void AddLegendBadge(CurveContainerSeries ofmLineSeries)
        {
        }

        /// <summary>
        /// Gives a fixed 0 to 100 range, so the axis still gets a usable scale while there is no
        /// data.
        /// </summary>
        public AxisRange GetYAxisRange(CurveContainerSeries ofmSeries)
        {
            return new AxisRange(0.0, 100.0);
        }

        public Point GetValueUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            return new Point();
        }

        public ICurveSeriesItem GetItemUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            return null;
        }

        /// <summary>
        /// double.MaxValue means no curve of this type is ever closer to the mouse than a real
        /// curve.
        /// </summary>
        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            return double.MaxValue;
        }

        public object GetItemFromPoint(Series series, Point cursorPoint, bool allowMouseAbovePoint,
            out CurveSeries curveSeries)
        {
            // The out parameter must be assigned before returning, so it is set to null to report
            // that no series was hit.
            curveSeries = null;
            return null;
        }

        public void RenderVisuals(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams,
            RenderType renderType, DrawingContext dc, bool highlightChanged, bool isLarge)
        {
        }

        public void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex,
            ScalerParams scalerParams, RenderType renderType)
        {
        }

        public void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series,
            ScalerParams scalerParams,
            bool highlightChanged)
        {

        }
    }
}
