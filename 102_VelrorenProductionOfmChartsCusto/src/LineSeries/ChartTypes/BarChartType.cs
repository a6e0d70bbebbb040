/*
 * Turns a line series' child curves into a stacked bar chart. Initialize fills each visible curve
 * against the shared X values, stacks each curve's values on top of the one before it, stores the
 * point lists by series Id and scales the Y axis to the stacked totals. The Render overloads
 * convert those stored values into pixel bars and cache the resulting visuals per series Id, so a
 * single changed series can be redrawn while the others reuse their cached visuals. The stored bar
 * rectangles then serve hit testing, tooltips and label placement, so Initialize must run before
 * Render and Render before any mouse query.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.Model;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    /// <summary>
    /// Stacked Bar chart type for curve series
    /// </summary>
    public class BarChartType : ChartType, IChartType
    {
        /// <summary>
        /// Pixels added to each measured label width, so neighbouring labels keep a gap when
        /// SpaceLabels checks them for overlap.
        /// </summary>
        private const int labelHorizontalPadding = 5;

        /// <summary>
        /// Pixel points built by the latest GetPixelData call; RenderRootCanvas sets it back to
        /// null each time it draws.
        /// </summary>
        internal List<StackedPoint> renderData;
        /// <summary>
        /// Holds the most recent pen built by GetRectanglePen.
        /// </summary>
        private Pen rectanglePen;

        /// <summary>
        /// Initializes the bar series
        /// </summary>
        public void Initialize(OfmLineSeries ofmLineSeries)
        {
            // Start at the opposite extremes so the first stacked end value sets both bounds; the
            // checks after the loop detect that no value was seen.
            double yMin = double.MaxValue;
            double yMax = double.MinValue;

            // Both caches are rebuilt from scratch, so series dropped since the last call leave
            // nothing behind.
            seriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
            visualDictionary = new Dictionary<string, List<VisualHost>>();

            // The previous visible curve's points, so each curve's bars start where the curve
            // below it ended.
            List<ICurveSeriesItem> previousPixelPoints = null;
            var xValues = GetUniqueXValues(ofmLineSeries);

            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                var viewModel = series.GetViewModel();

                // Hidden curves or curves without a view model are left out of the stack entirely,
                // so the next visible curve sits directly on the last visible one.
                if (viewModel == null || !viewModel.IsVisible)
                {
                    continue;
                }

                // Every curve is filled against the same X values, so index i in one curve is
                // expected to match index i in the curve below it.
                series.InterpolatedChartValues = FillInXValues(series, xValues);

                if (series.InterpolatedChartValues == null || series.InterpolatedChartValues.Count == 0)
                {
                    continue;
                }

                List<ChartPointList> pointsLists = new List<ChartPointList>();
                // The back reference is read by RenderOfmSeries when it calls GetPixelData through
                // pointList.Series.
                series.InterpolatedChartValues.Series = series;

                for (int i = 0; i < series.InterpolatedChartValues.Count; i++)
                {
                    var point = series.InterpolatedChartValues[i];

                    if (point == null)
                    {
                        continue;
                    }

                    // NaN or infinite values become 0 and are written back to the point, so they
                    // add zero height to the stack instead of breaking later totals.
                    double yValue = double.IsNaN(point.YValue) || double.IsInfinity(point.YValue) ? 0 : point.YValue;
                    point.YValue = yValue;

                    double calculatedEndValue;

                    // Stacking: this bar starts at the end of the bar below at the same index. For
                    // example, if the lower curve ends at 5 and this value is 3, the bar runs from
                    // 5 to 8.
                    if (previousPixelPoints != null)
                    {
                        double startValue = i < 0 ? 0 : previousPixelPoints[i].EndValue;
                        calculatedEndValue = yValue + startValue;
                        point.EndValue = calculatedEndValue;
                        point.StartValue = startValue;
                    }
                    else
                    {
                        // The first visible curve starts at zero, so its end value equals its own
                        // Y value.
                        calculatedEndValue = yValue;
                        point.EndValue = calculatedEndValue;
                        point.StartValue = 0;
                    }

                    // Only end values feed the axis range, so the range follows the stacked
                    // totals. For example, totals of 8 and -1 give a range of -1 to 8.
                    if (calculatedEndValue < yMin)
                    {
                        yMin = calculatedEndValue;
                    }

                    if (calculatedEndValue > yMax)
                    {
                        yMax = calculatedEndValue;
                    }
                }

                pointsLists.Add(series.InterpolatedChartValues);
                previousPixelPoints = series.InterpolatedChartValues;

                // Dictionary.Add throws if two curves share an Id.
                seriesDataDictionary.Add(series.Id, pointsLists);
            }

            // No plotted values: fall back to a default 0 to 100 scale so the axis still has a
            // usable range.
            if (MathUtility.IsEqual(yMin, double.MaxValue))
            {
                yMin = 0.0;
            }

            if (MathUtility.IsEqual(yMax, double.MinValue))
            {
                yMax = 100.0;
            }

            // The axis range is only applied when the Y axis carries a YAxisViewModel in its Tag;
            // otherwise the computed range is discarded.
            YAxisViewModel yAxisViewModel = ofmLineSeries.YAxis.Tag as YAxisViewModel;
            if (yAxisViewModel != null)
            {
                SetDefaultYAxisScale(new RangeDouble(yMin, yMax), yAxisViewModel);
                YAxisViewModel.FindCommonScaleGridlines(new List<YAxisViewModel>() { yAxisViewModel }, false);
            }
        }

        /// <summary>
        /// Updates the Ofm line series.
        /// </summary>
        /// <param name="ofmLineSeries">The OFM line series.</param>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries)
        {
            // A full render rebuilds the visual cache, so the partial Render overload afterwards
            // finds an entry for every curve.
            visualDictionary = new Dictionary<string, List<VisualHost>>();

            List<VisualHost> visualHosts = new List<VisualHost>();

            // A single scaler is built from the viewer's window and this series' viewport and
            // shared by all curves in this pass.
            ScalerParams scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.GetViewport(), false);

            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                List<VisualHost> seriesVisuals;

                if (!visualDictionary.TryGetValue(series.Id, out seriesVisuals))
                {
                    seriesVisuals = new List<VisualHost>();
                    visualDictionary.Add(series.Id, seriesVisuals);
                }

                // Each child copies the parent's chart type before it is drawn.
                series.RenderChartType = ofmLineSeries.RenderChartType;
                RenderOfmSeries(ofmLineSeries, series, seriesVisuals, scalerParams);
                visualHosts.AddRange(seriesVisuals);
            }

            return visualHosts;
        }

        /// <summary>
        /// Updates the Ofm line series.
        /// </summary>
        /// <param name="ofmLineSeries">The OFM line series.</param>
        /// <param name="ofmSeries">The OFM series.</param>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries, OfmSeries ofmSeries)
        {
            List<VisualHost> visualHosts = new List<VisualHost>();
            // With no cache yet there is nothing to reuse, so nothing is returned.
            if (visualDictionary == null)
            {
                return visualHosts;
            }

            ScalerParams scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.GetViewport(), false);

            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                List<VisualHost> seriesVisuals;

                series.RenderChartType = ofmLineSeries.RenderChartType;

                // Other curves reuse their cached visuals; curves that never got a cache entry are
                // left out of the result.
                if (series.Id != ofmSeries.Id)
                {
                    // Don't re-render the series that have not changed
                    if (!visualDictionary.TryGetValue(series.Id, out seriesVisuals))
                    {
                        continue;
                    }
                }
                else
                {
                    // The changed curve is cleared and redrawn in place, so the list stored in the
                    // cache is the same one returned to the caller.
                    if (!visualDictionary.TryGetValue(series.Id, out seriesVisuals))
                    {
                        seriesVisuals = new List<VisualHost>();
                        visualDictionary.Add(series.Id, seriesVisuals);
                    }
                    else
                    {
                        seriesVisuals.Clear();
                    }

                    RenderOfmSeries(ofmLineSeries, series, seriesVisuals, scalerParams);
                }

                visualHosts.AddRange(seriesVisuals);
            }

            return visualHosts;
        }
        
        /// <summary>
        /// Draws one curve from the point lists that Initialize stored for it; curves that were
        /// hidden or had no points at Initialize have no entry and draw nothing.
        /// </summary>
        private void RenderOfmSeries(OfmLineSeries ofmLineSeries, OfmSeries series, List<VisualHost> seriesVisuals, ScalerParams scalerParams)
        {
            if (seriesDataDictionary == null)
            {
                return;
            }

            List<ChartPointList> pointLists;
            seriesDataDictionary.TryGetValue(series.Id, out pointLists);

            if (pointLists == null)
            {
                return;
            }

            if (pointLists.Count == 0)
            {
                return;
            }

            // Reverse works in place on the list stored in the dictionary.
            pointLists.Reverse();

            foreach (ChartPointList pointList in pointLists)
            {
                if (pointList.Count == 0)
                {
                    continue;
                }

                // The child takes its viewer, canvas, viewport and axes from the parent before its
                // pixel data is built, because GetPixelData and RenderRootCanvas read them from
                // the child.
                series.SeriesViewer = ofmLineSeries.SeriesViewer;
                series.ParentCanvas = ofmLineSeries.RootCanvas;
                series.ParentViewport = ofmLineSeries.GetViewport();
                series.XAxis = ofmLineSeries.XAxis;
                series.YAxis = ofmLineSeries.YAxis;
                // StackData must be set before RenderRootCanvas, which draws from it and stores
                // each bar's rectangle on its points.
                series.StackData = GetPixelData((OfmSeries)pointList.Series, ofmLineSeries.XAxis, ofmLineSeries.YAxis, scalerParams);
                VisualHost host = RenderRootCanvas(series, this);
                if (host != null)
                {
                    seriesVisuals.Add(host);
                }
            }
        }

        /// <summary>
        /// Swaps the parent's single badge and name for per-curve names and badges, since every bar
        /// curve has its own colour.
        /// </summary>
        public void AddLegendBadge(OfmLineSeries ofmLineSeries)
        {
            // No Legend item badge is to be shown due to the presence of bar renders
            ofmLineSeries.LegendItemBadgeTemplate = null;

            // Hide the Curve name label at the top of the series
            CurveViewModel curveViewModel = ofmLineSeries.GetViewModel();
            if (curveViewModel != null)
            {
                curveViewModel.ShowCurveName = false;
            }

            // Shows Curve name labels at the start of each bar curve name
            foreach (OfmSeries child in ofmLineSeries.CurveSeries)
            {
                CurveViewModel childCurveViewModel = child.GetViewModel();
                if (childCurveViewModel != null)
                {
                    childCurveViewModel.ShowCurveName = true;
                }

                child.AddLegendBadge();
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

        /// <summary>
        /// Reports to callers that this chart type stacks its curves, which matches how Initialize
        /// builds start and end values.
        /// </summary>
        public bool IsStackedSeries
        {
            get { return true; }
        }

        public bool IsFullOpacity
        {
            get { return false; }
        }

        /// <summary>
        /// Renders a stacked bar chart
        /// </summary>
        /// <param name="series">The series that holds the parameters.</param>
        /// <param name="chartType">Type of the chart.</param>
        /// <returns></returns>
        public VisualHost RenderRootCanvas(OfmSeries series, IChartType chartType)
        {
            ScalerParams scalerParams = new ScalerParams(series.SeriesViewer.WindowRect, series.ParentViewport, false);
            VisualHost visualHost = new VisualHost();

            using (DrawingContext dc = visualHost.Visual.RenderOpen())
            {
                // The field is cleared at the start of each drawing; the points for this draw are
                // already held in series.StackData.
                renderData = null;
                series.RenderSeriesCount++;

                // Drawing order: the zero line first, then the bars over it, then the labels,
                // which depend on the rectangles AddBarVisuals stores on each point.
                DrawZeroLine(series, scalerParams, dc);
                AddBarVisuals(series, dc);

                if (series.ShowLabel)
                {
                    AddRectangleLabels(series, dc);
                }
            }

            // Opacity is applied to the whole host, so bars and labels fade together.
            visualHost.Opacity = series.Opacity;
            return visualHost;
        }

        private void DrawZeroLine(OfmSeries series, ScalerParams scalerParams, DrawingContext dc)
        {
            // A zero line is drawn only when the axis reaches below zero, where bars can grow
            // downward from it.
            if (series.YAxis.MinimumValue >= 0)
            {
                return;
            }

            double pixelZero = series.YAxis.GetScaledValue(0, scalerParams);

            dc.DrawLine(new Pen(Brushes.Black, 0.5), new Point(0, pixelZero), new Point(series.XAxis.ActualWidth, pixelZero));
        }

        /// <summary>
        /// Converts one curve's stacked values into pixel points, each with its fill brush and
        /// border pen.
        /// </summary>
        private List<StackedPoint> GetPixelData(OfmSeries series, NumericXAxis xAxis, NumericYAxis yAxis, ScalerParams scalerParams)
        {
            // Without a viewer there is no scale to use, so the field's current value is returned
            // unchanged; that value is null after any RenderRootCanvas call.
            if (series.SeriesViewer == null)
            {
                return renderData;
            }

            renderData = new List<StackedPoint>();

            bool xIsLogarithmic = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            bool yIsLogarithmic = yAxis.ScaleMode == NumericScaleMode.Logarithmic;

            // Per-point colours from the fill scale are used only when a fill member path and a
            // scale with steps exist and the curve is not highlighted.
            bool useFillbands = !string.IsNullOrEmpty(series.FillMemberPath) &&
                                series.FillScale != null &&
                                series.FillScale.Steps > 0 &&
                                !series.IsHighlighted;

            // A highlighted curve is drawn all gray; otherwise a brush that is not a
            // SolidColorBrush gives null, and every point is then skipped.
            SolidColorBrush brush = series.IsHighlighted
                ? Brushes.Gray
                : series.Brush as SolidColorBrush;

            // Pens are shared per colour within this call, so points with the same fill reuse one
            // frozen pen.
            Dictionary<Color, Pen> rectanglePenLookup = new Dictionary<Color, Pen>();

            foreach (ICurveSeriesItem curveSeriesItem in series.InterpolatedChartValues)
            {
                // Points whose X, start or end value cannot be plotted on the axis's linear or
                // logarithmic scale are dropped.
                if (!curveSeriesItem.XValue.IsPlottableValue(xIsLogarithmic) ||
                    !curveSeriesItem.StartValue.IsPlottableValue(yIsLogarithmic) ||
                    !curveSeriesItem.EndValue.IsPlottableValue(yIsLogarithmic))
                {
                    continue;
                }

                if (useFillbands)
                {
                    brush = series.FillScale.GetBrush(curveSeriesItem.YBubbleFill);
                }

                if (brush == null)
                {
                    continue;
                }

                Pen rectanglePen;
                if (!rectanglePenLookup.TryGetValue(brush.Color, out rectanglePen))
                {
                    rectanglePen = GetRectanglePen(series, brush);
                    rectanglePenLookup.Add(brush.Color, rectanglePen);
                }

                // Pixels come from the axis scalers; the start and end pixels become the two
                // vertical edges of the bar.
                double xPixel = xAxis.GetScaledValue(curveSeriesItem.XValue, scalerParams);
                double yStartPixel = yAxis.GetScaledValue(curveSeriesItem.StartValue, scalerParams);
                double yEndPixel = yAxis.GetScaledValue(curveSeriesItem.EndValue, scalerParams);

                renderData.Add(new StackedPoint(xPixel, yStartPixel, yEndPixel, brush, rectanglePen, curveSeriesItem.XValue,
                    curveSeriesItem.YValue, curveSeriesItem.DateGroupBy, curveSeriesItem.Entity));
            }

            return renderData;
        }

        private void AddBarVisuals(OfmSeries series, DrawingContext dc)
        {
            // Despite its name, this variable holds the previous point's X pixel; width ends up as
            // the smallest positive gap between neighbouring points, capped at 1000.
            double smallestDistance = -1;
            double width = 1000;

            foreach (StackedPoint point in series.StackData)
            {
                if (smallestDistance < 0)
                {
                    smallestDistance = point.XPixel;
                    continue;
                }

                // For example, X pixels 100, 130 and 150 give gaps of 30 and 20, so the width is
                // 20. Equal X pixels give a gap of 0 and are ignored.
                double distance = Math.Abs(point.XPixel - smallestDistance);
                if (distance > 0 && distance < width)
                {
                    width = distance;
                }

                smallestDistance = point.XPixel;
            }

            // Trace for a width of 20: the padding is max(2, floor(20/5)) = 4 and the half width
            // is max(1, 16)/2 = 8. A single point keeps width 1000, giving a padding of 200 and a
            // half width of 400.
            double padding = Math.Max(2, Math.Floor(width / 5));
            double halfWidth = Math.Max(1, width - padding) / 2;

            // This uses the viewer's viewport; like the scaler used for the pixel data, it is not
            // inverted.
            ScalerParams scalerParams = new ScalerParams(series.SeriesViewer.WindowRect, series.SeriesViewer.ViewportRect, false);

            foreach (StackedPoint point in series.StackData)
            {
                // Time-grouped points get a rectangle spanning their whole period; any other point
                // gets a rectangle centred on its X pixel with the half width on each side.
                Rect rect = GetDateGroupByRect(series, point, scalerParams, halfWidth);
                // The stored rectangle is what labels and the mouse hit tests later use.
                point.Rect = rect;
                dc.DrawRectangle(point.Fill, point.Pen, rect);
            }
        }

        private Rect GetDateGroupByRect(OfmSeries series, StackedPoint point, ScalerParams scalerParams, double width)
        {
            // For the time groupings, X values are OLE automation dates and are converted back
            // with DateTime.FromOADate.
            GroupByOptions groupByOption = point.DateGroupBy;

            switch (groupByOption)
            {
                case GroupByOptions.Year:
                    DateTime beginningOfYear = DateTime.FromOADate(point.XValue);
                    DateTime startDate = new DateTime(beginningOfYear.Year, 1, 1);
                    // The year ends one day before the next Jan 1, i.e. at the start of Dec 31.
                    DateTime endDate = new DateTime(beginningOfYear.Year + 1, 1, 1) - new TimeSpan(1, 0, 0, 0, 0);

                    return DateGroupByRect(series, point, scalerParams, startDate, endDate);

                case GroupByOptions.Month:
                    DateTime beginningOfMonth = DateTime.FromOADate(point.XValue);
                    DateTime monthStartDate = new DateTime(beginningOfMonth.Year, beginningOfMonth.Month, 1);
                    // For example, a March value gives Mar 1 to Mar 31, with the end at the start
                    // of the last day.
                    DateTime monthEndDate = monthStartDate.AddMonths(1) - new TimeSpan(1, 0, 0, 0, 0);

                    return DateGroupByRect(series, point, scalerParams, monthStartDate, monthEndDate);

                case GroupByOptions.Quarter:
                    DateTime beginningOfQuarter = DateTime.FromOADate(point.XValue);
                    // The quarter's first month is floor((month-1)/3)*3+1. For example, August (8)
                    // gives floor(7/3)=2, so the quarter starts in July and ends at the start of
                    // Sep 30.
                    DateTime quarterStart = new DateTime(beginningOfQuarter.Year, (int)(Math.Floor((beginningOfQuarter.Month - 1) / 3.0) * 3) + 1, 1);
                    int lastDay = quarterStart.Month + 2;
                    DateTime quarterEnd = new DateTime(quarterStart.Year, lastDay, DateTime.DaysInMonth(quarterStart.Year, lastDay));

                    return DateGroupByRect(series, point, scalerParams, quarterStart, quarterEnd);

                case GroupByOptions.Day:
                    DateTime beginningOfDay = DateTime.FromOADate(point.XValue);
                    // Day, hour, minute and second span from the truncated start to one full unit
                    // later.
                    DateTime dayStartDate = beginningOfDay.Date;
                    DateTime dayEndDate = dayStartDate + new TimeSpan(1, 0, 0, 0, 0);

                    return DateGroupByRect(series, point, scalerParams, dayStartDate, dayEndDate);

                case GroupByOptions.Hour:
                    DateTime beginningOfHour = DateTime.FromOADate(point.XValue);
                    DateTime hourStartDate = new DateTime(beginningOfHour.Year, beginningOfHour.Month, beginningOfHour.Day, beginningOfHour.Hour, 00, 00);
                    DateTime hourEndDate = hourStartDate + new TimeSpan(0, 1, 0, 0, 0);

                    return DateGroupByRect(series, point, scalerParams, hourStartDate, hourEndDate);

                case GroupByOptions.Minute:
                    DateTime beginningOfMinute = DateTime.FromOADate(point.XValue);
                    DateTime minuteStartDate = new DateTime(beginningOfMinute.Year, beginningOfMinute.Month, beginningOfMinute.Day, beginningOfMinute.Hour, beginningOfMinute.Minute, 00);
                    DateTime minuteEndDate = minuteStartDate + new TimeSpan(0, 0, 1, 0, 0);

                    return DateGroupByRect(series, point, scalerParams, minuteStartDate, minuteEndDate);

                case GroupByOptions.Second:
                    DateTime beginningOfSecond = DateTime.FromOADate(point.XValue);
                    DateTime secondStartDate = new DateTime(beginningOfSecond.Year, beginningOfSecond.Month, beginningOfSecond.Day, beginningOfSecond.Hour, beginningOfSecond.Minute, beginningOfSecond.Second);
                    DateTime secondEndDate = secondStartDate + new TimeSpan(0, 0, 0, 1, 0);

                    return DateGroupByRect(series, point, scalerParams, secondStartDate, secondEndDate);

                default:
                    // The Rect constructor spans both corners whichever of YEndPixel and
                    // YStartPixel is higher, so negative bars are drawn too.
                    return new Rect(
                        new Point(point.XPixel + width, point.YEndPixel),
                        new Point(point.XPixel - width, point.YStartPixel));
            }
        }

        private static Rect DateGroupByRect(OfmSeries series, StackedPoint point, ScalerParams scalerParams, DateTime startXDate, DateTime endXDate)
        {
            // Both period edges are scaled through the X axis; the rectangle is then inset 2
            // pixels on each side so neighbouring periods stay apart.
            double xPixelStart = series.XAxis.GetScaledValue(startXDate.ToOADate(), scalerParams);
            double xPixelEnd = series.XAxis.GetScaledValue(endXDate.ToOADate(), scalerParams);

            return new Rect(
                new Point(xPixelStart + 2, point.YEndPixel),
                new Point(xPixelEnd - 2, point.YStartPixel));
        }

        internal Pen GetRectanglePen(IOfmLineSeries ofmLineSeries, SolidColorBrush markerBrush)
        {
            int thickness = 2;

            // Without a marker border brush the edge uses a thin 0.5 pen in the fill colour;
            // otherwise it uses the border brush at a thickness of 2.
            rectanglePen = ofmLineSeries.MarkerBorderBrush == null
                ? new Pen(markerBrush, 0.5)
                : new Pen(ofmLineSeries.MarkerBorderBrush, thickness);

            // Freezing makes the pen immutable, so it can be shared across many rectangles and
            // cached per colour by GetPixelData.
            rectanglePen.Freeze();

            return rectanglePen;
        }

        private void AddRectangleLabels(OfmSeries series, DrawingContext dc)
        {
            // Labels show the Y value, so no labels are drawn without a Y member path.
            if (string.IsNullOrEmpty(series.YMemberPath))
            {
                return;
            }

            // Label widths are cached by text length: the first label measured at each length sets
            // the width for every later label of that length.
            double[] cachedTextWidths = new double[50];

            double labelBottomMargin = 0;

            OfmLineSeries ofmLineSeries = series.ParentSeries;
            // The parent's list is replaced on each call, so the overlap checks only cover labels
            // placed during this call.
            ofmLineSeries.LabelRects = new List<Rect>();

            foreach (StackedPoint stackedPoint in series.StackData)
            {
                SolidColorBrush fillBrush = Brushes.Black;
                Typeface tf = new Typeface(
                    new FontFamily("Segoe UI"),
                    FontStyles.Normal,
                    FontWeights.Normal,
                    FontStretches.Normal);

                string yValue = stackedPoint.YValue.ToString("0.###");

                FormattedText ftWithCulture = new FormattedText(yValue, CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight, tf, 12, fillBrush);

                // The height of the first label is reused as the label height for all the others.
                if (MathUtility.IsEqual(labelBottomMargin, 0.0))
                {
                    labelBottomMargin = ftWithCulture.Height;
                }

                if (MathUtility.IsEqual(cachedTextWidths[yValue.Length], 0.0))
                {
                    cachedTextWidths[yValue.Length] = ftWithCulture.Width + labelHorizontalPadding;
                }

                // Centres the label over the bar. For example, a bar from 100 to 116 and a 30
                // pixel label gives left = 100 + 8 - 15 = 93.
                double left = stackedPoint.Rect.Left + stackedPoint.Rect.Width / 2.0 - cachedTextWidths[yValue.Length] / 2.0;
                // Labels for negative values sit just below the bar, and labels for others sit one
                // label height above its top.
                double bottom = stackedPoint.YValue < 0 ?
                    stackedPoint.Rect.Bottom :
                    (stackedPoint.Rect.Top - labelBottomMargin);

                // On an inverted axis the text is mirrored upward from its anchor below, so the
                // anchor moves down by one label height to keep the same spot.
                bottom = series.YAxis.IsInverted ? bottom + labelBottomMargin : bottom;

                Rect labelRect = new Rect(left, bottom, cachedTextWidths[yValue.Length], labelBottomMargin);

                // With SpaceLabels on, a label that overlaps one already placed is skipped; the
                // first label in StackData order wins.
                if (series.SpaceLabels)
                {
                    if (ofmLineSeries.LabelRects.Any(r => r.IntersectsWith(labelRect)))
                    {
                        continue;
                    }

                    ofmLineSeries.LabelRects.Add(labelRect);
                    series.LocalLabelRects.Add(labelRect);
                }

                if (series.YAxis.IsInverted)
                {
                    // Together the 180 degree rotation and the horizontal flip mirror the text
                    // vertically around the anchor, undoing the inverted axis so the text reads
                    // upright.
                    TranslateTransform labelTranslateTransform = new TranslateTransform(left, bottom);
                    RotateTransform labelRotateTransform = new RotateTransform(180);
                    ScaleTransform xAxisVectorTransform = new ScaleTransform(-1, 1);

                    dc.PushTransform(labelTranslateTransform);
                    dc.PushTransform(labelRotateTransform);
                    dc.PushTransform(xAxisVectorTransform);
                    dc.DrawText(ftWithCulture, new Point(0, 0));
                    // One Pop for each of the three pushed transforms returns later drawing to
                    // untransformed coordinates.
                    dc.Pop();
                    dc.Pop();
                    dc.Pop();
                }
                else
                {
                    dc.DrawText(ftWithCulture, new Point(left, bottom));
                }
            }
        }

        public bool HasData
        {
            // True once Initialize has stored at least one visible curve with points.
            get { return seriesDataDictionary != null && seriesDataDictionary.Count > 0; }
        }

        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            // A large sentinel meaning the mouse is not over this series; the nearest-series logic
            // gets 0 only when the mouse is inside a bar.
            double bestDistance = 9999999999.0;

            OfmSeries ofmSeries = series as OfmSeries;
            if (ofmSeries == null)
            {
                return bestDistance;
            }

            if (ofmSeries.SeriesViewer == null || ofmSeries.YAxis == null)
            {
                return bestDistance;
            }

            // Only rectangles from the last render are tested, so results reflect what is
            // currently drawn.
            foreach (StackedPoint point in ofmSeries.StackData)
            {
                if (point.Rect.Contains(position))
                {
                    return 0.0;
                }
            }

            return bestDistance;
        }

        public object GetItemFromPoint(Series series, Point cursorPoint)
        {
            OfmSeries ofmSeries = series as OfmSeries;
            if (ofmSeries == null)
            {
                return default(Point);
            }

            if (ofmSeries.StackData != null)
            {
                // Returns the first bar in StackData order whose rectangle holds the cursor, or
                // null when none does.
                foreach (StackedPoint point in ofmSeries.StackData)
                {
                    if (point.Rect.Contains(cursorPoint))
                    {
                        return point;
                    }
                }
            }

            return null;
        }

        public Point GetValueUnderMouse(Series series, Point position)
        {
            OfmSeries ofmSeries = series as OfmSeries;

            if (ofmSeries == null)
            {
                return default(Point);
            }

            if (ofmSeries.SeriesViewer == null)
            {
                return default(Point);
            }

            if (ofmSeries.StackData == null)
            {
                return default(Point);
            }

            foreach (StackedPoint stackedPoint in ofmSeries.StackData)
            {
                // Only X is tested, so the mouse anywhere above or below a bar still selects it.
                if (position.X >= stackedPoint.Rect.Left && position.X <= stackedPoint.Rect.Right)
                {
                    // The result holds the data X value and the curve's own Y value, not the
                    // stacked end value.
                    return new Point(stackedPoint.XValue, stackedPoint.YValue);
                }
            }

            return default(Point);
        }
    }
}
