/*
 * Draws stacked bar charts, with bars optionally spanning calendar periods, on top of the chart
 * library's series. Initialize runs first: it cleans each visible curve's interpolated values into
 * bars that start at zero, files them by curve Id in SeriesDataDictionary and sets the Y axis
 * scale. BuildSeriesCollection then converts those values into pixel-space StackedPoint lists
 * stored on each curve's StackData. RenderVisuals draws from StackData and writes each bar's Rect
 * back onto its point. The hit-test methods read those rectangles or X extents, so they only find
 * bars after a render pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Charts.CustomSeries.Model;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    public class BarCurveType : CurveType, ICurveType
    {
        /// <summary>
        /// Extra pixels added to each measured label text width, giving labels a small horizontal
        /// margin.
        /// </summary>
        private const int LabelHorizontalPadding = 5;
        /// <summary>
        /// Holds the most recently built bar outline pen; GetRectanglePen overwrites it on every
        /// call.
        /// </summary>
        private Pen rectanglePen;
        /// <summary>
        /// Pixel-space bars produced by the latest GetPixelData call; RenderVisuals resets it to
        /// null before drawing.
        /// </summary>
        internal List<StackedPoint> RenderData;
        public bool ChartDataChanged { get; set; }

        #region ICurve members

        public void Initialize(CurveContainerSeries ofmLineSeries)
        {
            // Flags the data as changed on every call, even if the method returns early below.
            ChartDataChanged = true;
            double minYValue = Double.MaxValue;
            double maxYValue = Double.MinValue;
            // The dictionary is replaced before the axis check, so a missing Y axis view model
            // leaves it empty and HasData reports false.
            SeriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
            IList<double> xValues = GetUniqueXValues(ofmLineSeries);
            var yAxisViewModel = ofmLineSeries?.YAxis?.Tag as IYAxisViewModel;
            if (yAxisViewModel == null)
            {
                return;
            }

            // Curves are visited in descending order of their maximum Y value, so the curve with
            // the tallest data is filed first.
            var curveSeriesList = ofmLineSeries.CurveSeries.OrderByDescending(x => x.ChartValues.YMax).ToList();
            bool isLogarithmic = yAxisViewModel.AxisScale.ScaleType == "Logarithmic";
            var xAxisViewModel = ((FrameworkElement)ofmLineSeries.XAxis).Tag as XAxisViewModel;
            foreach (var curveSeries in curveSeriesList)
            {
                var curveViewModel = curveSeries.GetViewModel();
                if (curveViewModel == null || !curveViewModel.IsCurveVisible)
                {
                    continue;
                }
                // Aligns the curve onto the shared set of unique X values; the date flag from the
                // X axis view model is passed through as-is.
                curveSeries.InterpolatedChartValues = FillInXValues(curveSeries, xValues, xAxisViewModel?.VariableViewModel?.IsDateVariable);
                if (curveSeries.InterpolatedChartValues == null || curveSeries.InterpolatedChartValues.Count == 0)
                {
                    continue;
                }
                var pointListList = new List<ChartPointList>();
                // Links the point list back to its curve, because BuildSeriesCollection later
                // recovers the curve through this Series property.
                curveSeries.InterpolatedChartValues.Series = curveSeries;
                foreach (var point in curveSeries.InterpolatedChartValues)
                {
                    if (point == null)
                    {
                        continue;
                    }
                    // NaN and infinite values become 0, so a missing value draws as an empty bar
                    // rather than being dropped; for example, NaN gives YValue 0, EndValue 0 and
                    // StartValue 0.
                    var finalValue = (double.IsNaN(point.YValue) || double.IsInfinity(point.YValue)) ? 0 : point.YValue;
                    point.YValue = finalValue;
                    var finalBaseValue = finalValue;
                    point.EndValue = finalBaseValue;
                    point.StartValue = 0;
                    // On a logarithmic axis, values at or below zero are kept in the list but
                    // excluded from the min/max range, since they cannot be plotted on that scale.
                    if (isLogarithmic && point.YValue <= 0)
                    {
                        continue;
                    }
                    if (finalBaseValue < minYValue)
                    {
                        minYValue = finalBaseValue;
                    }
                    if (finalBaseValue > maxYValue)
                    {
                        maxYValue = finalBaseValue;
                    }
                }
                pointListList.Add(curveSeries.InterpolatedChartValues);
                // Dictionary.Add throws if two visible curves share an Id; each Id gets a list
                // holding exactly one point list.
                SeriesDataDictionary.Add(curveSeries.Id, pointListList);
            }

            // If no point reached the range checks, the range passed here is still
            // (Double.MaxValue, Double.MinValue).
            SetDefaultYAxisScale(yAxisViewModel, new RangeDouble(minYValue, maxYValue));

            XamDataChart chart = ofmLineSeries.SeriesViewer as XamDataChart;
            // With more than one numeric Y axis, all axes are handed to a shared gridline routine
            // rather than computing an increment for this axis alone.
            if (chart != null && chart.Axes.OfType<NumericYAxis>().Count() > 1)
            {
                List<IYAxisViewModel> yAxisViewModels = chart.Axes.OfType<NumericYAxis>().Select(x => x.Tag as IYAxisViewModel).ToList().ToList();
                CurveSeriesExtensions.FindCommonScaleGridlines(yAxisViewModels, false);
            }
            else
            {
                if (yAxisViewModel.AxisScale.ScaleType != "Logarithmic")
                {
                    var newMinDouble = yAxisViewModel.AxisScale.CalculatedMinValue;
                    var newMaxDouble = yAxisViewModel.AxisScale.CalculatedMaxValue;
                    // On a single linear axis, the major increment is derived from the calculated
                    // min and max with 5 as the calculator's third argument.
                    var linearMajorInterval = CurveSeriesExtensions.CalculateInterval(new AxisNumericScaleCalculator(newMinDouble, newMaxDouble, 5));
                    yAxisViewModel.AxisScale.CalculatedIncrement = linearMajorInterval;
                }
            }

        }

        public void AddLegendBadge(CurveContainerSeries ofmLineSeries)
        {
            // Clears the container's own legend badge and curve name so that each child curve
            // shows its own name and badge instead.
            ofmLineSeries.LegendItemBadgeTemplate = null;
            var curve = ofmLineSeries.GetViewModel();
            if (curve != null)
            {
                curve.ShowCurveName = false;
            }
            foreach (var curveSeries in ofmLineSeries.CurveSeries)
            {
                var curveViewModel = curveSeries.GetViewModel();
                if (curveViewModel != null)
                {
                    curveViewModel.ShowCurveName = true;
                }
                curveSeries.AddLegendBadge();
            }
        }

        public string Title
        {
            get { return "Bar"; }
        }

        public bool IsAggregateSeries
        {
            get { return false; }
        }

        public bool IsStackedSeries
        {
            get { return true; }
        }
        /// <summary>
        /// Bar types report full opacity, stacking and a non-aggregate series through these
        /// constant properties.
        /// </summary>
        public bool IsFullOpacity { get { return true; } }

        public bool HasData
        {
            get { return SeriesDataDictionary != null && SeriesDataDictionary.Count > 0; }
        }

        /// <summary>
        /// Returns 0 when the position lies inside any bar rectangle and a very large sentinel
        /// distance otherwise, so only direct hits count as near.
        /// </summary>
        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            var minDistance = 9999999999d;
            var curveSeries = series as CurveSeries;
            if (curveSeries == null)
            {
                return minDistance;
            }
            // StackData rectangles are only assigned during rendering, so before the first render
            // nothing can be hit.
            if (curveSeries.SeriesViewer == null || curveSeries.YAxis == null || curveSeries.StackData == null)
            {
                return minDistance;
            }
            foreach (var stackedPoint in curveSeries.StackData)
            {
                if (stackedPoint.Rect.Contains(position))
                {
                    return 0;
                }
            }

            return minDistance;
        }

        /// <summary>
        /// Returns the first bar whose rectangle contains the cursor; a non-curve series yields an
        /// empty Point and a curve with no hit yields null.
        /// </summary>
        public object GetItemFromPoint(Series series, Point cursorPoint, bool allowMouseAbovePoint, out CurveSeries curveSeries)
        {
            curveSeries = series as CurveSeries;
            if (curveSeries == null)
            {
                return new Point();
            }
            if (curveSeries.StackData != null)
            {
                foreach (var stackedPoint in curveSeries.StackData)
                {
                    if (stackedPoint.Rect.Contains(cursorPoint))
                    {
                        return stackedPoint;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on X only, so any vertical position over a bar's horizontal extent counts. It
        /// returns that bar's data X and Y values, not pixels, and returns (0,0) when nothing
        /// matches.
        /// </summary>
        public Point GetValueUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            var curveSeries = series as CurveSeries;
            if (curveSeries == null)
            {
                return new Point();
            }
            if (curveSeries.SeriesViewer == null)
            {
                return new Point();
            }
            if (curveSeries.StackData == null)
            {
                return new Point();
            }
            foreach (var stackedPoint in curveSeries.StackData)
            {
                if (position.X >= stackedPoint.Rect.Left)
                {
                    if (position.X <= stackedPoint.Rect.Right)
                    {
                        return new Point(stackedPoint.XValue, stackedPoint.YValue);
                    }
                }
            }

            return new Point();
        }

        public ICurveSeriesItem GetItemUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            var curveSeries = series as CurveSeries;
            if (curveSeries?.SeriesViewer == null)
            {
                return null;
            }

            if (curveSeries.StackData == null)
            {
                return null;
            }

            foreach (var stackedPoint in curveSeries.StackData)
            {
                // Bars that end left of the position are skipped. The first bar in StackData order
                // whose right edge reaches the position is returned.
                if (position.X < stackedPoint.Rect.Left) continue;
                if (position.X <= stackedPoint.Rect.Right)
                {
                    return stackedPoint;
                }
            }
            return null;
        }

        public void RenderVisuals(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, RenderType renderType, DrawingContext dc, bool highlightChanged, bool isLarge)
        {
            // The incoming flag is overwritten and not read afterwards in this method.
            highlightChanged = true;
            if (series?.StackData == null)
            {
                return;
            }
            RenderData = null;
            // Counts render passes on the curve.
            series.RenderSeriesCount++;
            // Order matters: AddBarVisuals assigns each point's Rect, which AddRectangleLabels and
            // the hit tests then read.
            DrawZeroLine(series, scalerParams, dc);
            AddBarVisuals(series, dc);
            if (series.ShowLabel)
            {
                AddRectangleLabels(series, dc);
            }
        }

        public void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex, ScalerParams scalerParams, RenderType renderType)
        {
        }

        public void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, bool highlightChanged)
        {
            highlightChanged = true;
            if (SeriesDataDictionary == null)
            {
                return;
            }
            List<ChartPointList> dataCollectionList;
            // If the curve has no entry yet, its items source is initialized and the lookup is
            // retried once before giving up.
            SeriesDataDictionary.TryGetValue(series.Id, out dataCollectionList);
            if (dataCollectionList == null)
            {
                series.InitializeItemsSource();
                SeriesDataDictionary.TryGetValue(series.Id, out dataCollectionList);
            }
            if (dataCollectionList == null)
            {
                return;
            }
            if (dataCollectionList.Count == 0)
            {
                return;
            }
            // Reverses the stored list in place, so the order changes on each call when the list
            // holds several entries.
            dataCollectionList.Reverse();
            series.SeriesViewer = ofmLineSeries.SeriesViewer;
            series.ParentCanvas = ofmLineSeries.RootCanvas;
            series.ParentViewport = ofmLineSeries.GetViewport();

            foreach (var dataCollection in dataCollectionList)
            {
                if (dataCollection.Count == 0)
                {
                    continue;
                }
                // StackData is replaced on every iteration, so the last non-empty point list
                // decides what the curve draws.
                series.StackData = GetPixelData((CurveSeries)dataCollection.Series, ofmLineSeries.XAxis, ofmLineSeries.YAxis, scalerParams, highlightChanged);

            }
        }
        #endregion

        private void DrawZeroLine(CurveSeries series, ScalerParams scalerParams, DrawingContext dc)
        {
            // The zero baseline is drawn only when the axis minimum is below zero, which is the
            // only case where bars can extend downward from it.
            if (series.YAxis.MinimumValue >= 0)
            {
                return;
            }

            var y = series.YAxis.GetScaledValue(0, scalerParams);
            // A thin black horizontal line at the pixel height of 0, spanning the full X axis
            // width.
            dc.DrawLine(new Pen(Brushes.Black, 0.5), new Point(0, y), new Point(series.XAxis.ActualWidth, y));
        }

        private List<StackedPoint> GetPixelData(CurveSeries series, NumericXAxis xAxis, NumericYAxis yAxis, ScalerParams scalerParams, bool highlightChanged)
        {
            if (series.SeriesViewer == null)
            {
                // Without a viewer the previous pixel data is returned unchanged, which is null
                // after RenderVisuals resets it.
                return RenderData;
            }
            RenderData = new List<StackedPoint>();

            var xIsLog = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            var yIsLog = yAxis.ScaleMode == NumericScaleMode.Logarithmic;

            // Per-point colouring by fill scale is used only for colour-by curves that have a
            // non-empty scale and are not highlighted; highlighting falls back to the single line
            // brush.
            var useFillScale = series.IsColorBy && series.FillScale != null && series.FillScale.Steps > 0 && !series.IsHighlighted;
            var lineBrush = GetLineBrush(series, highlightChanged);

            // Pens are cached per colour within this call, so bars that share a colour reuse one
            // frozen pen.
            var penDictionary = new Dictionary<Color, Pen>();
            foreach (var chartValue in series.InterpolatedChartValues)
            {
                // Points whose X, start or end value cannot be drawn on the current linear or log
                // scale are left out entirely.
                if (!chartValue.XValue.IsPlottableValue(xIsLog)
                    || !chartValue.StartValue.IsPlottableValue(yIsLog)
                    || !chartValue.EndValue.IsPlottableValue(yIsLog))
                {
                    continue;
                }

                if (useFillScale)
                {
                    lineBrush = series.FillScale.GetBrush(chartValue.YBubbleFill);
                }

                // A point whose brush resolves to null produces no bar.
                if (lineBrush == null)
                {
                    continue;
                }

                Pen pen;
                if (!penDictionary.TryGetValue(lineBrush.Color, out pen))
                {
                    pen = GetRectanglePen(series, lineBrush, highlightChanged);
                    penDictionary.Add(lineBrush.Color, pen);
                }
                var xPixel = xAxis.GetScaledValue(chartValue.XValue, scalerParams);
                var yPixel = yAxis.GetScaledValue(chartValue.StartValue, scalerParams);
                var yEndPixel = yAxis.GetScaledValue(chartValue.EndValue, scalerParams);
                // Each bar keeps both its pixel geometry (center X, start and end Y) and its data
                // values, grouping and entity for hit tests and labels.
                var stackedPointData = new StackedPoint(xPixel, yPixel, yEndPixel, lineBrush, pen, chartValue.XValue, chartValue.YValue, chartValue.DateGroupBy, chartValue.Entity);

                RenderData.Add(stackedPointData);
            }
            return RenderData;
        }

        private void AddBarVisuals(CurveSeries series, DrawingContext dc)
        {
            // Finds the smallest non-zero pixel gap between consecutive points, starting from a
            // 1000-pixel cap. For example, X pixels 100, 140 and 190 give gaps 40 and 50, so width
            // is 40.
            double min = -1;
            double width = 1000;
            foreach (var point in series.StackData)
            {
                if (min < 0)
                {
                    min = point.XPixel;
                }
                else
                {
                    var distance = Math.Abs(point.XPixel - min);
                    if (distance > 0 && distance < width)
                    {
                        width = distance;
                    }
                    min = point.XPixel;
                }
            }
            // With width 40 the pad is max(2, floor(8)) = 8 and the half-width is max(1, 32) / 2 =
            // 16, giving 32-pixel bars. A lone point keeps width 1000, so its half-width is 400.
            var barPad = Math.Max(2, Math.Floor(width / 5));
            var barWidth = Math.Max(1d, width - barPad) / 2;
            // The scaler is rebuilt from the viewer's current window and viewport so that
            // date-grouped bars map their period bounds with the same view.
            var scalerParams = new ScalerParams(series.SeriesViewer.WindowRect, series.SeriesViewer.ViewportRect, series.XAxis.IsInverted);
            foreach (var point in series.StackData)
            {
                var rect = GetDateGroupByRect(series, point, scalerParams, barWidth);
                point.Rect = rect;
                dc.DrawRectangle(point.Fill, point.Pen, rect);
            }
        }

        /// <summary>
        /// X values are read as OLE Automation dates. Each grouping widens the bar to cover its
        /// calendar period, and any other grouping uses a bar centered on the point with the given
        /// half-width.
        /// </summary>
        private Rect GetDateGroupByRect(CurveSeries series, StackedPoint point, ScalerParams scalerParams, double width)
        {
            var groupBy = point.DateGroupBy;
            switch (groupBy)
            {
                case GroupByOptions.Decade:
                {
                    var startDate = DateTime.FromOADate(point.XValue);
                    var startORDate = new DateTime(startDate.Year, 1, 1);
                    // The span starts on 1 January of the point's own year and ends ten years
                    // later minus one day. It is not aligned to a decade boundary: year Y gives Y
                    // through the last day of Y+9.
                    var endDate = new DateTime(startDate.Year + 10, 1, 1) - new TimeSpan(1, 0, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, startORDate, endDate);
                }
                case GroupByOptions.Year:
                {
                    var startDate = DateTime.FromOADate(point.XValue);
                    var startORDate = new DateTime(startDate.Year, 1, 1);
                    // Ends at midnight on the last day of the year, one day before the next year
                    // begins.
                    var endDate = new DateTime(startDate.Year + 1, 1, 1) - new TimeSpan(1, 0, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, startORDate, endDate);
                }
                case GroupByOptions.Quarter:
                {
                    var startDate = DateTime.FromOADate(point.XValue);
                    // Rounds the month down to the first month of its quarter. For example, month
                    // 5 gives floor(4/3)*3+1 = 4, so the quarter is April through the last day of
                    // June.
                    var startORDate = new DateTime(startDate.Year, (int) Math.Floor((startDate.Month - 1)/3.0)*3 + 1, 1);
                    var quarterEnd = startORDate.Month + 2;
                    var endDate = new DateTime(startORDate.Year, quarterEnd, DateTime.DaysInMonth(startORDate.Year, quarterEnd));
                    return DateGroupByRect(series, point, scalerParams, startORDate, endDate);
                }
                case GroupByOptions.Day:
                {
                    var startDate = DateTime.FromOADate(point.XValue);
                    var startORDate = startDate.Date;
                    // Day, hour, minute and second spans end exactly at the start of the next
                    // period.
                    var endDate = startORDate + new TimeSpan(1, 0, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, startORDate, endDate);
                }
                case GroupByOptions.Hour:
                {
                    var startDate = DateTime.FromOADate(point.XValue);
                    var startORDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, 0, 0);
                    var endDate = startORDate + new TimeSpan(0, 1, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, startORDate, endDate);
                }
                case GroupByOptions.Minute:
                {
                    var startDate = DateTime.FromOADate(point.XValue);
                    var startORDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, 0);
                    var endDate = startORDate + new TimeSpan(0, 0, 1, 0);
                    return DateGroupByRect(series, point, scalerParams, startORDate, endDate);
                }
                case GroupByOptions.Second:
                {
                    var startDate = DateTime.FromOADate(point.XValue);
                    var startORDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, startDate.Minute, startDate.Second);
                    var endDate = startORDate + new TimeSpan(0, 0, 0, 1);
                    return DateGroupByRect(series, point, scalerParams, startORDate, endDate);
                }
                default:
                {
                    // The rectangle covers XPixel plus or minus the half-width, from the end pixel
                    // to the start pixel; WPF normalizes the corner order.
                    return new Rect(new Point(point.XPixel + width, point.YEndPixel), new Point(point.XPixel - width, point.YStartPixel));
                }
            }
        }

        private static Rect DateGroupByRect(CurveSeries series, StackedPoint point, ScalerParams scalerParams, DateTime startXDate, DateTime endXDate)
        {
            var startXPixel = series.XAxis.GetScaledValue(startXDate.ToOADate(), scalerParams);
            var endXPixel = series.XAxis.GetScaledValue(endXDate.ToOADate(), scalerParams);
            // Insets the period span by 2 pixels on each side so that adjacent periods show a gap;
            // a span under 4 pixels still yields a valid rectangle because Rect normalizes its
            // corners.
            return new Rect(new Point(startXPixel + 2, point.YEndPixel), new Point(endXPixel - 2, point.YStartPixel));
        }

        internal Pen GetRectanglePen(ICurveSeries ofmLineSeries, SolidColorBrush markerBrush, bool highlightChanged)
        {
            var borderThickness = 2;
            var rectMarkerBrush = GetMarkerBorderBrush(ofmLineSeries, highlightChanged);

            // A marker border brush gives a 2-pixel outline; otherwise the fill brush itself
            // outlines at 0.5 pixels. Freezing the pen lets GetPixelData cache and share it across
            // bars.
            rectanglePen = rectMarkerBrush == null ? new Pen(markerBrush, 0.5) : new Pen(rectMarkerBrush, borderThickness);
            rectanglePen.Freeze();
            return rectanglePen;
        }

        private void AddRectangleLabels(CurveSeries series, DrawingContext dc)
        {
            // Caches the label width for each formatted text length: the first label of a given
            // length sets the width used by all later labels of that length.
            var maxFontWidth = new double[50];
            double pixelHeight = 0;
            var parentSeries = series.ParentSeries;
            // Labels are placed from the largest value downward, so with label spacing enabled the
            // larger bars claim space first.
            foreach (var stackedData in series.StackData.OrderByDescending(x => x.YValue))
            {
                Rect labelRect;
                // NaN and zero values get no label.
                if (!double.IsNaN(stackedData.YValue) && !MathUtility.IsEqual(0, stackedData.YValue))
                {

                    var pixelTxtBrush = Brushes.Black;
                    var tf = new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
                    // Formats the value with at most three decimals, so 12.3456 shows as 12.346
                    // and 5.0 shows as 5.
                    var yValue = stackedData.YValue.ToString("0.###");
                    var txt = new FormattedText(yValue, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, tf, 12, pixelTxtBrush);

                    if (MathUtility.IsEqual(pixelHeight, 0))
                    {
                        pixelHeight = txt.Height;
                    }
                    if (MathUtility.IsEqual(maxFontWidth[yValue.Length], 0))
                    {
                        maxFontWidth[yValue.Length] = txt.Width + LabelHorizontalPadding;
                    }

                    var xPoint = stackedData.Rect.Left + stackedData.Rect.Width/2.0 - maxFontWidth[yValue.Length]/2.0;
                    // Positive bars get the label just above the top edge and negative bars get it
                    // just below the bottom edge. The label is horizontally centered on the bar
                    // using the cached width.
                    var yPoint = stackedData.YValue < 0 ? stackedData.Rect.Bottom : stackedData.Rect.Top - pixelHeight;
                    // On an inverted axis the label moves down by one text height to match the
                    // mirrored drawing below.
                    yPoint = series.YAxis.IsInverted ? yPoint + pixelHeight : yPoint;
                    labelRect = new Rect(xPoint, yPoint, maxFontWidth[yValue.Length], pixelHeight);
                    if (series.SpaceLabels)
                    {
                        var hasOverlap = false;
                        // Checks for overlap against the label rectangles of every container
                        // series in the viewer, not only this one. An overlapping label is
                        // skipped, and accepted labels are registered on the parent so later
                        // labels avoid them.
                        foreach (var curveSeries in series.ParentSeries.SeriesViewer.Series.OfType<CurveContainerSeries>())
                        {
                            hasOverlap = curveSeries.LabelRects.Any(r => r.Rect.IntersectsWith(labelRect));
                            if (hasOverlap)
                            {
                                break;
                            }
                        }
                        if (hasOverlap)
                        {
                            continue;
                        }
                        parentSeries.LabelRects.Add(new SeriesRect(labelRect, series.Id));
                    }

                    if (series.YAxis.IsInverted)
                    {
                        // Rotating by 180 and then scaling X by -1 mirrors the text vertically
                        // about the translated origin at (xPoint, yPoint).
                        var translate = new TranslateTransform(xPoint, yPoint);
                        var rotate = new RotateTransform(180);

                        var scale = new ScaleTransform(-1, 1);
                        dc.PushTransform(translate);
                        dc.PushTransform(rotate);
                        dc.PushTransform(scale);

                        dc.DrawText(txt, new Point(0, 0));
                        // The three pops undo the three pushed transforms, so later drawing on
                        // this context is unaffected.
                        dc.Pop();
                        dc.Pop();
                        dc.Pop();
                    }
                    else
                    {
                        dc.DrawText(txt, new Point(xPoint, yPoint));
                    }

                }
            }
        }

    }
}
