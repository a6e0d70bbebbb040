/*
 * Draws each visible curve as separate bars rising from zero to each point's value. Initialize
 * sets every point to start at 0 and end at its Y value, stores each visible curve's points in
 * SeriesDataDictionary by curve Id, and sets the y-axis range and increment. BuildSeriesCollection
 * turns those points into pixel-space StackedPoints on the curve's StackData. RenderVisuals then
 * draws a zero line, the bars and optional value labels, and stores each bar's rectangle on its
 * StackedPoint. The hit-test methods read those stored rectangles, so they only match bars after a
 * render has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Charts.CustomSeries.Model;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    public class UnStackedBarCurveType : CurveType, ICurveType
    {
        /// <summary>
        /// Extra pixels added to each measured label width before the label is centred over its
        /// bar.
        /// </summary>
        private const int LabelHorizontalPadding = 5;
        /// <summary>
        /// Overwritten by every GetRectanglePen call, so it holds only the pen created most
        /// recently.
        /// </summary>
        private Pen rectanglePen;
        /// <summary>
        /// The list built by the latest GetPixelData call. It is handed back unchanged when the
        /// curve has no viewer.
        /// </summary>
        internal List<StackedPoint> RenderData;

        public bool ChartDataChanged { get; set; }

        /// <summary>
        /// Initializes the specified OFM line series.
        /// </summary>
        /// <param name="ofmLineSeries">The OFM line series.</param>
        public void Initialize(CurveContainerSeries ofmLineSeries)
        {
            // Special processing of the BarChart is required - the actual data is added here to avoid unnecessary traversal of 
            // the series collection later on.
            ChartDataChanged = true;

            // Without a y-axis view model the method stops after flagging the data as changed, and
            // SeriesDataDictionary keeps whatever it held before.
            var yAxisViewModel = ofmLineSeries?.YAxis?.Tag as IYAxisViewModel;
            if (yAxisViewModel == null)
            {
                return;
            }
            // On a logarithmic scale, points at or below zero are left out of the min/max range
            // but still stay in the stored list.
            var matchCurveLineType = yAxisViewModel.AxisScale.ScaleType == "Logarithmic";
            var minValue = double.MaxValue;
            var maxValue = double.MinValue;
            // The dictionary is rebuilt from scratch on each call, so curves hidden now lose their
            // entries from the previous call.
            SeriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
            foreach (var curveSeries in ofmLineSeries.CurveSeries)
            {
                // Cleared for every curve, including the hidden ones that are skipped just below.
                curveSeries.SeriesCollection = null;
                var curveModel = curveSeries.GetViewModel();
                if (curveModel == null || !curveModel.IsCurveVisible)
                {
                    continue;
                }
                var list = new List<ChartPointList>();
                // BuildSeriesCollection relies on this back-reference: it casts data.Series to
                // find which curve to convert into pixels.
                curveSeries.ChartValues.Series = curveSeries;
                foreach (var point in curveSeries.ChartValues)
                {
                    if (point == null)
                    {
                        continue;
                    }
                    // StartValue and EndValue are set before the logarithmic skip, so every
                    // non-null point gets a 0-based bar even if it is left out of the range.
                    point.StartValue = 0;
                    point.EndValue = point.YValue;
                    if (matchCurveLineType && point.YValue <= 0)
                    {
                        continue;
                    }
                    if (point.EndValue < minValue)
                    {
                        minValue = point.EndValue;
                    }
                    if (point.EndValue > maxValue)
                    {
                        maxValue = point.EndValue;
                    }
                }
                list.Add(curveSeries.ChartValues);
                // Dictionary.Add throws if two visible curves share an Id.
                SeriesDataDictionary.Add(curveSeries.Id, list);
            }
            // The range covers only the bar ends, not the 0 baseline. For example, values 3, −2
            // and 7 give a range of (−2, 7).
            SetDefaultYAxisScale(yAxisViewModel, new RangeDouble(minValue, maxValue));

            var xamDataChart = ofmLineSeries.SeriesViewer as XamDataChart;
            // When the chart has more than one numeric y-axis, gridlines are aligned across all of
            // them and the increment below is not recalculated.
            if (xamDataChart != null && xamDataChart.Axes.OfType<NumericYAxis>().Count() > 1)
            {
                var yAxisViewModels = xamDataChart.Axes.OfType<NumericYAxis>().Select(x => x.Tag as IYAxisViewModel).ToList().ToList();
                CurveSeriesExtensions.FindCommonScaleGridlines(yAxisViewModels, false);
                return; //TD 352754 - the following will result in differenced increments between x and y axis so don't do it.
            }
            if (yAxisViewModel.AxisScale.ScaleType != "Logarithmic")
            {
                // On a linear axis, the increment is recomputed from the calculated minimum and
                // maximum that were just set.
                var calc = new AxisNumericScaleCalculator(yAxisViewModel.AxisScale.CalculatedMinValue, yAxisViewModel.AxisScale.CalculatedMaxValue, 5);
                var increment = CurveSeriesExtensions.CalculateInterval(calc);
                // Update the increment based upon the values.
                yAxisViewModel.AxisScale.CalculatedIncrement = increment;
            }
        }
        /// <summary>
        /// The container's own name is hidden, each curve's name is shown, and each curve adds its
        /// own legend badge.
        /// </summary>
        public void AddLegendBadge(CurveContainerSeries ofmLineSeries)
        {
            //ReSharper disable once RedundantAssignment
            ofmLineSeries.LegendItemBadgeTemplate = null;
            var curveContainerViewModel = ofmLineSeries.GetViewModel();
            if (curveContainerViewModel != null)
            {
                curveContainerViewModel.ShowCurveName = false;
            }

            foreach (CurveSeries series in ofmLineSeries.CurveSeries)
            {
                var curveViewModel = series.GetViewModel();
                if (curveViewModel != null)
                {
                    curveViewModel.ShowCurveName = true;
                }
                series.AddLegendBadge();
            }
        }

        public string Title => "Bar";

        public bool IsAggregateSeries => false;

        public bool IsFullOpacity => false;

        public bool IsStackedSeries => true;

        /// <summary>
        /// True only after Initialize has stored at least one visible curve.
        /// </summary>
        public bool HasData => SeriesDataDictionary != null && SeriesDataDictionary.Count > 0;

        /// <summary>
        /// Returns 0 when the position lies inside any stored bar rectangle, and otherwise returns
        /// a large fixed distance so this series loses the nearest-series comparison.
        /// </summary>
        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            double minDistance = 9999999999;
            var curveSeries = series as CurveSeries;
            if (curveSeries == null)
            {
                return minDistance;
            }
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
        /// Returns the StackedPoint whose stored rectangle contains the cursor, or null if none
        /// does. A non-curve series gets a boxed empty Point instead.
        /// </summary>
        public object GetItemFromPoint(Series series, Point cursorPoint, bool allowMouseAbovePoint, out CurveSeries curveSeries )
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
                        // ok return the value
                        return stackedPoint;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches on X only: the first bar whose horizontal span contains position.X wins, even
        /// when the pointer is above or below it. It returns that bar's data X and Y, or (0,0) when
        /// nothing matches.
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
                if (position.X < stackedPoint.Rect.Left) continue;
                if (!(position.X <= stackedPoint.Rect.Right))
                    continue;
                return new Point(stackedPoint.XValue, stackedPoint.YValue);
            }

            return new Point();
        }

        /// <summary>
        /// Uses the same X-only match as GetValueUnderMouse but returns the StackedPoint itself, or
        /// null.
        /// </summary>
        public ICurveSeriesItem GetItemUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            var curveSeries = series as CurveSeries;
            if (curveSeries == null || curveSeries.SeriesViewer == null)
            {
                return null;
            }
            if (curveSeries.StackData == null)
            {
                return null;
            }
            foreach (var stackedPoint in curveSeries.StackData)
            {
                if (position.X < stackedPoint.Rect.Left) continue;
                if (!(position.X <= stackedPoint.Rect.Right))
                    continue;
                return stackedPoint;
            }
            return null;
        }

        /// <summary>
        /// Renders the visuals.
        /// </summary>
        /// <param name="ofmLineSeries">The OFM line series.</param>
        /// <param name="series">The series.</param>
        /// <param name="scalerParams">The scaler params.</param>
        /// <param name="dc">The dc.</param>
        public void RenderVisuals(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, RenderType renderType, DrawingContext dc, bool highlightChanged, bool isLarge )
        {
            // Clear the pixeldata, and re-calculate
            RenderData = null;
            series.RenderSeriesCount++;
            // The zero line is drawn first so the bars paint over it. AddBarVisuals must run
            // before the labels because it sets the Rect that the labels are positioned from.
            DrawZeroLine(series, scalerParams, dc);
            AddBarVisuals(series, dc);
            if (series.ShowLabel)
            {
                AddRectangleLabels(series, dc);
            }
        }

        /// <summary>
        /// Intentionally empty: this type draws only through the DrawingContext path in
        /// RenderVisuals.
        /// </summary>
        public void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex, ScalerParams scalerParams, RenderType renderType)
        {
            
        }

        public void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, bool highlightChanged)
        {
            // Nothing happens until Initialize has built the dictionary, or for curves that were
            // hidden at that time and so have no entry.
            if (SeriesDataDictionary == null)
            {
                return;
            }
            List<ChartPointList> list;
            SeriesDataDictionary.TryGetValue(series.Id, out list);
            if (list == null)
            {
                return;
            }
            if (list.Count == 0)
            {
                return;
            }
            // In the case of the bar chart all data is rendered from the properties of the StackedPoint vm object. The ChartValues collection is not needed
            // Just build the StackData collection and add it to the CurveSeries 
            list.Reverse();
            // The viewer, canvas and viewport are copied from the container first, because
            // GetPixelData only rebuilds its data when the curve has a viewer.
            series.SeriesViewer = ofmLineSeries.SeriesViewer;
            series.ParentCanvas = ofmLineSeries.RootCanvas;
            series.ParentViewport = ofmLineSeries.GetViewport();
            foreach (var data in list)
            {
                if (data.Count == 0)
                {
                    continue;
                }
                // Each non-empty list replaces StackData, so the last one in the list wins.
                series.StackData = GetPixelData((CurveSeries)data.Series, ofmLineSeries.XAxis, ofmLineSeries.YAxis, scalerParams, highlightChanged);
            }
        }

        /// <summary>
        /// Draws the zero line.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="scalerParams">The scaler parameters.</param>
        /// <param name="dc">The dc.</param>
        private void DrawZeroLine(CurveSeries series, ScalerParams scalerParams, DrawingContext dc)
        {
            // The zero line is drawn only when the axis reaches below zero, which is when bars can
            // extend downward from the baseline.
            if (series.YAxis.MinimumValue >= 0)
            {
                return;
            }
            // It is a thin black line at the pixel Y of value 0, spanning the full x-axis width.
            var pixelY = series.YAxis.GetScaledValue(0, scalerParams);
            dc.DrawLine(new Pen(Brushes.Black, 0.5), new Point(0, pixelY), new Point(series.XAxis.ActualWidth, pixelY));
        }

        private List<StackedPoint> GetPixelData(CurveSeries series, NumericXAxis xAxis, NumericYAxis yAxis, ScalerParams scalerParams, bool highlightChanged)
        {
            if (series.SeriesViewer == null)
            {
                return RenderData; // Previous value
            }
            RenderData = new List<StackedPoint>();

            var isXLogarithmic = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            var isYLogarithmic = yAxis.ScaleMode == NumericScaleMode.Logarithmic;

            // Per-point fill-scale colouring applies only when colour-by is on, the scale has
            // steps and the series is not highlighted.
            var useFillScale = series.IsColorBy && series.FillScale != null
                && series.FillScale.Steps > 0
                && !series.IsHighlighted;

            // A highlighted series is drawn gray. A non-solid series brush becomes null here, so
            // its points are skipped unless the fill scale supplies a brush.
            var commonBrush = series.IsHighlighted ? Brushes.Gray : series.Brush as SolidColorBrush;
            // Pens are cached per colour within this call, so bars of the same colour share one
            // frozen pen.
            var rectanglePens = new Dictionary<Color, Pen>();
            foreach (var point in series.ChartValues)
            {
                // A point is dropped when its X, start or end value cannot be plotted on an axis
                // in the current scale mode.
                if (!point.XValue.IsPlottableValue(isXLogarithmic) ||
                    !point.StartValue.IsPlottableValue(isYLogarithmic) ||
                    !point.EndValue.IsPlottableValue(isYLogarithmic))
                {
                    continue;
                }

                if (useFillScale)
                {
                    commonBrush = series.FillScale.GetBrush(point.YBubbleFill);
                }
                if (commonBrush == null)
                {
                    continue;
                }

                Pen rectanglePen;
                if (!rectanglePens.TryGetValue(commonBrush.Color, out rectanglePen))
                {
                    rectanglePen = GetRectanglePen(series, commonBrush, highlightChanged);
                    rectanglePens.Add(commonBrush.Color, rectanglePen);
                }

                // yStart is the pixel of the 0 baseline and yEnd is the pixel of the bar's value.
                // The bar is later built between these two.
                var x = xAxis.GetScaledValue(point.XValue, scalerParams);
                var yStart = yAxis.GetScaledValue(point.StartValue, scalerParams);
                var yEnd = yAxis.GetScaledValue(point.EndValue, scalerParams);

                RenderData.Add(new StackedPoint(x, yStart, yEnd, commonBrush, rectanglePen, point.XValue, point.YValue, point.DateGroupBy, point.Entity));
            }
            return RenderData;
        }
        #region Private Methods

        /// <summary>
        /// Adds the bar visuals.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="dc">The dc.</param>
        private void AddBarVisuals(CurveSeries series, DrawingContext dc)
        {
            // barWidth is a half-width, since bars span XPixel ± barWidth. The default of 10 gives
            // a 20 px bar when no better width can be found.
            double barWidth = 10;
            var scalerParams = new ScalerParams(series.SeriesViewer.WindowRect, series.SeriesViewer.ViewportRect, series.XAxis.IsInverted);
            if (series.StackData.Count == 1)
            {
                // For a single bar, half the pixel span of the item's X range gives a full bar as
                // wide as that range. For example, a range mapping to 100–140 px gives barWidth 20
                // and a 40 px bar.
                var item = series.ItemsSource.Cast<ScatterSeriesItem>().FirstOrDefault();
                if (item != null && MathUtility.IsNotEqual(item.XValueRange.MaxValue, item.XValueRange.MinValue))
                {
                    var x1 = series.XAxis.GetScaledValue(item.XValueRange.MinValue, scalerParams);
                    var x2 = series.XAxis.GetScaledValue(item.XValueRange.MaxValue, scalerParams);
                    barWidth = (x2 - x1) / 2;
                }
            }
            else if (series.StackData.Count > 1)
            {
                // Finds the smallest non-zero pixel gap between consecutive bars in StackData
                // order. While lastX is negative, the next point is taken as a new start, so gaps
                // are measured only after the first point at x ≥ 0.
                double lastX = -1;
                double smallestXChange = 1000;
                foreach (var stackedPoint in series.StackData)
                {
                    if (lastX < 0)
                    {
                        lastX = stackedPoint.XPixel;
                    }
                    else
                    {
                        var diff = Math.Abs(stackedPoint.XPixel - lastX);
                        if (diff > 0)
                        {
                            if (diff < smallestXChange)
                                smallestXChange = diff;
                        }
                        lastX = stackedPoint.XPixel;
                    }
                }
                // Half the smallest gap lets neighbouring bars touch. For example, XPixels 10, 30
                // and 45 give gaps of 20 and 15, so barWidth is 7.5. The Max with 1 keeps the
                // half-width at 0.5 px or more.
                barWidth = Math.Max(1,smallestXChange)/2;
            }
            foreach (var stackedPoint in series.StackData)
            {
                var rect = GetDateGroupByRect(series, stackedPoint, scalerParams, barWidth);
                // The rectangle is kept on the point for hit-testing and for placing its label.
                stackedPoint.Rect = rect;
                dc.DrawRectangle(stackedPoint.Fill, stackedPoint.Pen, rect);
            }
        }

        /// <summary>
        /// A point with a date grouping spans the calendar period that contains its OLE-Automation
        /// date X value, instead of using the computed width.
        /// </summary>
        private Rect GetDateGroupByRect(CurveSeries series, StackedPoint point, ScalerParams scalerParams, double width)
        {
            var barGrouping = point.DateGroupBy;
            switch (barGrouping)
            {
                case GroupByOptions.Decade:
                    var startTenDateTime = DateTime.FromOADate(point.XValue);
                    DateTime startDateForTenYears = new DateTime(startTenDateTime.Year, 1, 1);
                    // The span starts on 1 January of the point's own year and ends 10 years later
                    // minus one day. For example, May 2013 gives 2013-01-01 to 2022-12-31.
                    DateTime endDateForTenYears = new DateTime(startTenDateTime.Year + 10, 1, 1) - new TimeSpan(1, 0, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, startDateForTenYears, endDateForTenYears);
                case GroupByOptions.Year:
                    var startYearDateTime = DateTime.FromOADate(point.XValue);
                    DateTime startDateForYear = new DateTime(startYearDateTime.Year, 1, 1);
                    // Year spans 1 January to 31 December. It ends at the start of the last day,
                    // not at the next 1 January.
                    DateTime endDateForYear = new DateTime(startYearDateTime.Year + 1, 1, 1) - new TimeSpan(1, 0, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, startDateForYear, endDateForYear);
                case GroupByOptions.Quarter:
                    var startQuarterlyDateTime = DateTime.FromOADate(point.XValue);
                    // The first month of the quarter is floor((month−1)/3)×3+1. For example, May
                    // (5) gives floor(4/3)=1, so 1×3+1=4 and the span starts on 1 April.
                    DateTime startDateForQuarter = new DateTime(startQuarterlyDateTime.Year, (int)((Math.Floor((startQuarterlyDateTime.Month - 1) / 3.0)) * 3) + 1, 1);
                    var monthForQuarter = startDateForQuarter.Month + 2;
                    // The end is the last day of the quarter's third month. For example, a start
                    // of 1 April gives June 30.
                    DateTime endDateForQuarter = new DateTime(startDateForQuarter.Year, monthForQuarter, DateTime.DaysInMonth(startDateForQuarter.Year, monthForQuarter));
                    return DateGroupByRect(series, point, scalerParams, startDateForQuarter, endDateForQuarter);
                case GroupByOptions.Day:
                    var startDailyDateTime = DateTime.FromOADate(point.XValue);
                    var startDateForDay = startDailyDateTime.Date;
                    // Day, hour, minute and second spans end exactly at the start of the next
                    // period.
                    DateTime endDateForDay = startDateForDay + new TimeSpan(1, 0, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, startDateForDay, endDateForDay);
                case GroupByOptions.Hour:
                    var startHourlyDateTime = DateTime.FromOADate(point.XValue);
                    DateTime startDateForHour = new DateTime(startHourlyDateTime.Year, startHourlyDateTime.Month, startHourlyDateTime.Day, startHourlyDateTime.Hour, 0, 0);
                    DateTime endDateForHour = startDateForHour + new TimeSpan(0, 1, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, startDateForHour, endDateForHour);
                case GroupByOptions.Minute:
                    var startMinutelyDateTime = DateTime.FromOADate(point.XValue);
                    DateTime startDateForMinute = new DateTime(startMinutelyDateTime.Year, startMinutelyDateTime.Month, startMinutelyDateTime.Day, startMinutelyDateTime.Hour, startMinutelyDateTime.Minute, 0);
                    DateTime endDateForMinute = startDateForMinute + new TimeSpan(0, 0, 1, 0);
                    return DateGroupByRect(series, point, scalerParams, startDateForMinute, endDateForMinute);
                case GroupByOptions.Second:
                    var startSecondlyDateTime = DateTime.FromOADate(point.XValue);
                    DateTime startDateForSecond = new DateTime(startSecondlyDateTime.Year, startSecondlyDateTime.Month, startSecondlyDateTime.Day, startSecondlyDateTime.Hour, startSecondlyDateTime.Minute, startSecondlyDateTime.Second);
                    DateTime endDateForSecond = startDateForSecond + new TimeSpan(0, 0, 0, 1);
                    return DateGroupByRect(series, point, scalerParams, startDateForSecond, endDateForSecond);
                default:
                    // The rect is saved off so that the container can determine whether a point was clicked on,
                    // as the container does not know what type of chart was used to render.
                    return new Rect(new Point(point.XPixel + width, point.YEndPixel), new Point(point.XPixel - width, point.YStartPixel));
            }
        }

        private static Rect DateGroupByRect(CurveSeries series, StackedPoint point, ScalerParams scalerParams, DateTime startXDate, DateTime endXDate)
        {
            // Both period boundaries are converted back to OLE-Automation dates and then to pixels
            // on the x-axis.
            var xPixelBoundaryStart = series.XAxis.GetScaledValue(startXDate.ToOADate(), scalerParams);
            var xPixelBoundaryEnd = series.XAxis.GetScaledValue(endXDate.ToOADate(), scalerParams);
            // The rect is saved off so that the container can determine whether a point was clicked on,
            // as the container does not know what type of chart was used to render.
            return new Rect(new Point(xPixelBoundaryStart+2, point.YEndPixel), new Point(xPixelBoundaryEnd-2, point.YStartPixel));
        }

        internal Pen GetRectanglePen(ICurveSeries ofmLineSeries, SolidColorBrush markerBrush, bool highlightChanged)
        {
            // With a border brush the pen is 2 px wide; otherwise it falls back to a 0.5 px gray
            // pen.
            int rectangleThickness = 2;
            var brush = GetMarkerBorderBrush(ofmLineSeries, highlightChanged);
            rectanglePen = brush == null ? new Pen(Brushes.Gray, 0.5) : new Pen(brush, rectangleThickness);
            // Freezing makes the pen unmodifiable, so the same instance can be shared by every bar
            // in the per-colour cache.
            rectanglePen.Freeze();
            return rectanglePen;
        }
        /// <summary>
        /// Builds the text for the label.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="dc">The dc.</param>
        private void AddRectangleLabels(CurveSeries series, DrawingContext dc)
        {
            // Widths are cached by label string length, so all labels of the same length reuse the
            // first measured width. Lengths must stay below 50 to fit the array.
            double[] textWidth = new double[50];
            // The height is measured once, from the first label drawn, and reused for all the
            // others.
            double textHeight = 0;
            var containerSeries = series.ParentSeries;
            foreach (var stackedPoint in series.StackData)
            {
                if (double.IsNaN(stackedPoint.XPixel) || double.IsNaN(stackedPoint.YPixel)) continue;

                // The label shows up to three decimals in the current culture. For example,
                // 12.34567 becomes "12.346" and 5 becomes "5".
                var totalString = stackedPoint.YValue.ToString("0.###");
                var fontBrush = Brushes.Black;
                var typeFace = new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal,
                    FontStretches.Normal);
                var countText = new FormattedText(totalString, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                    typeFace,
                    12.0, fontBrush);

                if (Velroren.Production.Ofm.Common.Utilities.MathUtility.IsEqual(textHeight, 0))
                {
                    textHeight = countText.Height;
                }

                if (Velroren.Production.Ofm.Common.Utilities.MathUtility.IsEqual(textWidth[totalString.Length], 0))
                {
                    textWidth[totalString.Length] = countText.Width + LabelHorizontalPadding;
                }

                // The label is centred horizontally on the bar's stored rectangle.
                var x = (stackedPoint.Rect.Left + stackedPoint.Rect.Width / 2 - textWidth[totalString.Length] / 2);

                // Negative values are labelled below the bar and positive values above it. On an
                // inverted Y axis, the position then moves down by one text height.
                var y = stackedPoint.YValue < 0 ? stackedPoint.Rect.Bottom : stackedPoint.Rect.Top - textHeight;
                y = series.YAxis.IsInverted ? y + textHeight : y;
                var labelRect = new Rect(x, y, textWidth[totalString.Length], textHeight);

                // With label spacing on, a label that overlaps any label already recorded by any
                // container series in the viewer is skipped. Otherwise its rectangle is recorded
                // for later overlap checks.
                if (series.SpaceLabels)
                {
                    var intersects = false;
                    var curveSeries = containerSeries.SeriesViewer.Series.OfType<CurveContainerSeries>().ToList();
                    foreach (var cs in curveSeries)
                    {
                        intersects = cs.LabelRects.Any(r => r.Rect.IntersectsWith(labelRect));
                        if(intersects)
                            break;
                    }

                    if (intersects)
                        continue;

                    containerSeries.LabelRects.Add(new SeriesRect(labelRect, series.Id));
                }


                TranslateTransform translateTransform = null;
                RotateTransform rotateTransform = null;
                ScaleTransform scaleTransform = null;
                // With both axes inverted, the text is translated to (x, y) and rotated 180° about
                // that point. The Pops remove the pushed transforms in reverse order.
                if (series.YAxis.IsInverted && series.XAxis.IsInverted)
                {
                    translateTransform = new TranslateTransform(x, y);
                    rotateTransform = new RotateTransform(180);
                    dc.PushTransform(translateTransform);
                    dc.PushTransform(rotateTransform);
                    dc.DrawText(countText, new Point(0, 0));
                    dc.Pop();
                    dc.Pop();
                }
                else if (series.YAxis.IsInverted || series.XAxis.IsInverted)
                {
                    // A 180° rotation combined with a (−1, 1) scale gives a net vertical mirror
                    // for an inverted Y axis. The next branch combines −180° with (1, −1) for a
                    // net horizontal mirror.
                    if (series.YAxis.IsInverted)
                    {
                        translateTransform = new TranslateTransform(x, y);
                        rotateTransform = new RotateTransform(180);
                        scaleTransform = new ScaleTransform(-1, 1);
                    }
                    if (series.XAxis.IsInverted)
                    {
                        translateTransform = new TranslateTransform(x, y);
                        rotateTransform = new RotateTransform(-180);
                        scaleTransform = new ScaleTransform(1, -1);
                    }
                    dc.PushTransform(translateTransform);
                    dc.PushTransform(rotateTransform);
                    dc.PushTransform(scaleTransform);
                    dc.DrawText(countText, new Point(0, 0));
                    dc.Pop();
                    dc.Pop();
                    dc.Pop();
                }
                else
                {
                    // TD350682
                    dc.DrawText(countText, new Point(x, y));
                }
            }
        }
        #endregion
    }
}
