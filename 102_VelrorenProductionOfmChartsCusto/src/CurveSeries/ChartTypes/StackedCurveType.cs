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
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    public class StackedCurveType : CurveType, ICurveType
    {
        /// <summary>
        /// Gets or sets the ofm lineseries
        /// </summary>
        /// <value>
        /// The ofm lineseries.
        /// </value>
        private CurveContainerSeries CurveContainerSeries { get; set; }

        /// <summary>
        /// Gets or sets the data from interpolating all of the series contained in the cscatter series
        /// </summary>
        /// <value>
        /// The bubble collection.
        /// </value>
        internal SeriesCollection RenderData;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is full opacity.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is full opacity; otherwise, <c>false</c>.
        /// </value>
        public bool IsFullOpacity
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is a stacked series.
        /// </summary>
        /// <value>
        /// Always <c>true</c>.
        /// </value>
        public bool IsStackedSeries
        {
            get
            {
                return true;
            }
        }

        // Padding between a label and the point it corresponds to.
        private const int LabelVerticalPadding = 3;
        private const int LabelHorizontalPadding = 5;

        public string Title
        {
            get { return "Stacked"; }
        }

        /// <summary>
        /// This type does not aggregate
        /// </summary>
        public bool IsAggregateSeries
        {
            get
            {
                return false;
            }
        }
        public bool HasData
        {
            get { return SeriesDataDictionary != null && SeriesDataDictionary.Count > 0; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [chart data changed]. This is used to improve highlight performance
        /// </summary>
        /// <value>
        ///   <c>true</c> if [chart data changed]; otherwise, <c>false</c>.
        /// </value>
        public bool ChartDataChanged { get; set; }

        /// <summary>
        /// Initializes the specified ofm lineseries.
        /// </summary>
        /// <param name="ofmLineSeries">The ofm lineseries.</param>
        public void Initialize(CurveContainerSeries ofmLineSeries)
        {
            // Setting this flag tells later rendering that the data was rebuilt and the highlight
            // cache cannot be reused.
            ChartDataChanged = true;
            CurveContainerSeries = ofmLineSeries;
            var yMin = double.MaxValue;
            var yMax = double.MinValue;

            SeriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
            var yAxisViewModel = ofmLineSeries?.YAxis?.Tag as IYAxisViewModel;

            if (yAxisViewModel == null)
            {
                return;
            }

            var yAxisIsLogarithmic = yAxisViewModel.AxisScale.ScaleType == Velroren.Production.Ofm.Charts.Common.Models.OfmAxis.LogarithmicScaleType;

            var xCoordinates = GetUniqueXValues(ofmLineSeries);
            var stackedValue = new double[xCoordinates.Count];

            // sort by YMax of the series to keep the larger series at the bottom
            var curveSeries = ofmLineSeries.CurveSeries.OrderByDescending(x => x.ChartValues.YMax).ToList();
            var xAxisVm = ofmLineSeries.XAxis.Tag as XAxisViewModel;

            for (var index = 0; index < curveSeries.Count; index++)
            {
                var series = curveSeries[index];
                // The old pixel data is cleared on every curve, hidden ones included, so a curve
                // skipped below has nothing left to draw or to hit-test.
                series.SeriesCollection = null;
                var svm = series.GetViewModel();
                if (svm == null || !svm.IsCurveVisible)
                {
                    continue;
                }
                series.InterpolatedChartValues = FillInXValues(series, xCoordinates, xAxisVm?.VariableViewModel?.IsDateVariable);
                if (series.InterpolatedChartValues == null || series.InterpolatedChartValues.Count == 0)
                {
                    continue;
                }
                var chartPointList = new List<ChartPointList>();
                series.InterpolatedChartValues.Series = series;
                if (series.InterpolatedChartValues.All(x => double.IsNaN(x.YValue)))
                {
                    continue;
                }

                for (var j = 0; j < series.InterpolatedChartValues.Count; j++)
                {
                    var item = series.InterpolatedChartValues[j];
                    if (item == null) continue;
                    // A NaN value adds zero to the stack, so a gap in one curve never breaks the
                    // totals of the curves above it.
                    var yValue = double.IsNaN(item.YValue) ? 0 : item.YValue;
                    // The interpolated list can be longer than the shared x coordinates. Extra
                    // points get no stacked values and are left out of the range.
                    if (j >= stackedValue.Length)
                    {
                        continue;
                    }
                    // Each stacked point spans from the running total of the curves already placed
                    // to that total plus its own value. With bottom values 40 and 25 at one x, the
                    // second curve gets StartValue 40 and EndValue 65.
                    var previousValue = stackedValue[j];
                    var newValue = yValue + previousValue;
                    item.EndValue = newValue;
                    item.StartValue = previousValue;
                    stackedValue[j] = newValue;
                    // The stack is still advanced for non-positive values on a log axis, but they
                    // do not count toward the axis range, because they cannot be plotted there.
                    if (yAxisIsLogarithmic && item.YValue <= 0)
                    {
                        continue;
                    }

                    if (double.IsNaN(newValue))
                    {
                        continue;
                    }
                    if (newValue < yMin)
                    {
                        yMin = newValue;
                    }
                    if (newValue > yMax)
                    {
                        yMax = newValue;
                    }
                }

                // yMax is the running maximum over all curves stacked so far, not the maximum of
                // this curve alone.
                series.InterpolatedChartValues.YEndMax = yMax;
                chartPointList.Add(series.InterpolatedChartValues);
                SeriesDataDictionary.Add(series.Id, chartPointList);
            }

            // update the ymax and ymin for stacked curves to be the 
            // ymax and ymin of the stacked data points instead of
            // the individual curves
            if (MathUtility.IsEqual(yMin, double.MaxValue))
            {
                yMin = 0;
            }
            if (MathUtility.IsEqual(yMax, double.MinValue))
            {
                yMax = 100;
            }
            // set the ymin and ymax to what was calculated
            SetDefaultYAxisScale(yAxisViewModel, new RangeDouble(yMin, yMax));

            var chart = ofmLineSeries.SeriesViewer as XamDataChart;

            // if there are multiple scales, find determine the scale grid lines
            if (chart?.Axes?.OfType<NumericYAxis>().Count() > 1)
            {
                var axes = chart.Axes.OfType<NumericYAxis>().Select(x => x.Tag as IYAxisViewModel).ToList();
                CurveSeriesExtensions.FindCommonScaleGridlines(axes.ToList(), false);
                return;
            }

            // On a linear axis the gridline step is worked out from the calculated min and max,
            // aiming at about 5 intervals.
            if (yAxisViewModel.AxisScale.ScaleType != Velroren.Production.Ofm.Charts.Common.Models.OfmAxis.LogarithmicScaleType)
            {
                var calculatedInterval = CurveSeriesExtensions.CalculateInterval(
                    new AxisNumericScaleCalculator(yAxisViewModel.AxisScale.CalculatedMinValue,
                        yAxisViewModel.AxisScale.CalculatedMaxValue, 5));
                yAxisViewModel.AxisScale.CalculatedIncrement = calculatedInterval;
            }
        }

        /// <summary>
        /// Adds the legend badge.
        /// </summary>
        /// <param name="ofmLineSeries">The ofm lineseries.</param>
        public void AddLegendBadge(CurveContainerSeries ofmLineSeries)
        {
            ofmLineSeries.LegendItemBadgeTemplate = null;
            foreach (var series in ofmLineSeries.CurveSeries)
            {
                var svm = series.GetViewModel();
                if (svm != null)
                {
                    svm.ShowCurveName = true;
                }

                series.AddLegendBadge();
            }
        }
        public object GetItemFromPoint(Series series, Point cursorPoint, bool allowMouseAbovePoint, out CurveSeries curveSeries)
        {
            curveSeries = series as CurveSeries;
            if (curveSeries == null)
                return null;
            // Design Description: Get mouse position and find the closest series to that point. 
            
            //find distance from mouse
            var minPixelDistance = double.MaxValue;
            CurveSeries closestCrv = null;
            foreach (var sameSeries in curveSeries.ParentSeries.CurveSeries)
            {
                var dist = GetMinDistanceFromMouse(sameSeries, cursorPoint);
                // Distances are cursor Y minus point Y in pixels, and 999999 marks a curve with no
                // usable point. Unless points above the mouse are allowed, only curves whose point
                // is at or above the cursor qualify, and the nearest one wins.
                if (dist >= (allowMouseAbovePoint ? -999999 : 0) && dist < 999999 &&
                    (Math.Abs(dist) < minPixelDistance))
                {
                    minPixelDistance = Math.Abs(dist);
                    closestCrv = sameSeries;

                }
            }

            // Design Description: return item under cursor point
            // get point distance of that series
            if (closestCrv?.SeriesCollection?.BubbleCollection == null)
                return null;
            // PixelLookup is indexed by the integer pixel column of the cursor, and a negative
            // index means no item lies in that column.
            var indexUnderCursor = closestCrv.PixelLookup[(int)cursorPoint.X].FirstOrDefault();
            if (indexUnderCursor < 0)
                return null;
            // An out-of-range index into the bubble collection gives no item rather than an
            // exception.
            try
            {
                return closestCrv.SeriesCollection?.BubbleCollection[indexUnderCursor];
            }
            catch (Exception)
            {
                return null;
            }
        }
        public Point GetValueUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            var curveSeries = series as CurveSeries;
            if (curveSeries == null)
            {
                return new Point();
            }

            var itemUnderMouse = GetItemFromPoint(series, position, allowMouseAbovePoint, out curveSeries) as ScatterSeriesItem;

            // With no item under the cursor, the raw axis values at the mouse position are
            // returned instead.
            if (itemUnderMouse == null)
            {
                var scalerParamsX = new ScalerParams(curveSeries.SeriesViewer.WindowRect, curveSeries.ParentViewport,
                    curveSeries.XAxis.IsInverted);
                var scalerParamsY = new ScalerParams(curveSeries.SeriesViewer.WindowRect, curveSeries.ParentViewport,
                     curveSeries.YAxis.IsInverted);
                var xValue = curveSeries.XAxis.GetUnscaledValue(position.X, scalerParamsX);
                var yValue = curveSeries.YAxis.GetUnscaledValue(position.Y, scalerParamsY);
                return new Point(xValue, yValue);
            }

            return new Point(itemUnderMouse.XValue, itemUnderMouse.YValue);
        }
        public ICurveSeriesItem GetItemUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            var curveSeries = series as CurveSeries;
            if (curveSeries == null)
            {
                return null;
            }

            var itemUnderMouse = GetItemFromPoint(series, position, allowMouseAbovePoint, out curveSeries) as ScatterSeriesItem;

            return itemUnderMouse ?? null;
        }
        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            var curveSeries = series as CurveSeries;
            if (curveSeries?.PixelLookup == null)
                return 999999;
            var svm = curveSeries.GetViewModel();
            if (svm == null || !svm.IsCurveVisible)
                return 999999;
            var indexUnderCursor = curveSeries.PixelLookup[(int)position.X].FirstOrDefault();
            // Index 0 is treated like no hit here, unlike in GetItemFromPoint, where only negative
            // indexes are rejected.
            if (indexUnderCursor <= 0)
                return 999999;
            if (curveSeries.SeriesCollection?.BubbleCollection == null)
                return 999999;
            if (double.IsNaN(curveSeries.SeriesCollection.BubbleCollection[indexUnderCursor].YValue))
                return 999999;
            var yPixel = curveSeries.SeriesCollection.BubbleCollection[indexUnderCursor].YPixel;
            // The point's pixel Y is cut to an integer before subtracting, so the distance is
            // signed: positive when the cursor is below the point on screen.
            return (position.Y - (int)yPixel);
        }
        public void RenderVisuals(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, RenderType renderType, DrawingContext dc, bool highlightChanged, bool isLarge)
        {
            RenderData = null;
            var svm = series.GetViewModel();
            if (svm == null || !svm.IsCurveVisible)
            {
                return;
            }

            ++series.RenderSeriesCount;
            var data = series.SeriesCollection;
            // The selected curve is drawn 2 pixels thicker while interaction is active.
            var thickness = series.IsCurrentSelected && series.IsInteractionActivated ? series.LineThickness + 2 : series.LineThickness;
            var lineStyle = new LineStyle
            {
                LineColor = GetLineBrush(series, highlightChanged),
                LineWidth = thickness
            };

            // When no brush is resolved, the line is drawn in red so that it still shows.
            if (lineStyle.LineColor == null)
            {
                lineStyle.LineColor = new SolidColorBrush(Colors.Red);
            }
            
            if (data == null) return;

            // Design Description: Renders every series(for scatter, there's only 1 series) that has PointCollections 
            // or BubbleCollections in its data. This includes drawing the line
            // for the series as well as the widget shape of the series and the 
            // point label for the selected series.
            if (data.PointCollections.Count > 0 || data.BubbleCollection.Count > 0)
            {
                AddLineVisuals(series, data.PointCollections, lineStyle, dc);
                
                
                // Plain points are drawn only when markers are off and no size, color or shape
                // mapping is in use.
                if (!series.ShowMarker || series.MarkerType == MarkerType.None)
                {
                    if (!series.IsSizeBy && !series.IsColorBy && !series.IsShapeBy)
                    {
                        AddPoints(series, data.BubbleCollection, data.PointCollections, dc, highlightChanged);
                    }
                }
                if (series.ShowLabel)
                {
                    AddMarkerLabels(series, data.BubbleCollection, dc, highlightChanged);
                }
            }
        }

        public void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex, ScalerParams scalerParams, RenderType renderType)
        {

        }

        /// <summary>
        /// Builds the series collection.
        /// </summary>
        /// <param name="ofmLineSeries">The ofm lineseries.</param>
        /// <param name="series">The series.</param>
        /// <param name="scalerParams">The scaler parameters.</param>
        /// <param name="highlightChanged"></param>
        public void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, bool highlightChanged)
        {
            if (SeriesDataDictionary == null)
            {
                return;
            }
            List<ChartPointList> chartPointList;
            // If the curve has no entry yet, its items source is set up once and the lookup is
            // tried again.
            SeriesDataDictionary.TryGetValue(series.Id, out chartPointList);
            if (chartPointList == null)
            {
                series.InitializeItemsSource();
                SeriesDataDictionary.TryGetValue(series.Id, out chartPointList);
            }
            if (chartPointList == null)
            {
                return;
            }
            if (chartPointList.Count == 0)
            {
                return;
            }
            series.SeriesViewer = ofmLineSeries.SeriesViewer;
            series.ParentCanvas = ofmLineSeries.RootCanvas;
            series.ParentViewport = ofmLineSeries.GetViewport();

            foreach (var sim in chartPointList)
            {
                if (sim.Count == 0) continue;
                // Each non-empty list overwrites SeriesCollection, so only the last one is kept.
                series.SeriesCollection = GetPixelData(((CurveSeries)sim.Series), ofmLineSeries.XAxis, ofmLineSeries.YAxis, scalerParams);
            }
        }

        /// <summary>
        /// Gets the pixel data.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="xAxis">The x axis.</param>
        /// <param name="yAxis">The y axis.</param>
        /// <param name="scalerParams">The scaler parameters.</param>
        /// <returns></returns>
        private SeriesCollection GetPixelData(
            CurveSeries series,
            NumericXAxis xAxis,
            NumericYAxis yAxis,
            ScalerParams scalerParams)
        {
            // Without a viewer, the collection from the previous call is returned unchanged.
            if (series.SeriesViewer == null)
            {
                return RenderData;
            }
            RenderData = new SeriesCollection();
            var isXLogarithmic = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            var isYLogarithmic = yAxis.ScaleMode == NumericScaleMode.Logarithmic;
            var pointCollection = new PointCollection();
            foreach (var curveSeriesItem in series.InterpolatedChartValues)
            {
                // An x value that cannot be plotted ends the current line segment, so the polyline
                // breaks instead of bridging the gap.
                if (!curveSeriesItem.XValue.IsPlottableValue(isXLogarithmic))
                {
                    pointCollection = SavePointCollectionAndCreateNewPointCollection(pointCollection, RenderData);
                    continue;
                }

                var xPixel = xAxis.GetScaledValue(curveSeriesItem.XValue, scalerParams);

                //Find Y
                if (curveSeriesItem.EndValue.IsPlottableValue(isYLogarithmic))
                {
                    // if the first value is plottable then add it
                    var yPixel = series.YAxis.GetScaledValue(curveSeriesItem.EndValue, scalerParams);
                    curveSeriesItem.XPixel = xPixel;
                    curveSeriesItem.YPixel = yPixel;
                    curveSeriesItem.Rect = BuildItemRect(curveSeriesItem.XPixel, curveSeriesItem.YPixel);
                    RenderData.BubbleCollection.Add(curveSeriesItem);
                }

                // save the point collection and create a new one
                if (!curveSeriesItem.EndValue.IsPlottableValue(isYLogarithmic))
                {
                    pointCollection = SavePointCollectionAndCreateNewPointCollection(pointCollection, RenderData);
                    // if yvalue is not plottable (i.e. NaN, INF, or, for log scales, <= 0) 
                    // but the xvalue is plottable, then record the xpixel, but not the ypixel
                    if (curveSeriesItem.XValue.IsPlottableValue(isXLogarithmic))
                    {
                        curveSeriesItem.XPixel = xPixel;
                        curveSeriesItem.YPixel = double.NaN;
                        curveSeriesItem.Rect = BuildItemRect(curveSeriesItem.XPixel, curveSeriesItem.YPixel);
                        RenderData.BubbleCollection.Add(curveSeriesItem);
                    }
                    continue;
                }

                // if this is a plottable value also keep a pointCollection for lines
                var yPixelForLines = yAxis.GetScaledValue(curveSeriesItem.EndValue, scalerParams);
                
                {
                    if (series.SeriesType == OfmSeriesType.StepLine)
                    {
                        if (pointCollection.Count <= 0)
                        {
                            pointCollection.Add(new Point(xPixel, yPixelForLines));
                        }
                        else
                        {
                            // add the previous y value first and then the new one to make a step function
                            var previousY = pointCollection[pointCollection.Count - 1].Y;
                            pointCollection.Add(new Point(xPixel, previousY));
                            pointCollection.Add(new Point(xPixel, yPixelForLines));
                        }
                    }
                    else
                    {
                        // add the value
                        pointCollection.Add(new Point(xPixel, yPixelForLines));
                    }
                }
            }
            // check the final point collection to see if the points collected are sufficient to draw an actual polyline
            if (pointCollection.HasEnoughPointsToDrawAPolyline())
            {
                RenderData.PointCollections.Add(pointCollection);
            }
            // Horizontal runs are condensed after all segments are gathered, and the pixel lookup
            // is built afterwards from the bubbles.
            RenderData.PointCollections = CondenseHorizontalPoints(RenderData.PointCollections);

            series.PixelLookup = GetPixelLookup(RenderData.BubbleCollection);
            return RenderData;
        }

        /// <summary>
        /// Adds the marker labels.
        /// </summary>
        /// <param name="series">
        /// The series.
        /// </param>
        /// <param name="bubbleList">
        /// The bubble list.
        /// </param>
        /// <param name="dc"></param>
        protected void AddMarkerLabels(CurveSeries series, List<ICurveSeriesItem> bubbleList, DrawingContext dc, bool highlightChanged)
        {
            var shouldShowWidgetShape = series.IsSizeBy;
            var shouldAssignWidgetColor = series.IsColorBy && series.FillScale != null && series.FillScale.Steps > 0;
            var radiusSize = series.UniformRadiusSize;
            var shouldAssignUniformRadius = !double.IsNaN(radiusSize);
            var radiusScale = 1d;
            if (shouldShowWidgetShape)
            {
                radiusScale = series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue;
            }
            // Label width is cached by text length, up to 50 characters, so labels of the same
            // length center alike. A longer text would overrun the array.
            var previousWidths = new double[50];

            foreach (var item in bubbleList)
            {
                if (double.IsNaN(item.XPixel) || double.IsNaN(item.YPixel))
                {
                    continue;
                }
                var pointRadius = shouldAssignUniformRadius
                    ? shouldAssignWidgetColor
                        ? Math.Max(DefaultRadius, radiusSize)
                        : radiusSize
                    : shouldShowWidgetShape
                        ? ((item.RadiusValue * radiusScale) / 100) + series.RadiusScale.MinimumValue
                        : DefaultRadius;
                var pointColor = GetMarkerBrush(series, highlightChanged).Color;
                // Find a contrasting color for legibility
                var textColor = pointColor.PerceivedBrightness() ? Brushes.Black : Brushes.LightGray;
                var txtTypeface = new Typeface(new FontFamily("Segoe UI"),
                    FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
                // The label shows the curve's own value, not the stacked total it is drawn at.
                var txt = item.YValue.ToString("0.###");

                // Prepare the visual to render.
                var label = new FormattedText(
                    txt,
                    CultureInfo.CurrentUICulture,
                    System.Windows.FlowDirection.LeftToRight,
                    txtTypeface,
                    12,
                    textColor);
                var labelWidth = label.Width + LabelHorizontalPadding;
                var labelHeight = label.Height;

                // Only the first label of each text length sets the cached width, and later ones
                // reuse it for centering.
                if (MathUtility.IsEqual(previousWidths[txt.Length], 0))
                {
                    previousWidths[txt.Length] = labelWidth;
                }

                var layoutX = item.XPixel - previousWidths[txt.Length] / 2;
                // On an inverted axis the offset also adds the label height, because the text is
                // drawn flipped.
                var layoutY = series.YAxis.IsInverted
                    ? item.YPixel + labelHeight + pointRadius + LabelVerticalPadding
                    : item.YPixel + pointRadius + LabelVerticalPadding;
                var labelRect = new Rect(layoutX, layoutY, labelWidth, labelHeight);

                // With label spacing on, a label that overlaps any label already placed on any
                // container in the viewer is skipped. Accepted labels are recorded so that later
                // ones avoid them.
                if (series.SpaceLabels)
                {
                    var isIntersecting = false;
                    //interate through the series on the axis and check if the label rects intersect are OK
                    foreach (var curverseries in CurveContainerSeries.SeriesViewer.Series.OfType<CurveContainerSeries>())
                    {
                        isIntersecting = curverseries.LabelRects.Any(r => r.Rect.IntersectsWith(labelRect));
                        if (isIntersecting)
                        {
                            break;
                        }
                    }

                    if (isIntersecting)
                    {
                        continue;
                    }
                    CurveContainerSeries.LabelRects.Add(new SeriesRect(labelRect, series.Id));
                }

                // if the axis is inverted draw it a little differntly so that the labels appear the right way up
                if (series.YAxis.IsInverted)
                {
                    // The 180 degree rotation and the horizontal mirror together flip the text
                    // vertically, which cancels the inverted axis so the text reads upright. The
                    // three pops undo the three pushes.
                    var localTransform = new TranslateTransform(layoutX, layoutY);
                    var flipTransform = new RotateTransform(180d);
                    var xTranslate = new ScaleTransform(-1, 1);
                    dc.PushTransform(localTransform);
                    dc.PushTransform(flipTransform);
                    dc.PushTransform(xTranslate);
                    dc.DrawText(label, new Point(0, 0));
                    dc.Pop();
                    dc.Pop();
                    dc.Pop();

                }
                else
                {
                    dc.DrawText(label, new Point(layoutX, layoutY));
                }
            }
        }

    }
}
