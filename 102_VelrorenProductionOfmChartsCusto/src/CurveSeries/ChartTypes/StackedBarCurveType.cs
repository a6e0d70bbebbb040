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
    public class StackedBarCurveType : CurveType, ICurveType
    {
        private const int LabelHorizontalPadding = 5;
        private Pen rectanglePen;

        internal List<StackedPoint> RenderData;

        public bool ChartDataChanged { get; set; }

        /// <summary>
        /// Initializes (creates the collection of ChartPoints) the chart data.
        /// </summary>
        public void Initialize(CurveContainerSeries ofmLineSeries)
        {
            ChartDataChanged = true;
            double minX = double.MaxValue;
            double maxX = double.MinValue;

            // The dictionary is rebuilt on every call, so series hidden or emptied since the last
            // call drop out of HasData and BuildSeriesCollection.
            SeriesDataDictionary = new Dictionary<string, List<ChartPointList>>();

            List<ICurveSeriesItem> prevItemsList = null;
            var xUniqueValues = GetUniqueXValues(ofmLineSeries);
            var yAxisVm = ofmLineSeries?.YAxis?.Tag as IYAxisViewModel;
            if (yAxisVm == null)
            {
                return;
            }
            // Series are stacked in descending order of their largest Y value, so the series with
            // the highest peak becomes the base and each later visible series sits on top of the
            // one before it.
            List<CurveSeries> series = ofmLineSeries.CurveSeries.OrderByDescending(x => x.ChartValues.YMax).ToList();
            bool isLog = yAxisVm.AxisScale.ScaleType == "Logarithmic";
            XAxisViewModel xAxisViewModel = ofmLineSeries.XAxis.Tag as XAxisViewModel;
            foreach (CurveSeries ser in series)
            {
                // SeriesCollection is cleared for every series, including the ones skipped below.
                ser.SeriesCollection = null;
                ICurveViewModel curveVm = ser.GetViewModel();
                if (curveVm == null || curveVm.IsCurveVisible == false)
                    continue;               

                //Interpolate missing X values into data
                ser.InterpolatedChartValues = FillInXValues(ser, xUniqueValues, xAxisViewModel?.VariableViewModel?.IsDateVariable);
                if (ser.InterpolatedChartValues == null || ser.InterpolatedChartValues.Count == 0)
                    continue;

                List<ChartPointList> chartRows = new List<ChartPointList>();
                ser.InterpolatedChartValues.Series = ser;

                double minval = GetMinValue(ser.InterpolatedChartValues, isLog);
                //Assign YValue and EndValue
                for (int i = 0; i < ser.InterpolatedChartValues.Count; i++)
                {
                    ICurveSeriesItem item = ser.InterpolatedChartValues[i];
                    if (item == null)
                        continue;

                    // NaN and infinite values count as 0, so a gap adds nothing to the stack and
                    // every running total stays finite. The cleaned value is written back to the
                    // item.
                    double y = double.IsNaN(item.YValue) || double.IsInfinity(item.YValue) ? 0 : item.YValue;
                    item.YValue = y;
                    double endValue;
                    if (prevItemsList != null)
                    {
                        // Each bar starts at the end value of the bar at the same index in the
                        // series below. For example, values 3 then 4 give a second bar from 3 to
                        // 7.
                        double prevYValue = i < 0 ? 0 : prevItemsList[i].EndValue;
                        endValue = y + prevYValue;
                        item.EndValue = endValue;
                        item.StartValue = prevYValue;
                    }
                    else
                    {
                        endValue = y;
                        item.EndValue = endValue;
                        // The base series starts at 0 on a linear axis. On a log axis it starts at
                        // its smallest positive value, because 0 cannot be plotted there.
                        item.StartValue = minval;
                    }

                    // On a log axis, non-positive values keep their start and end values but are
                    // left out of the axis range.
                    if (isLog && item.YValue <= 0) continue;

                    // minX and maxX collect the range of stacked end values on the value axis, not
                    // X values.
                    if (endValue < minX)  
                        minX = endValue;

                    if (endValue > maxX)  
                        maxX = endValue;
                }

                chartRows.Add(ser.InterpolatedChartValues);
                prevItemsList = ser.InterpolatedChartValues;
                // Dictionary.Add throws if two visible series share an Id.
                SeriesDataDictionary.Add(ser.Id, chartRows);
            }

            SetDefaultYAxisScale(yAxisVm, new RangeDouble(minX, maxX));
            
            var dataChart = ofmLineSeries.SeriesViewer as XamDataChart;
            // With more than one numeric Y axis, all axes line up their gridlines together.
            // Otherwise a linear axis gets a step sized for about five intervals over its computed
            // range.
            if (dataChart != null && dataChart.Axes.OfType<NumericYAxis>().Count() > 1)
            {
                dataChart.Axes.OfType<NumericYAxis>().Select(x => x.Tag as IYAxisViewModel).ToList().FindCommonScaleGridlines(false);
            }
            else if (!isLog)
            {
                double newInterval = CurveSeriesExtensions.CalculateInterval(new AxisNumericScaleCalculator(yAxisVm.AxisScale.CalculatedMinValue, yAxisVm.AxisScale.CalculatedMaxValue, 5)); 
                yAxisVm.AxisScale.CalculatedIncrement = newInterval;
            }
        }

        /// <summary>
        /// Gives the base of the stack. It is 0 on a linear axis, or the smallest positive, finite
        /// Y on a log axis. If the list has no such value it returns double.MaxValue.
        /// </summary>
        private double GetMinValue(ChartPointList list, bool isLog)
        {
            if (!isLog)
                return 0;

            double minVal = double.MaxValue;
            foreach (var item in list)
            {
                if (item == null)
                    continue;

                if(double.IsNaN(item.YValue) || double.IsInfinity(item.YValue) || item.YValue <= 0)
                    continue;

                if(item.YValue < minVal)
                    minVal = item.YValue;
            }

            return minVal;
        }
        
        public void AddLegendBadge(CurveContainerSeries ofmLineSeries)
        {
            ofmLineSeries.LegendItemBadgeTemplate = null;
            Curve curve = ofmLineSeries.GetViewModel();
            if(curve != null)
                curve.ShowCurveName = false;

            foreach (CurveSeries series in ofmLineSeries.CurveSeries)
            {
                ICurveViewModel curveVm = series.GetViewModel();
                if (curveVm != null)
                {
                    curveVm.ShowCurveName = true;
                }
                series.AddLegendBadge();
            }
        }

        public string Title => "Bar";
        public bool IsAggregateSeries => false;
        public bool IsStackedSeries => true;
        public bool IsFullOpacity => true;
        public bool HasData => SeriesDataDictionary != null && SeriesDataDictionary.Count != 0;

        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            // A large value stands for "not over this series". 0 means the mouse is inside one of
            // its bars.
            double minDistance = 9999999999;

            CurveSeries curveSeries = series as CurveSeries;
            if (curveSeries == null)
                return minDistance;

            if (curveSeries.SeriesViewer == null || curveSeries.YAxis == null)
                return minDistance;

            IEnumerable<StackedPoint> points = curveSeries.StackData;
            if (points == null)
                return minDistance;

            foreach (StackedPoint point in points)
            {
                if (point.Rect.Contains(position))
                {
                    return 0;
                }
            }

            return minDistance;
        }

        /// <summary>
        /// Hit tests against the rectangles stored by AddBarVisuals, so it only finds bars after at
        /// least one render.
        /// </summary>
        public object GetItemFromPoint(Series series, Point cursorPoint, bool allowMouseAbovePoint, out CurveSeries curveSeries)
        {
            curveSeries = series as CurveSeries;
            if (curveSeries == null)
                return new Point();

            if (curveSeries.StackData != null)
            {
                foreach (StackedPoint barPoint in curveSeries.StackData)
                {
                    //Any mouse position inside Record Rect will give the item point 
                    if (barPoint.Rect.Contains(cursorPoint))
                    {
                        return barPoint;
                    }
                }
            }

            return null;
        }

        public Point GetValueUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            CurveSeries curveSeries = series as CurveSeries;
            if (curveSeries == null)
                return new Point();

            if (curveSeries.SeriesViewer == null)
                return new Point();

            if (curveSeries.StackData == null)
                return new Point();

            // Only the X position is checked, so any bar in the column under the mouse matches.
            // The first one in StackData order wins, whatever the mouse's height.
            foreach (StackedPoint barPoint in curveSeries.StackData)
            {
                var xPixel = position.X;

                //To Obtain the XValue, it checks if the XPixel is within the left and right edges of the bar's rectangle.
                if (xPixel >= barPoint.Rect.Left && xPixel <= barPoint.Rect.Right)
                {
                    return new Point(barPoint.XValue, barPoint.YValue);
                }
            }

            return new Point();
        }

        public ICurveSeriesItem GetItemUnderMouse(Series series, Point position, bool allowMouseAbovePoint)
        {
            CurveSeries curveSeries = series as CurveSeries;
            if (curveSeries?.SeriesViewer == null)
                return null;

            if (curveSeries.StackData == null)
                return null;

            foreach (StackedPoint barPoint in curveSeries.StackData)
            {
                var xPixel = position.X;

                //To Obtain the Item, it checks if the XPixel is within the left and right edges of the bar's rectangle.
                if (xPixel >= barPoint.Rect.Left && xPixel <= barPoint.Rect.Right)
                {
                    return barPoint;
                }
            }

            return null;
        }

        //For Rendering Bar Chart
        public void RenderVisuals(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, RenderType renderType, DrawingContext dc, bool highlightChanged, bool isLarge)
        {
            highlightChanged = true;
            if (series?.StackData == null)
                return;

            RenderData = null;
            // The render count goes up once for each series drawn.
            series.RenderSeriesCount++;
            DrawZeroLine(series, scalerParams, dc);
            AddBarVisuals(series, dc);
            if (series.ShowLabel)
            {
                AddRectangleLabels(series, dc);
            }
        }

        /// <summary>
        /// Bitmap rendering is not used by the stacked bar chart.
        /// </summary>
        /// <param name="bitmap"></param>
        /// <param name="ofmLineSeries"></param>
        /// <param name="curveIndex"></param>
        /// <param name="scalerParams"></param>
        /// <param name="renderType"></param>
        public void RenderBitmapSeries(BitmapData bitmap, CurveContainerSeries ofmLineSeries, int curveIndex, ScalerParams scalerParams, RenderType renderType)
        {
        }

        //Called when the Layer is Generated or Data is Changed
        public void BuildSeriesCollection(CurveContainerSeries ofmLineSeries, CurveSeries series, ScalerParams scalerParams, bool highlightChanged)
        {
            highlightChanged = true;
            if(SeriesDataDictionary == null)
                return;

            // If the series has no entry yet, its items source is set up and the lookup is tried
            // once more. If there is still no data, nothing is built.
            SeriesDataDictionary.TryGetValue(series.Id, out List<ChartPointList> interpolatedChartLists);
            if (interpolatedChartLists == null)
            {
                series.InitializeItemsSource();
                SeriesDataDictionary.TryGetValue(series.Id, out interpolatedChartLists);
            }
            if (interpolatedChartLists == null)
            {
                return;
            }

            if (interpolatedChartLists.Count == 0)
            {
                return;
            }

            //We break the serie's data so we have the chart pieces in order to establish the first piece as base with visible data. 
            interpolatedChartLists.Reverse();

            series.SeriesViewer = ofmLineSeries.SeriesViewer;
            series.ParentCanvas = ofmLineSeries.RootCanvas;
            series.ParentViewport = ofmLineSeries.GetViewport();

            foreach (ChartPointList chartList in interpolatedChartLists)
            {
                if (chartList.Count == 0)
                {
                    continue;
                }
                // StackData is replaced on each pass, so the last non-empty list decides the pixel
                // data.
                series.StackData = GetPixelData((CurveSeries)chartList.Series, ofmLineSeries.XAxis as NumericXAxis, ofmLineSeries.YAxis as NumericYAxis, scalerParams, highlightChanged);
            }
        }

        //Draw a line above the Baseline when the yAxis contains negative values
        private void DrawZeroLine(CurveSeries series, ScalerParams scalerParams, DrawingContext dc)
        {
            // The zero line is drawn only when the value axis goes below zero. Otherwise 0 is at
            // or below the bottom edge.
            if (series.YAxis.MinimumValue >= 0) return;
            var baseline = series.YAxis.GetScaledValue(0, scalerParams);
            dc.DrawLine(new Pen(Brushes.Black, 0.5), new Point(0, baseline), new Point(series.XAxis.ActualWidth, baseline));
        }

        //Manage the location and size of the visualization
        private List<StackedPoint> GetPixelData(CurveSeries series, NumericXAxis xAxis, NumericYAxis yAxis, ScalerParams scalerParams, bool highlightChanged)
        {
            // Without a viewer, the previous RenderData is returned unchanged.
            if (series.SeriesViewer == null)
                return RenderData;

            RenderData = new List<StackedPoint>();

            // Whether the X axis uses a logarithmic scale, which decides
            // which X values can be plotted.
            bool xIsLogarithmic = xAxis.ScaleMode == NumericScaleMode.Logarithmic;

            // Whether the Y axis uses a logarithmic scale, which decides
            // which Y values can be plotted.
            bool yIsLogarithmic = yAxis.ScaleMode == NumericScaleMode.Logarithmic;

            // Color-by fill applies only when a fill scale with steps exists and the series is not
            // highlighted.
            bool applyColorScaleVariable = series.IsColorBy && series.FillScale != null && series.FillScale.Steps > 0 && !series.IsHighlighted;

            SolidColorBrush brush = GetLineBrush(series, highlightChanged);

            Dictionary<Color, Pen> pens = new Dictionary<Color, Pen>();

            //For every point create the Stackedpoint
            foreach (ICurveSeriesItem curveRow in series.InterpolatedChartValues)
            {
                //If the EndValue and StartValue are valid we give it the values to draw
                if (curveRow.XValue.IsPlottableValue(xIsLogarithmic) &&
                    curveRow.StartValue.IsPlottableValue(yIsLogarithmic) &&
                    curveRow.EndValue.IsPlottableValue(yIsLogarithmic))
                {
                    if (applyColorScaleVariable)
                    {
                        //Obtain the color scale brush and assign it to the stacked point
                        brush = series.FillScale.GetBrush(curveRow.YBubbleFill);
                    }

                    // Points with no brush from the color scale are not drawn at all.
                    if(brush == null)
                        continue;

                    // One frozen pen is made per fill color and reused for every bar with that
                    // color in this pass.
                    if (!pens.TryGetValue(brush.Color, out Pen rectanglePen))
                    {
                        rectanglePen = GetRectanglePen(series, brush, highlightChanged);
                        pens.Add(brush.Color, rectanglePen);
                    }

                    double xValue = xAxis.GetScaledValue(curveRow.XValue, scalerParams);
                    double yValueStart = yAxis.GetScaledValue(curveRow.StartValue, scalerParams);
                    double yValueEnd = yAxis.GetScaledValue(curveRow.EndValue, scalerParams);

                    RenderData.Add(new StackedPoint(xValue, yValueStart, yValueEnd, brush, rectanglePen, curveRow.XValue, curveRow.YValue, curveRow.DateGroupBy, curveRow.Entity));
                }
            }

            return RenderData;
        }

        //Create and assign the visual appearance of the data
        private void AddBarVisuals(CurveSeries series, DrawingContext dc)
        {
            // The bar width comes from the smallest positive pixel gap between consecutive points.
            // With fewer than two points, or only equal X pixels, the gap stays at 1000.
            double previousXPixel = -1;
            double minWidth = 1000;

            foreach (StackedPoint stackedPoint in series.StackData)
            {
                if (previousXPixel < 0)
                {
                    previousXPixel = stackedPoint.XPixel;
                    continue;
                }

                double difference = Math.Abs(stackedPoint.XPixel - previousXPixel);
                if (difference > 0 && difference < minWidth)
                {
                    minWidth = difference;
                }

                previousXPixel = stackedPoint.XPixel;
            }

            // At least 2 px of padding is kept between bars. For example, a 40 px gap gives
            // padding 8 and a half-width of 16, so each bar is 32 px wide.
            double padding = Math.Max(2, Math.Floor(minWidth / 5));
            double width = Math.Max(1, (minWidth - padding)) / 2;

            ScalerParams scalerParams = new ScalerParams(series.SeriesViewer.WindowRect, series.SeriesViewer.ViewportRect, series.XAxis.IsInverted);

            foreach (StackedPoint point in series.StackData)
            {
                // The rectangle is stored on the point so the mouse hit tests can use it after
                // drawing.
                Rect record = GetDateGroupByRect(series, point, scalerParams, width);
                point.Rect = record;
                dc.DrawRectangle(point.Fill, point.Pen, record);
            }
        }

        //Obtain rectangle dimensions to give visual meaning to related points
        private Rect GetDateGroupByRect(CurveSeries series, StackedPoint point, ScalerParams scalerParams, double width)
        {
            GroupByOptions dateGroupBy = point.DateGroupBy;
            switch (dateGroupBy)
            {
                case GroupByOptions.Decade:
                    var decadeBase = DateTime.FromOADate(point.XValue);
                    var decadeFrom = new DateTime(decadeBase.Year, 1, 1);
                    // A decade spans ten years from the point's own year, not from a round decade.
                    // For example, 2013 gives 2013-01-01 to 2022-12-31.
                    var decadeTo = new DateTime(decadeBase.Year + 10, 1, 1) - new TimeSpan(1, 0, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, decadeFrom, decadeTo);
                case GroupByOptions.Year:
                    var yearBase = DateTime.FromOADate(point.XValue);
                    var yearFrom = new DateTime(yearBase.Year, 1, 1);
                    // A year ends on 31 December, one day before the next year starts.
                    var yearTo = new DateTime(yearBase.Year + 1, 1, 1) - new TimeSpan(1, 0, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, yearFrom, yearTo);
                case GroupByOptions.Quarter:
                    var quarterBase = DateTime.FromOADate(point.XValue);
                    // Rounds the month down to the first month of its quarter. For example, May
                    // (5) gives (4/3 floored = 1) * 3 + 1 = 4, so April 1 to June 30.
                    var quarterfloor = (int)Math.Floor((quarterBase.Month - 1) / 3.0) * 3 + 1;
                    var quarterFrom = new DateTime(quarterBase.Year, quarterfloor, 1);
                    var quarterMonth = quarterFrom.Month + 2;
                    var noOfDays = DateTime.DaysInMonth(quarterFrom.Year, quarterMonth);
                    var quarterTo = new DateTime(quarterFrom.Year, quarterMonth, noOfDays);
                    return DateGroupByRect(series, point, scalerParams, quarterFrom, quarterTo);
                case GroupByOptions.Day:
                    var dayTime = DateTime.FromOADate(point.XValue);
                    var dayFrom = dayTime.Date;
                    // Day, hour, minute and second groups end at the start of the next unit,
                    // unlike the year and decade groups.
                    var dayTo = dayFrom + new TimeSpan(1, 0, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, dayFrom, dayTo);
                case GroupByOptions.Hour:
                    var hour = DateTime.FromOADate(point.XValue);
                    var hourFrom = new DateTime(hour.Year, hour.Month, hour.Day, hour.Hour, 0, 0);
                    var hourTo = hourFrom + new TimeSpan(0, 1, 0, 0);
                    return DateGroupByRect(series, point, scalerParams, hourFrom, hourTo);
                case GroupByOptions.Minute:
                    var minute = DateTime.FromOADate(point.XValue);
                    var minuteFrom = new DateTime(minute.Year, minute.Month, minute.Day, minute.Hour, minute.Minute, 0);
                    var minuteTo = minuteFrom + new TimeSpan(0, 0, 1, 0);
                    return DateGroupByRect(series, point, scalerParams, minuteFrom, minuteTo);
                case GroupByOptions.Second:
                    var seconds = DateTime.FromOADate(point.XValue);
                    var secondFrom = new DateTime(seconds.Year, seconds.Month, seconds.Day, seconds.Hour, seconds.Minute, seconds.Second);
                    var secondTo = secondFrom + new TimeSpan(0, 0, 0, 1);
                    return DateGroupByRect(series, point, scalerParams, secondFrom, secondTo);
                default:
                    //Default no date groupby rect. (width * 2) is the total rect,  width is to center the point and not to do more mathematical operations to obtain the rect.
                    return new Rect(new Point(point.XPixel + width, point.YEndPixel), new Point(point.XPixel - width, point.YStartPixel));
            }
        }

        //Specific rectangle dimensions for dateGroupBy cases
        private static Rect DateGroupByRect(CurveSeries series, StackedPoint point, ScalerParams scalerParams,
            DateTime startXDate, DateTime endXDate)
        {
            double startXPixel = series.XAxis.GetScaledValue(startXDate.ToOADate(), scalerParams);
            double endXPixel = series.XAxis.GetScaledValue(endXDate.ToOADate(), scalerParams);
            // Date-group bars are inset 2 px on each side so neighbouring periods do not touch.
            return new Rect(new Point(startXPixel + 2, point.YEndPixel), new Point(endXPixel - 2, point.YStartPixel));
        }

        //Assign brush stroke and thickness for the container of values of the point
        internal Pen GetRectanglePen(ICurveSeries ofmLineSeries, SolidColorBrush markerBrush, bool highlightChanged)
        {
            const int strokeThickness = 2;

            var markerBorderBrush = GetMarkerBorderBrush(ofmLineSeries, highlightChanged);
            // With a border brush, the outline is 2 px in that brush. Without one, a thin 0.5 px
            // outline in the fill color is used.
            rectanglePen = markerBorderBrush == null
                ? new Pen(markerBrush, 0.5)
                : new Pen(markerBorderBrush, strokeThickness);
            // Freezing lets the pen be shared across many DrawRectangle calls.
            rectanglePen.Freeze();

            return rectanglePen;
        }

        //Draw label in the point
        private void AddRectangleLabels(CurveSeries series, System.Windows.Media.DrawingContext dc)
        {
            //Create an array for holding the widths of all the ints that will be created as labels
            //49 is just a size that covers any possible use.
            double[] labelWidths = new double[50];
            double labelBuffer = Convert.ToDouble(0);
            CurveContainerSeries ofmLineSeries = series.ParentSeries;
            //Foreach data point that is inside the range of the widths of ints already created.
            foreach (StackedPoint rect in series.StackData.OrderByDescending(x=>x.YValue))
            {
                //Do not draw a label if the value is equal to zero or NaN
                if (double.IsNaN(rect.YValue) || MathUtility.IsEqual(0, rect.YValue)) continue;

                SolidColorBrush textBrush = Brushes.Black;
                Typeface font = new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
                //Only parse to 3 decimal places - so as not to display numbers that are too large in BarChart
                var label = rect.YValue.ToString("0.###");
                var text = new FormattedText(label, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, font, 12, textBrush);

                //Set the size of the text box if it does not have a size yet.
                if (MathUtility.IsEqual(labelBuffer, 0))
                {
                    labelBuffer = text.Height;        
                }

                //Set the width of the int if it has not already been set yet.
                if (MathUtility.IsEqual(labelWidths[label.Length], 0))
                {
                    labelWidths[label.Length] = text.Width + LabelHorizontalPadding;
                }

                //Left is the lowest horizontal boundary on the rectangle so we find out where the middle of the bar is, and move to the left based on the length of the int.
                double labelXLoc = rect.Rect.Left + rect.Rect.Width / 2 - labelWidths[label.Length] / 2;

                //Get whether to use the top or bottom of the box depending on whether the value is negative or positive.
                double labelYLoc = rect.YValue < 0 ? rect.Rect.Bottom : rect.Rect.Top - labelBuffer;

                //If the axis is inverted, move the label to the correct spot.
                labelYLoc = series.YAxis.IsInverted ? labelYLoc + labelBuffer : labelYLoc;

                Rect labelRect = new Rect(labelXLoc, labelYLoc, labelWidths[label.Length], labelBuffer);
                if (series.SpaceLabels)
                {
                    // A label that overlaps any label already placed by any container series in
                    // the viewer is skipped. Kept labels are recorded so later labels avoid them.
                    bool labelOverlaps = false;
                    var seriesViewerSeriesCollection = series.ParentSeries.SeriesViewer.Series;
                    foreach (CurveContainerSeries containerCurveSeries in seriesViewerSeriesCollection.OfType<CurveContainerSeries>())
                    {
                        labelOverlaps = containerCurveSeries.LabelRects.Any(r => r.Rect.IntersectsWith(labelRect));
                        if (labelOverlaps) break;
                    }

                    if (labelOverlaps) continue;

                    ofmLineSeries.LabelRects.Add(new SeriesRect(labelRect, series.Id));
                }

                //This is easier to make dynamic then transforming it over and over - very quick to accomplish
                if (series.YAxis.IsInverted)
                {
                    // The 180 degree rotation plus the horizontal flip together mirror the text
                    // vertically about the label origin. This undoes the flip of the inverted
                    // axis, so the text reads upright.
                    Transform translateTransform = new TranslateTransform(labelXLoc, labelYLoc);
                    Transform rotateTransform = new RotateTransform(180);
                    Transform yflipTransform = new ScaleTransform(-1, 1);
                    dc.PushTransform(translateTransform);
                    dc.PushTransform(rotateTransform);
                    dc.PushTransform(yflipTransform);
                    dc.DrawText(text, new Point(0, 0));
                    // Three pops, one for each pushed transform, restore the drawing context for
                    // the next label.
                    dc.Pop();
                    dc.Pop();
                    dc.Pop();
                }
                else
                {
                    //Draw the text onto the next bar.
                    dc.DrawText(text, new Point(labelXLoc, labelYLoc));
                }
                
            }
        }
    }
}
