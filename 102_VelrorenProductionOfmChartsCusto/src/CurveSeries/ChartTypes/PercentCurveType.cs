/*
 * Draws curves as stacked percentages of the total across all visible curves at each x value.
 * Initialize first puts every curve on a shared set of x values. It then adds up the totals per x
 * and turns each visible curve's values into stacked start and end percentages, stored per curve
 * id. BuildSeriesCollection turns those values into pixel polylines, hit-test points and a pixel
 * lookup, and RenderVisuals draws the lines, plain points and labels from them. Hit-testing picks
 * the nearest visible curve by its vertical pixel distance at the cursor's x column. Initialize
 * must run first, because labels and pixel data depend on the container and data it stores.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    public class PercentCurveType : CurveType, ICurveType
    {
        private const int LabelVerticalPadding = 3;
        private const int LabelHorizontalPadding = 5;

        /// <summary>
        /// Pixel data from the most recent GetPixelData call. RenderVisuals clears it, and
        /// GetPixelData returns it unchanged when the series has no viewer.
        /// </summary>
        internal SeriesCollection RenderData;

        /// <summary>
        /// Set by Initialize. AddMarkerLabels records its label rectangles on this container.
        /// </summary>
        private CurveContainerSeries CurveContainerSeries { get; set; }

        public bool IsFullOpacity
        {
            get { return true; }
        }

        /// <summary>
        /// True because each curve is drawn on top of the ones before it, between a start value and
        /// an end value.
        /// </summary>
        public bool IsStackedSeries
        {
            get { return true; }
        }

        public string Title
        {
            get { return "Percent"; }
        }

        public bool IsAggregateSeries
        {
            get { return false; }
        }

        public bool ChartDataChanged { get; set; }

        public void Initialize(CurveContainerSeries ofmLineSeries)
        {
            // Flags the data as changed and stores the container before anything else, so both are
            // set even if the method returns early.
            ChartDataChanged = true;
            CurveContainerSeries = ofmLineSeries;

            var minTotalEndY = double.MaxValue;
            var maxTotalEndY = double.MinValue;

            //Initialize data structure 
            SeriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
            List<ICurveSeriesItem> prevSeries = null;
            // The x axis view model tells FillInXValues whether the x variable is a date.
            var xAxisModel = ((FrameworkElement)ofmLineSeries.XAxis).Tag as XAxisViewModel;

            // Ensure all data series in the dictionary have the same x values
            var uniqueXValues = GetUniqueXValues(ofmLineSeries);
            foreach (var curveSeries in ofmLineSeries.CurveSeries)
            {
                // Each curve gets values at every x value of the union, so the per-x totals and
                // stacking below line up across curves.
                curveSeries.InterpolatedChartValues = FillInXValues(curveSeries, uniqueXValues,
                    xAxisModel?.VariableViewModel?.IsDateVariable);
            }

            var totalByDate = GetTotalsByDate(ofmLineSeries);

            var yAxisViewModel = ((FrameworkElement)ofmLineSeries.YAxis)?.Tag as IYAxisViewModel;
            // Without a y axis view model the method returns before any curve is stored, so
            // HasData stays false.
            if (yAxisViewModel == null)
            {
                return;
            }

            var isLogarithmic = yAxisViewModel.AxisScale.ScaleType == "Logarithmic";

            foreach (var lineSeries in ofmLineSeries.CurveSeries)
            {
                var viewModel = lineSeries.GetViewModel();
                // Hidden or empty curves are left out here, as in GetTotalsByDate, so the
                // percentages of the visible curves add up to 100.
                if (viewModel == null || !viewModel.IsCurveVisible ||
                    lineSeries.InterpolatedChartValues == null ||
                    lineSeries.InterpolatedChartValues.Count == 0)
                {
                    continue;
                }

                var chartPoints = new List<ChartPointList>();
                lineSeries.InterpolatedChartValues.Series = lineSeries;
                double totalYValues = 0;
                if (lineSeries.InterpolatedChartValues.All(x => double.IsNaN(x.YValue)))
                {
                    // skip it, controlled by showing empty points
                    continue;
                }

                // Worked example: three visible curves with values 20, 30 and 50 at the same x
                // give a total of 100. The first curve spans 0 to 20, the second 20 to 50 and the
                // third 50 to 100, and LastValue carries the running top from one curve to the
                // next.
                foreach (var point in lineSeries.InterpolatedChartValues)
                {
                    if (point == null)
                        continue;

                    DatePoint totalPoint;
                    totalByDate.TryGetValue(point.XValue, out totalPoint);
                    if (totalPoint == null)
                        continue;

                    double endY;
                    // A zero total or a NaN value gives a height of 0, so the curve sits flat on
                    // the one below it instead of dividing by zero.
                    if (MathUtility.IsNotEqual(totalPoint.Total, 0) && !double.IsNaN(point.YValue))
                    {
                        endY = point.YValue*100/totalPoint.Total;
                    }
                    else
                    {
                        endY = 0;
                    }

                    // prevSeries is null only for the first curve that gets this far, so that
                    // curve starts at 0 and every later curve starts on the running top.
                    if (prevSeries != null)
                    {
                        endY = endY + totalPoint.LastValue;
                        point.EndValue = endY;
                        point.StartValue = totalPoint.LastValue;
                    }
                    else
                    {
                        point.EndValue = endY;
                        point.StartValue = 0;
                    }

                    totalPoint.LastValue = endY;
                    if (!double.IsNaN(point.YValue))
                    {
                        // Sums the raw values, not the percentages, and stores the result as
                        // YEndMax.
                        totalYValues += point.YValue;
                    }

                    // For log scales, we don't want to include zero values in our max and min calculations
                    // because those values are going to be pinned to negative infinity.
                    if (isLogarithmic && point.YValue <= 0)
                    {
                        continue;
                    }

                    if (double.IsNaN(endY))
                    {
                        continue;
                    }

                    if (endY < minTotalEndY)
                        minTotalEndY = endY;

                    if (endY > maxTotalEndY)
                        maxTotalEndY = endY;
                }

                lineSeries.InterpolatedChartValues.YEndMax = totalYValues;

                chartPoints.Add(lineSeries.InterpolatedChartValues);
                prevSeries = lineSeries.InterpolatedChartValues;
                // Exactly one point list is stored per curve id, which BuildSeriesCollection later
                // looks up.
                SeriesDataDictionary.Add(lineSeries.Id, chartPoints);
            }

            // Set the default axis scale for the y axis.
            SetDefaultYAxisScale(yAxisViewModel, new RangeDouble(0, 100));

            // Determine the interval to use based on the range of visible data.
            var dataChart = ofmLineSeries.SeriesViewer as XamDataChart;

            // With one numeric y axis at most, the increment comes from that axis's own calculated
            // range, except on a logarithmic scale. With several y axes, all their view models go
            // to FindCommonScaleGridlines.
            if (dataChart == null || dataChart.Axes.OfType<NumericYAxis>().Count() <= 1)
            {
                if (yAxisViewModel.AxisScale.ScaleType != "Logarithmic")
                {
                    var calculator = new AxisNumericScaleCalculator(yAxisViewModel.AxisScale.CalculatedMinValue,
                        yAxisViewModel.AxisScale.CalculatedMaxValue, 5);
                    var interval = CurveSeriesExtensions.CalculateInterval(calculator);
                    yAxisViewModel.AxisScale.CalculatedIncrement = interval;
                }
            }
            else
            {
                var axisViewModels =
                    dataChart.Axes.OfType<NumericYAxis>()
                        .Select(x => ((FrameworkElement) x).Tag as IYAxisViewModel)
                        .ToList()
                        .ToList();
                CurveSeriesExtensions.FindCommonScaleGridlines(axisViewModels, false);
            }
        }

        public void AddLegendBadge(CurveContainerSeries ofmLineSeries)
        {
            ofmLineSeries.LegendItemBadgeTemplate = null;

            foreach (var series in ofmLineSeries.CurveSeries)
            {
                var viewModel = series.GetViewModel();
                if (viewModel != null)
                {
                    viewModel.ShowCurveName = true;
                }

                series.AddLegendBadge();
            }
        }

        /// <summary>
        /// Returns the hit-test point at the cursor's x column on the sibling curve closest to the
        /// cursor, or null when nothing qualifies.
        /// </summary>
        public object GetItemFromPoint(Series series, Point cursorPoint, bool allowMouseAbovePoint, out CurveSeries curveSeries)
        {
            curveSeries = series as CurveSeries;
            if (curveSeries?.PixelLookup == null)
            {
                return null;
            }

            // Find the closest line
            CurveSeries closestSeries = null;
            var minDistance = double.MaxValue;
            foreach (var s in curveSeries.ParentSeries.CurveSeries)
            {
                var distanceFromMouse = GetMinDistanceFromMouse(s, cursorPoint);
                // 999999 is the no-hit value from GetMinDistanceFromMouse. The distance is the
                // cursor Y minus the point's pixel Y, so it is positive when the cursor is below
                // the point. Unless allowMouseAbovePoint is set, only distances of zero or more
                // qualify.
                if (distanceFromMouse >= (allowMouseAbovePoint? -999999 : 0) && distanceFromMouse < 999999 &&
                    Math.Abs(distanceFromMouse) < minDistance)
                {
                    minDistance = Math.Abs(distanceFromMouse);
                    closestSeries = s;
                }
            }

            // get the bubble list 
            if (closestSeries?.SeriesCollection?.BubbleCollection == null)
            {
                return null;
            }

            // 2. get the index
            var index = curveSeries.PixelLookup[(int) cursorPoint.X].FirstOrDefault();
            if (index < 0)
                return null;

            // The index is checked against the closest curve's list, which can be shorter than the
            // list the lookup was built from.
            if (index > closestSeries.SeriesCollection.BubbleCollection.Count - 1)
            {
                return null;
            }

            // 3. get the point
            try
            {
                return closestSeries.SeriesCollection?.BubbleCollection[index];
            }
            catch (Exception)
            {
                return null;
            }
        }

        public Point GetValueUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            var lineSeries = series as CurveSeries;
            if (lineSeries == null)
            {
                return new Point();
            }

            // When no point is hit, the cursor's pixel position is turned back into axis values,
            // using the viewer's window rectangle, the series viewport and each axis's inversion.
            var chartPoint = GetItemFromPoint(series, position, allowMouseAbovePoint, out lineSeries) as ScatterSeriesItem;
            if (chartPoint == null)
            {
                var xScalerParams = new ScalerParams(lineSeries.SeriesViewer.WindowRect,
                    lineSeries.ParentViewport, lineSeries.XAxis.IsInverted);

                var yScalerParams = new ScalerParams(lineSeries.SeriesViewer.WindowRect,
                    lineSeries.ParentViewport, lineSeries.YAxis.IsInverted);
                var xValue = lineSeries.XAxis.GetUnscaledValue(position.X, xScalerParams);
                var yValue = lineSeries.YAxis.GetUnscaledValue(position.Y, yScalerParams);
                return new Point(xValue, yValue);
            }
            return new Point(chartPoint.XValue, chartPoint.YValue);
        }

        public ICurveSeriesItem GetItemUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            var lineSeries = series as CurveSeries;
            if (lineSeries == null)
            {
                return null;
            }
            return GetItemFromPoint(series, position, allowMouseAbovePoint, out lineSeries) as ScatterSeriesItem;
        }

        /// <summary>
        /// Returns a signed vertical pixel distance, or 999999 when the curve has no pixel lookup,
        /// is hidden, has no index at that column or has a NaN value there.
        /// </summary>
        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            var lineSeries = series as CurveSeries;
            if (lineSeries?.PixelLookup == null)
            {
                return 999999;
            }

            var curve = lineSeries.GetViewModel();
            if (curve == null || !curve.IsCurveVisible)
            {
                return 999999;
            }

            var index = lineSeries.PixelLookup[(int)position.X].FirstOrDefault();
            if (index < 0)
                return 999999;

            if (double.IsNaN(lineSeries.SeriesCollection.BubbleCollection[index].YValue))
            {
                return 999999;
            }

            var yPixel = lineSeries.SeriesCollection.BubbleCollection[index].YPixel;
            // The pixel Y is truncated to a whole number before subtracting.
            var verticalDistance = position.Y - (int) yPixel;

            return verticalDistance;
        }

        public bool HasData
        {
            get
            {
                return SeriesDataDictionary != null && SeriesDataDictionary.Count > 0;
            }
        }

        /// <summary>
        /// Builds one DatePoint per distinct x value holding the sum of all visible curves' values
        /// there. NaN and infinite values count as 0, so a single bad value does not spoil the
        /// total for its x.
        /// </summary>
        private Dictionary<double, DatePoint> GetTotalsByDate(CurveContainerSeries ofmLineSeries)
        {
            var totalByDate = new Dictionary<double, DatePoint>();

            foreach (var curveSeries in ofmLineSeries.CurveSeries)
            {
                var viewModel = curveSeries.GetViewModel();
                if (viewModel == null || !viewModel.IsCurveVisible ||
                    curveSeries.InterpolatedChartValues == null ||
                    curveSeries.InterpolatedChartValues.Count == 0)
                {
                    continue;
                }

                // Calculate until we have all the totals for each x value so we can calculate the percentages next.
                foreach (var point in curveSeries.InterpolatedChartValues)
                {
                    if (point == null)
                        continue;

                    DatePoint datePoint;
                    if (!totalByDate.TryGetValue(point.XValue, out datePoint))
                    {
                        datePoint = new DatePoint();

                        totalByDate.Add(point.XValue, datePoint);
                    }

                    var yValue = double.IsNaN(point.YValue) || double.IsInfinity(point.YValue) ? 0 : point.YValue;
                    datePoint.Total += yValue;
                }
            }

            return totalByDate;
        }


        public void RenderVisuals(CurveContainerSeries ofmLineSeries, CurveSeries series,
            ScalerParams scalerParams, RenderType renderType, DrawingContext dc, bool highlightChanged, bool isLarge)
        {
            // Cleared on every render. The next GetPixelData call fills it again.
            RenderData = null;

            var lineTile = series.GetViewModel();
            if (lineTile == null || !lineTile.IsCurveVisible)
            {
                return;
            }

            series.RenderSeriesCount++;
            var renderData = series.SeriesCollection;

            // The selected curve is drawn 2 units thicker while interaction is active, for example
            // 1 becomes 3.
            var thickness = (series.IsCurrentSelected && series.IsInteractionActivated)
                ? series.LineThickness + 2
                : series.LineThickness;

            var style = new LineStyle
            {
                LineColor = GetLineBrush(series, highlightChanged),
                LineWidth = thickness
            };

            // Red is used when GetLineBrush returns no brush.
            if (style.LineColor == null)
            {
                style.LineColor = new SolidColorBrush(Colors.Red);
            }

            if (renderData != null)
            {
                if (renderData.PointCollections.Count > 0 || renderData.BubbleCollection.Count > 0)
                {
                    AddLineVisuals(series, renderData.PointCollections, style, dc);

                    // Plain points are drawn only when markers are off and no size, color or shape
                    // mapping is active.
                    if (!series.ShowMarker || series.MarkerType == MarkerType.None)
                    {
                        if (!series.IsSizeBy && !series.IsColorBy && !series.IsShapeBy)
                        {
                            AddPoints(series, renderData.BubbleCollection,
                                renderData.PointCollections, dc, highlightChanged);
                        }
                    }

                    if (series.ShowLabel)
                    {
                        AddMarkerLabels(series, renderData.BubbleCollection,
                            dc, highlightChanged);
                    }
                }
            }
        }

        public void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex, ScalerParams scalerParams, RenderType renderType)
        {
        }

        public void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series,
            ScalerParams scalerParams, bool highlightChanged)
        {
            // Returns when Initialize has stored no data. When the curve's id is missing,
            // InitializeItemsSource is called once and the lookup is tried again.
            if (SeriesDataDictionary == null)
            {
                return;
            }

            List<ChartPointList> points;
            SeriesDataDictionary.TryGetValue(series.Id, out points);
            if (points == null)
            {
                series.InitializeItemsSource();
                SeriesDataDictionary.TryGetValue(series.Id, out points);
            }

            if (points == null)
            {
                return;
            }

            if (points.Count == 0)
            {
                return;
            }

            // The viewer, canvas and viewport must be set first. GetPixelData returns the cached
            // RenderData instead of computing anything when the series has no viewer.
            series.SeriesViewer = ofmLineSeries.SeriesViewer;
            series.ParentCanvas = ofmLineSeries.RootCanvas;
            series.ParentViewport = ofmLineSeries.GetViewport();

            foreach (var pointList in points)
            {
                if (pointList.Count == 0)
                {
                    continue;
                }

                // Each non-empty list replaces SeriesCollection. Initialize stores one list per
                // id, so the last list processed is the one kept.
                series.SeriesCollection = GetPixelData((CurveSeries)pointList.Series,
                    ofmLineSeries.XAxis, ofmLineSeries.YAxis, scalerParams);
            }
        }

        private SeriesCollection GetPixelData(CurveSeries series, NumericXAxis xAxis,
            NumericYAxis yAxis, ScalerParams scalerParams)
        {
            if (series.SeriesViewer == null)
            {
                return RenderData;
            }

            RenderData = new SeriesCollection();

            var useLogScaleX = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            var useLogScaleY = yAxis.ScaleMode == NumericScaleMode.Logarithmic;

            var pointCollection = new PointCollection();

           
            // Walks the points in order and builds polylines. Any x or end value that cannot be
            // plotted on its axis scale closes the current polyline, so the line breaks there
            // rather than joining across the gap.
            foreach (var point in series.InterpolatedChartValues)
            {
                if (!point.XValue.IsPlottableValue(useLogScaleX))
                {
                    pointCollection = SavePointCollectionAndCreateNewPointCollection(pointCollection, RenderData);
                    continue;
                }

                var scaledX = xAxis.GetScaledValue(point.XValue, scalerParams);
                // Bubble pixels use the series's own y axis, while the polyline below uses the
                // yAxis parameter.
                if (point.EndValue.IsPlottableValue(useLogScaleY))
                {
                    var scaledEndY = series.YAxis.GetScaledValue(point.EndValue, scalerParams);
                    point.XPixel = scaledX;
                    point.YPixel = scaledEndY;
                    point.Rect = BuildItemRect(point.XPixel, point.YPixel);
                    RenderData.BubbleCollection.Add(point);
                }

                // A point whose end value cannot be plotted is still added with a NaN pixel Y.
                // This keeps its place in the bubble list, and label drawing skips it.
                if (!point.EndValue.IsPlottableValue(useLogScaleY))
                {
                    pointCollection = SavePointCollectionAndCreateNewPointCollection(pointCollection, RenderData);
                    point.XPixel = scaledX;
                    point.YPixel = double.NaN;
                    point.Rect = BuildItemRect(point.XPixel, point.YPixel);
                    RenderData.BubbleCollection.Add(point);
                    continue;
                }

                var scaledEndYPoint = yAxis.GetScaledValue(point.EndValue, scalerParams);

                // A step line first moves horizontally at the previous height, then vertically.
                // For example, after (10, 40) a new point at (20, 30) adds (20, 40) and then (20,
                // 30).
                if (series.SeriesType == OfmSeriesType.StepLine)
                {
                    if (pointCollection.Count == 0)
                    {
                        pointCollection.Add(new Point(scaledX, scaledEndYPoint));
                    }
                    else
                    {
                        var lastYValue = pointCollection[pointCollection.Count - 1].Y;
                        pointCollection.Add(new Point(scaledX, lastYValue));
                        pointCollection.Add(new Point(scaledX, scaledEndYPoint));
                    }
                }
                else
                {
                    pointCollection.Add(new Point(scaledX, scaledEndYPoint));
                }
            }

            // The last open polyline is kept only when it has enough points to draw.
            if (pointCollection.HasEnoughPointsToDrawAPolyline())
            {
                RenderData.PointCollections.Add(pointCollection);
            }

            RenderData.PointCollections = CondenseHorizontalPoints(RenderData.PointCollections);

            // The pixel lookup is rebuilt from the final bubble list that hit-testing indexes
            // into.
            series.PixelLookup = GetPixelLookup(RenderData.BubbleCollection);

            return RenderData;
        }

        protected void AddMarkerLabels(CurveSeries series, List<ICurveSeriesItem> bubbleList,
            DrawingContext dc, bool highlightChanged)
        {
            var sizeBy = series.IsSizeBy;
            var colorBy = series.IsColorBy && series.FillScale != null && series.FillScale.Steps > 0;
            var uniformRadiusSize = series.UniformRadiusSize;
            var hasUniformRadiusSize = (!double.IsNaN(uniformRadiusSize));
            var maximumValue = 1.0;
            if (sizeBy)
            {
                maximumValue = series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue;
            }

            var textSizeArray = new double[50];
            foreach (var point in bubbleList)
            {
                if (double.IsNaN(point.XPixel) || double.IsNaN(point.YPixel))
                {
                    continue;
                }

                // Worked example for the radius: with size-by on, a RadiusScale from 5 to 25 and a
                // RadiusValue of 50, the radius is 50 * 20 / 100 + 5 = 15. A uniform radius takes
                // precedence, and it is raised to at least DefaultRadius when color-by is active.
                var radius = hasUniformRadiusSize
                    ? (colorBy ? Math.Max(DefaultRadius, uniformRadiusSize) : uniformRadiusSize)
                    : sizeBy
                        ? point.RadiusValue*maximumValue/100.0 + series.RadiusScale.MinimumValue
                        : DefaultRadius;

                // The label is black when PerceivedBrightness is true for the marker color, and
                // white otherwise.
                var labelColor = GetMarkerBrush(series, highlightChanged).Color.PerceivedBrightness()
                    ? Brushes.Black
                    : Brushes.White;
                var typeface = new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal,
                    FontStretches.Normal);

                // The label shows the raw value with up to three decimals, not the stacked
                // percentage.
                var displayText = point.YValue.ToString("0.###");

                var formattedText = new FormattedText(displayText, CultureInfo.CurrentUICulture,
                    FlowDirection.LeftToRight, typeface, 12, labelColor);

                var textWidth = formattedText.Width + LabelHorizontalPadding;
                var textHeight = formattedText.Height;
                // The first width measured for each text length is cached, and all labels of that
                // length are centered with that width.
                if (MathUtility.IsEqual(textSizeArray[displayText.Length], 0))
                {
                    textSizeArray[displayText.Length] = textWidth;
                }

                var rectX = point.XPixel - ((textSizeArray[displayText.Length]/2));
                              
                // The label sits below the point, offset by the marker radius plus padding. On an
                // inverted axis the text height is also added.
                var yPixel = series.YAxis.IsInverted ? (point.YPixel + textHeight + radius + LabelVerticalPadding) : (point.YPixel + radius + LabelVerticalPadding);
                var labelRect = new Rect(rectX, yPixel, textWidth, textHeight);
                // With label spacing on, a label that overlaps any label already recorded by any
                // curve container in the viewer is skipped. Otherwise its rectangle is recorded on
                // this container.
                if (series.SpaceLabels)
                {
                    var doesIntersect = false;
                    foreach (var cps in CurveContainerSeries.SeriesViewer.Series.OfType<CurveContainerSeries>())
                    {
                        doesIntersect =
                            cps.LabelRects.Any(r => r.Rect.IntersectsWith(labelRect));

                        if (doesIntersect)
                            break;
                    }

                    if (doesIntersect)
                        continue;

                    CurveContainerSeries.LabelRects.Add(new SeriesRect(labelRect, series.Id));
                }

                if (series.YAxis.IsInverted)
                {
                    // Rotating by 180 degrees and then mirroring horizontally flips the text
                    // vertically about the label origin. The three pops must match the three
                    // pushes, or later drawing in the same context would stay transformed.
                    var t = new TranslateTransform(rectX, yPixel);
                    var r = new RotateTransform(180.0);
                    var s = new ScaleTransform(-1, 1);
                    dc.PushTransform(t);
                    dc.PushTransform(r);
                    dc.PushTransform(s);
                    dc.DrawText(formattedText, new Point(0.0, 0.0));
                    dc.Pop();
                    dc.Pop();
                    dc.Pop();
                    continue;
                }

                dc.DrawText(formattedText, new Point(rectX, yPixel));
            }
        }
    }
}
