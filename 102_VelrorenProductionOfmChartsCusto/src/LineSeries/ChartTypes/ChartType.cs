/*
 * Turns the curves of a line series into drawable geometry and draws it with a WPF DrawingContext,
 * serving as the shared base for the render chart types returned by the static factory. For sum
 * and average charts, InitializeAggregateChart aligns every visible curve onto the sorted union of
 * their X values, interpolating gaps, then folds them into one point per X held in sumDict and
 * publishes the result as the line series' ChartValues with a recalculated Y axis scale.
 * GetRenderData then maps chart values to pixels, splitting polylines wherever a value cannot be
 * plotted and collecting one bubble point per plottable X. The Add*Visuals and Draw* methods
 * render lines, area fills and markers from that output. Pens are cached per instance and reused
 * while color, width, dash pattern or marker radius stay unchanged, so drawing state carries from
 * one call into the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;

    /// <summary>
    /// Base class holding the aggregation, pixel mapping, drawing and axis scaling steps used by
    /// the concrete chart types; its pen caches and sumDict make each instance stateful across
    /// calls.
    /// </summary>
    public class ChartType
    {
        protected Dictionary<string, List<ChartPointList>> seriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
        protected Dictionary<string, List<VisualHost>> visualDictionary = new Dictionary<string, List<VisualHost>>();
        /// <summary>
        /// Aggregated point per distinct X value, rebuilt on every InitializeAggregateChart call;
        /// its values become the line series' ChartValues.
        /// </summary>
        protected Dictionary<double, ICurveSeriesItem> sumDict;
        /// <summary>
        /// Marker radius used when no radius mapping or uniform size applies, and the lower bound
        /// for a uniform radius when markers are colored per point.
        /// </summary>
        protected double defaultRadius = 4.0;
        /// <summary>
        /// Frozen pen returned again by GetLinePen while IsSameLinePen finds the last color, width,
        /// dash array and line type unchanged.
        /// </summary>
        private Pen linePen;
        private Color lastLineColor;
        private double lastLineWidth;
        private OfmSeriesLineType lastLineType;
        private DoubleCollection lastDashArray;
        /// <summary>
        /// Frozen pen returned again by GetMarkerBorderPen while IsSameMarkerPen finds the last
        /// marker color and radius unchanged.
        /// </summary>
        private Pen markerPen;
        private Color lastMarkerColor;
        private double lastMarkerRadius;
        /// <summary>
        /// Padding argument handed to GetPaddingForChartRange when SetDefaultYAxisScale widens the
        /// Y range.
        /// </summary>
        private int percentChartPadding = 3;

        /// <summary>
        /// Maps the requested chart kind to its renderer; any value not listed here falls back to
        /// LineChartType.
        /// </summary>
        public static IChartType CreateRenderChartType(OfmChartType lineSeries)
        {
            switch (lineSeries)
            {
                case OfmChartType.Average:
                    return new AverageChartType();
                case OfmChartType.Bar:
                    return new BarChartType();
                case OfmChartType.UnstackedBar:
                    return new UnStackedBarChartType();
                case OfmChartType.Percent:
                    return new PercentChartType();
                case OfmChartType.Stacked:
                    return new StackedChartType();
                case OfmChartType.Sum:
                    return new SumChartType();
                default:
                    return new LineChartType();
            }
        }

        /// <summary>
        /// Combines the visible curves point by point: each curve is first aligned to the common X
        /// grid so curves can be combined at X values where only some have data, then Y, radius and
        /// fill are summed per X (or Y and radius averaged when isAverage is true), fill and radius
        /// are rescaled to percentages, and the result replaces the line series' ChartValues and Y
        /// axis scale.
        /// </summary>
        protected void InitializeAggregateChart(OfmLineSeries ofmLineSeries, bool isAverage)
        {
            // A fresh dictionary on each call, so totals from an earlier render never carry over.
            this.sumDict = new Dictionary<double, ICurveSeriesItem>();
            var uniqueValues =
                this.GetUniqueXValues(ofmLineSeries);
            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                var viewModel = series.GetViewModel();
                if (viewModel == null || !viewModel.IsVisible)
                {
                    continue;
                }

                // Interpolated copy aligned to the sorted union of X values; it is null for hidden
                // or empty curves, which then add nothing.
                series.InterpolatedChartValues = this.FillInXValues(series, uniqueValues);
                if (series.InterpolatedChartValues == null || series.InterpolatedChartValues.Count == 0)
                {
                    continue;
                }

                series.InterpolatedChartValues.Series = series;
                foreach (var result in series.InterpolatedChartValues)
                {
                    if (result == null)
                    {
                        continue;
                    }

                    // Non-finite fill counts as 0, so a fill total never stays NaN once any curve
                    // reaches this X.
                    double fillValue = double.IsNaN(result.YBubbleFill) || double.IsInfinity(result.YBubbleFill)
                                           ? 0.0
                                           : result.YBubbleFill;

                    // The first curve to reach an X creates its aggregate with NaN values, marking
                    // each total as not yet started, and the ContainsKey check below stores it
                    // once; later curves add into the same item.
                    var item = this.sumDict.TryGetValue(result.XValue, out ICurveSeriesItem existingItem)
                                   ? existingItem
                                   : new ScatterSeriesItem()
                                         {
                                             XValue = result.XValue,
                                             YValue = double.NaN,
                                             XDate = result.XDate,
                                             RadiusValue = double.NaN,
                                             ColorByRangeValue = double.NaN,
                                             YBubbleFill = double.NaN
                                         };
                    if (!this.sumDict.ContainsKey(result.XValue))
                    {
                        this.sumDict.Add(result.XValue, item);
                    }

                    // A NaN Y is skipped rather than summed so one gap does not blank the total,
                    // and only counted values raise YAverageCount; Y values 10, NaN and 20 at one
                    // X give a sum of 30 and a count of 2.
                    if (!double.IsNaN(result.YValue))
                    {
                        if (double.IsNaN(item.YValue))
                        {
                            item.YValue = result.YValue;
                        }
                        else
                        {
                            item.YValue += result.YValue;
                        }

                        item.YAverageCount++;
                    }

                    // Radius follows the same rule with its own counter, since a curve can have Y
                    // without radius at an X or the reverse.
                    if (!double.IsNaN(result.RadiusValue))
                    {
                        if (double.IsNaN(item.RadiusValue))
                        {
                            item.RadiusValue = result.RadiusValue;
                        }
                        else
                        {
                            item.RadiusValue += result.RadiusValue;
                        }

                        item.BubbleAverageCount++;
                    }

                    // Fill is always summed and has no counter, so it stays a total even in
                    // average mode until the percentage scaling below.
                    if (double.IsNaN(item.YBubbleFill))
                    {
                        item.YBubbleFill = fillValue;
                    }
                    else
                    {
                        item.YBubbleFill += fillValue;
                    }
                }
            }

            // Turns sums into means using the per-field counts: a sum of 30 over a count of 2
            // becomes 15, and an X where no curve had a Y ends up NaN.
            if (isAverage)
            {
                foreach (var result in this.sumDict.Values)
                {
                    if (result.YAverageCount > 0 && !double.IsNaN(result.YValue))
                    {
                        result.YValue = result.YValue / result.YAverageCount;
                    }
                    else
                    {
                        result.YValue = double.NaN;
                    }

                    if (result.BubbleAverageCount > 0 && !double.IsNaN(result.RadiusValue))
                    {
                        result.RadiusValue = result.RadiusValue / result.BubbleAverageCount;
                    }
                    else
                    {
                        result.RadiusValue = double.NaN;
                    }
                }
            }

            // Largest aggregate fill and radius, taken after averaging, used as the 100 percent
            // reference for the scaling below. With an empty dictionary both stay 0 and no scaling
            // happens.
            var totalFillValue = this.sumDict.Values.Count > 0 ? this.sumDict.Values.Max(x => x.YBubbleFill) : 0;
            var totalRadiusValue = this.sumDict.Values.Count > 0 ? this.sumDict.Values.Max(x => x.RadiusValue) : 0;

            // Rescales to percent of the largest value, so the biggest fill or radius becomes 100;
            // with a maximum fill of 8, a fill of 2 becomes 25. When a maximum is not above zero,
            // those values are left as they are.
            foreach (var result in this.sumDict.Values)
            {
                if (totalFillValue > 0)
                {
                    result.YBubbleFill = result.YBubbleFill * 100 / totalFillValue;
                }

                if (totalRadiusValue > 0)
                {
                    result.RadiusValue = result.RadiusValue * 100 / totalRadiusValue;
                }
            }

            // Sorted by X because the dictionary gives no order, and the points are later walked
            // left to right into polylines.
            var results = new ChartPointList();
            results.AddRange(this.sumDict.Values.OrderBy(x => x.XValue));
            ofmLineSeries.ChartValues = results;
            // Axis scaling happens only when the Y axis Tag holds a YAxisViewModel; the range is
            // taken from the new aggregate values.
            var yAxisViewModel = ofmLineSeries.YAxis.Tag as YAxisViewModel;
            var yValueRange = ofmLineSeries.GetLineSeriesYAxisRange(results);
            if (yAxisViewModel != null)
            {
                SetDefaultYAxisScale(new RangeDouble(yValueRange.Minimum, yValueRange.Maximum), yAxisViewModel);
                YAxisViewModel.FindCommonScaleGridlines(new List<YAxisViewModel>() { yAxisViewModel }, false);
            }
        }

        /// <summary>
        /// Converts chart values into pixel polylines and bubble points: each value with a
        /// plottable X yields a bubble point, and consecutive values with plottable X and Y join
        /// one polyline, which ends wherever either cannot be plotted. Returns an empty collection
        /// when the series has no viewer, and stores the legend hover boundaries in midPoints.
        /// </summary>
        protected SeriesCollection GetRenderData(OfmLineSeries ofmLineSeries, ChartPointList seriesValues)
        {
            var results = new SeriesCollection();
            if (ofmLineSeries.SeriesViewer == null)
            {
                return results;
            }

            // Both scalers use the viewer's window rect and the series viewport; only the
            // inversion flag differs per axis.
            var xScaleParams = new ScalerParams(
                ofmLineSeries.SeriesViewer.WindowRect,
                ofmLineSeries.GetViewport(),
                ofmLineSeries.XAxis.IsInverted);
            var yScaleParams = new ScalerParams(
                ofmLineSeries.SeriesViewer.WindowRect,
                ofmLineSeries.GetViewport(),
                ofmLineSeries.YAxis.IsInverted);
            var pointCollection = new PointCollection();
            var xAxis = ofmLineSeries.XAxis;
            var yAxis = ofmLineSeries.YAxis;
            bool isXLog = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            bool isYLog = yAxis.ScaleMode == NumericScaleMode.Logarithmic;

            int count = seriesValues.Count;
            for (var i = 0; i < count; i++)
            {
                var info = (ICurveSeriesItem)seriesValues[i];
                // An X that cannot be plotted on this axis, checked with its log mode, ends the
                // current polyline and yields no bubble point at all.
                if (!info.XValue.IsPlottableValue(isXLog))
                {
                    pointCollection = SavePointCollectionAndCreateNewPointCollection(pointCollection, results);
                    continue;
                }

                var xScaled = xAxis.GetScaledValue(info.XValue, xScaleParams);

                // A plottable Y gets a bubble point at its pixel position; the same value also
                // extends the polyline further down.
                if (info.YValue.IsPlottableValue(isYLog))
                {
                    double yScaled = ofmLineSeries.YAxis.GetScaledValue(info.YValue, yScaleParams);
                    results.BubbleCollection.Add(
                       new BubblePoint(
                           xScaled,
                           yScaled,
                           info.RadiusValue,
                           info.YBubbleFill,
                           info.XValue,
                           info.YValue,
                           info.Entity,
                           info.PointBrush,
                           info.PointShape));
                }

                // A Y that cannot be plotted still gets a bubble point with NaN pixel Y, keeping
                // the item's data, and ends the current polyline.
                if (!info.YValue.IsPlottableValue(isYLog))
                {
                    pointCollection = SavePointCollectionAndCreateNewPointCollection(pointCollection, results);
                    results.BubbleCollection.Add(
                        new BubblePoint(
                            xScaled,
                            double.NaN,
                            info.RadiusValue,
                            info.YBubbleFill,
                            info.XValue,
                            info.YValue,
                            info.Entity,
                            info.PointBrush,
                            info.PointShape));
                    continue;
                }

                double yScaledBig = yAxis.GetScaledValue(info.YValue, yScaleParams);

                // Step lines add a horizontal then a vertical segment: after pixel point (10, 50),
                // a value at (20, 30) appends (20, 50) and then (20, 30).
                if (ofmLineSeries.SeriesType == OfmSeriesType.StepLine)
                {
                    if (pointCollection.Count == 0)
                    {
                        pointCollection.Add(new Point(xScaled, yScaledBig));
                    }
                    else
                    {
                        double yPast = pointCollection[pointCollection.Count - 1].Y;
                        pointCollection.Add(new Point(xScaled, yPast));
                        pointCollection.Add(new Point(xScaled, yScaledBig));
                    }
                }
                else
                {
                    pointCollection.Add(new Point(xScaled, yScaledBig));
                }
            }

            // The last open polyline is kept only if it has enough points, the same rule applied
            // to runs split off earlier.
            if (pointCollection.HasEnoughPointsToDrawAPolyline())
            {
                results.PointCollections.Add(pointCollection);
            }

            // Condensing runs after all splits so every polyline, including the last, is reduced.
            results.PointCollections = this.CondenseHorizontalPoints(results.PointCollections);
            ofmLineSeries.midPoints = this.GetMidPointValues(ofmLineSeries.UniformRadiusSize, results.BubbleCollection).ToArray();
            return results;
        }

        /// <summary>
        /// Get the list of the midpoints between the data points along the x axis with the line bounding points at the left and 
        /// right using the radius as the distance between the edge of the horizontal line and the closest data point.  Used
        /// by the legend items do determine if the mouse is hovering over the horizontal line or not.   
        /// </summary>
        /// <param name="uniformRadiusSize">The uniform radius size if it is set.  Used to determine the bounding points for the line.</param>
        /// <param name="points">The list of ICurveSeriesItems.</param>
        /// <returns>The list of midpoint separators including bounding beginning and end.</returns>
        protected List<double> GetMidPointValues(double uniformRadiusSize, List<ICurveSeriesItem> points)
        {
            var divisions = new List<double>();
            int count = points.Count;
            // Fewer than two points yields no boundaries at all.
            if (count < 2)
            {
                return divisions;
            }

            // XPixel values 10, 30 and 70 with radius 4 give boundaries 6, 20, 50 and 74; a NaN
            // uniformRadiusSize makes the two outer boundaries NaN.
            divisions.Add(points[0].XPixel - uniformRadiusSize);
            for (int i = 1; i < count; i++)
            {
                var mid = (points[i - 1].XPixel + points[i].XPixel) / 2.0;
                divisions.Add(mid);
            }

            divisions.Add(points[count - 1].XPixel + uniformRadiusSize);
            return divisions;
        }

        /// <summary>
        /// Condense horizontal sections to four point horizontal lines to meet rendering limit of 50k points inside the PointCollection of 
        /// the line drawing to maintain legibility with large numbers of horizontal points.
        /// </summary>
        /// <param name="collections">Collection of PointCollections, each a separate line.</param>
        /// <returns>Collection of PointCollections with horizontal sections reduced to four point lines.</returns>
        protected List<PointCollection> CondenseHorizontalPoints(
            List<PointCollection> collections)
        {
            var destinationCollection = new List<PointCollection>();

            foreach (var pointsCollection in collections)
            {
                var newPointsCollection = new PointCollection();
                // Collections under 10 points are passed through unchanged as the same instance.
                if (pointsCollection.Count < 10)
                {
                    destinationCollection.Add(pointsCollection);
                }
                else
                {
                    // First and last points are always kept so the line keeps its full extent.
                    newPointsCollection.Add(pointsCollection[0]);
                    for (int i = 1; i < pointsCollection.Count - 1; i++)
                    {
                        // An interior point is dropped when its Y, truncated to whole pixels,
                        // matches both neighbours in the original collection; for Y 5.2, 5.7, 5.1,
                        // 5.9, 8 the second and third points go, and the fourth stays because its
                        // next neighbour truncates to 8.
                        if ((int)pointsCollection[i].Y == (int)(pointsCollection[i + 1].Y)
                            && (int)pointsCollection[i].Y == (int)pointsCollection[i - 1].Y)
                        {
                            continue;
                        }

                        newPointsCollection.Add(pointsCollection[i]);
                    }

                    newPointsCollection.Add(pointsCollection[pointsCollection.Count - 1]);

                    destinationCollection.Add(newPointsCollection);
                }
            }

            return destinationCollection;
        }

        /// <summary>
        /// Ends the current polyline: a non-empty collection is saved only if it can form a
        /// polyline, and a new empty collection is returned, so callers must keep using the return
        /// value. An empty collection is returned as is.
        /// </summary>
        protected PointCollection SavePointCollectionAndCreateNewPointCollection(PointCollection pointCollection, SeriesCollection collection)
        {
            if (pointCollection.Any())
            {
                if (pointCollection.HasEnoughPointsToDrawAPolyline())
                {
                    collection.PointCollections.Add(pointCollection);
                }

                pointCollection = new PointCollection();
            }

            return pointCollection;
        }

        /// <summary>
        /// Scans the raw ItemsSource of every curve, visible or not, for ScatterSeriesItem Y
        /// values, ignoring other item types; a NaN Y never wins either comparison, so it is
        /// skipped.
        /// </summary>
        public AxisRange GetYAxisRange(OfmLineSeries ofmSeries)
        {
            var dataYMinValue = double.MaxValue;
            var dataYMaxValue = double.MinValue;
            foreach (OfmSeries series in ofmSeries.CurveSeries)
            {
                foreach (var item in series.ItemsSource)
                {
                    if (item is ScatterSeriesItem dataItem)
                    {
                        if (dataItem.YValue > dataYMaxValue)
                        {
                            dataYMaxValue = dataItem.YValue;
                        }

                        if (dataItem.YValue < dataYMinValue)
                        {
                            dataYMinValue = dataItem.YValue;
                        }
                    }
                }
            }

            // Null when no item moved a bound, for example when no curve holds a
            // ScatterSeriesItem.
            if (dataYMinValue.IsEqual(double.MaxValue) || dataYMaxValue.IsEqual(double.MinValue))
            {
                return null;
            }

            return new AxisRange(dataYMinValue, dataYMaxValue);
        }

        /// <summary>
        /// Fills the area under a polyline down to the viewport bottom, with each NaN Y splitting
        /// it into separately filled pieces.
        /// </summary>
        protected void DrawChartFill(Series series, DrawingContext dc, PointCollection pointCollection, Pen pen)
        {
            var segmentList = new PathSegmentCollection();
            var segmentPoints = new List<Point>();
            foreach (var currentPoint in pointCollection)
            {
                if (double.IsNaN(currentPoint.Y))
                {
                    if (segmentList.Count > 0)
                    {
                        DrawFillGeometry(series, dc, pen, segmentList, segmentPoints);
                        segmentList = new PathSegmentCollection();
                        segmentPoints = new List<Point>();
                    }

                    continue;
                }

                // Segments are added unstroked so the pen does not trace the data edge here; the
                // line itself is drawn by DrawChartLine.
                segmentList.Add(new LineSegment(currentPoint, false));
                segmentPoints.Add(currentPoint);
            }

            if (segmentList.Count > 0)
            {
                DrawFillGeometry(series, dc, pen, segmentList, segmentPoints);
            }
        }

        /// <summary>
        /// Closes each piece with two edges down to the viewport bottom at the last and first X,
        /// giving a polygon that runs along the data and back along the bottom.
        /// </summary>
        private static void DrawFillGeometry(Series series, DrawingContext dc, Pen pen, PathSegmentCollection segmentList, List<Point> segmentPoints)
        {
            segmentList.Add(new LineSegment(new Point(segmentPoints.Last().X, series.SeriesViewer.ViewportRect.Bottom), false));
            segmentList.Add(new LineSegment(new Point(segmentPoints.First().X, series.SeriesViewer.ViewportRect.Bottom), false));

            var fillGeom = new PathGeometry { Figures = new PathFigureCollection() };
            var fillSegment = new PathFigure
                                  {
                                      StartPoint = segmentPoints.First(),
                                      IsClosed = true,
                                      Segments = segmentList
                                  };
            fillGeom.Figures.Add(fillSegment);
            // A new brush is built so the opacity change does not touch the pen's brush; the cast
            // requires the pen's brush to be a SolidColorBrush.
            var fillBrush = new SolidColorBrush(((SolidColorBrush)pen.Brush).Color);
            var bubbleSeries = series as OfmSeries;
            // Fill is opaque for chart types flagged full opacity and for dark gray; every other
            // color gets 0.75 opacity.
            if (bubbleSeries != null && bubbleSeries.RenderChartType.IsFullOpacity)
            {
                fillBrush.Opacity = 1.0;
            }
            else
            {
                fillBrush.Opacity = fillBrush.Color == Colors.DarkGray ? 1.0 : .75;
            } 

            dc.DrawGeometry(fillBrush, pen, fillGeom);
        }

        /// <summary>
        /// Draws each consecutive pair as its own line; fewer than two points draws nothing.
        /// </summary>
        protected void DrawChartLine(DrawingContext dc, PointCollection pointCollection, Pen pen)
        {
            for (int i = 1; i < pointCollection.Count; i++)
            {
                var p0 = pointCollection[i - 1];
                var p1 = pointCollection[i];
                dc.DrawLine(pen, p0, p1);
            }
        }

        /// <summary>
        /// Moves the legend entry to the aggregate line: it shows its name and badge under the
        /// given title, while each child curve loses its badge template and, where it has a view
        /// model, hides its name. Does nothing when the line series has no view model.
        /// </summary>
        protected void AddLegendBadge(OfmLineSeries ofmLineSeries, string title)
        {
            var lineViewModel = ofmLineSeries.GetViewModel();
            if (lineViewModel == null)
            {
                return;
            }

            lineViewModel.ShowCurveName = true;
            ofmLineSeries.Title = title;
            ofmLineSeries.AddLegendBadge();

            foreach (OfmSeries curveSeries in ofmLineSeries.CurveSeries)
            {
                curveSeries.LegendItemBadgeTemplate = null;
                var viewModel = curveSeries.GetViewModel();
                if (viewModel != null)
                {
                    viewModel.ShowCurveName = false;
                }
            }
        }

        /// <summary>
        /// Returns a frozen pen reused across calls while the style is unchanged. A dash array on
        /// the series takes precedence over the line type's pattern; a first dash of 1 gets round
        /// dash caps, other arrays flat ones, and a solid type gets no dash style.
        /// </summary>
        protected internal Pen GetLinePen(Series series, LineStyle lineStyle)
        {
            if (this.IsSameLinePen(series, lineStyle))
            {
                return this.linePen;
            }

            this.linePen = new Pen
            {
                Brush = lineStyle.LineColor,
                Thickness = lineStyle.LineWidth,
                StartLineCap = PenLineCap.Round,
                EndLineCap = PenLineCap.Round
            };

            if (series.DashArray != null && series.DashArray.Count > 0)
            {
                this.linePen.DashStyle = new DashStyle(series.DashArray, 0);
                this.linePen.DashCap = series.DashArray[0].IsEqual(1) ? PenLineCap.Round : PenLineCap.Flat;
            }
            else if (lineStyle.LineType != OfmLineStyleEnum.Solid)
            {
                this.linePen.DashStyle = new DashStyle(lineStyle.LineType.PenPattern, 0);
                this.linePen.DashCap = lineStyle.LineType.PenLineCap;
            }

            // Freezing makes the cached pen immutable, which is what allows the same instance to
            // be handed out on later calls.
            this.linePen.Freeze();
            return this.linePen;
        }

        /// <summary>
        /// Compares the style with the values recorded at the last mismatch and records the new
        /// ones when they differ; a null line color always forces a new pen without recording
        /// anything. Dash arrays are compared with Equals.
        /// </summary>
        private bool IsSameLinePen(Series series, LineStyle lineStyle)
        {
            if (lineStyle.LineColor == null)
            {
                return false;
            }

            if (this.lastLineColor == lineStyle.LineColor.Color
                && this.lastLineWidth.IsEqual(lineStyle.LineWidth)
                && Equals(this.lastDashArray, series.DashArray)
                && this.lastLineType == lineStyle.LineType)
            {
                return true;
            }

            this.lastLineColor = lineStyle.LineColor.Color;
            this.lastLineWidth = lineStyle.LineWidth;
            this.lastLineType = lineStyle.LineType;
            this.lastDashArray = series.DashArray;
            return false;
        }

        /// <summary>
        /// Gives a 0.5 border in the marker's own brush, or a border in MarkerBorderBrush when one
        /// is set and the point is selected, whose thickness is radius / 10 clamped to 1..2: radius
        /// 4 gives 1, 15 gives 1.5 and 30 gives 2. The cache is consulted only when no border brush
        /// is set.
        /// </summary>
        protected internal Pen GetMarkerBorderPen(IOfmLineSeries ofmLineSeries, SolidColorBrush markerBrush, double radius, bool isSelected)
        {
            if (ofmLineSeries.MarkerBorderBrush == null && this.IsSameMarkerPen(markerBrush, radius))
            {
                return this.markerPen;
            }

            var radiusDensifier = radius * 2.0 / 20.0;
            var thicknessDensified = Math.Max(1, Math.Min(2, radiusDensifier));

            if (ofmLineSeries.MarkerBorderBrush != null && isSelected)
            {
                this.markerPen = new Pen(ofmLineSeries.MarkerBorderBrush, thicknessDensified);
            }
            else
            {
                this.markerPen = new Pen(markerBrush, 0.5);
            }

            this.markerPen.Freeze();
            return this.markerPen;
        }

        /// <summary>
        /// Same logic as the IOfmLineSeries overload, reading MarkerBorderBrush from a curve
        /// series.
        /// </summary>
        protected internal Pen GetMarkerBorderPen(ICurveSeries ofmLineSeries, SolidColorBrush markerBrush, double radius, bool isSelected)
        {
            if (ofmLineSeries.MarkerBorderBrush == null && this.IsSameMarkerPen(markerBrush, radius))
            {
                return this.markerPen;
            }

            var radiusDensifier = radius * 2.0 / 20.0;
            var thicknessDensified = Math.Max(1, Math.Min(2, radiusDensifier));

            if (ofmLineSeries.MarkerBorderBrush != null && isSelected)
            {
                this.markerPen = new Pen(ofmLineSeries.MarkerBorderBrush, thicknessDensified);
            }
            else
            {
                this.markerPen = new Pen(markerBrush, 0.5);
            }

            this.markerPen.Freeze();
            return this.markerPen;
        }

        /// <summary>
        /// Matches on color and radius only, which is all the 0.5 pen depends on; a null brush
        /// never matches and records nothing.
        /// </summary>
        private bool IsSameMarkerPen(SolidColorBrush markerBrush, double radius)
        {
            if (markerBrush == null)
            {
                return false;
            }

            if (markerBrush.Color == this.lastMarkerColor && radius.IsEqual(this.lastMarkerRadius))
            {
                return true;
            }

            this.lastMarkerColor = markerBrush.Color;
            this.lastMarkerRadius = radius;
            return false;
        }

        /// <summary>
        /// Draws each polyline of two or more points, filling below it first for stacked and area
        /// charts so the line lies on top of the fill. A series with a null DashArray draws no
        /// lines at all.
        /// </summary>
        protected void AddLineVisuals(OfmSeries series, List<PointCollection> pointCollections, LineStyle lineStyle, DrawingContext dc)
        {
            if (series.DashArray == null)
            {
                return;
            }

            var pen = GetLinePen(series, lineStyle);

            foreach (var pointCollection in pointCollections)
            {
                if (pointCollection.Count <= 1)
                {
                    continue;
                }

                if (series.RenderChartType != null && series.RenderChartType.IsStackedSeries)
                {
                    DrawChartFill(series, dc, pointCollection, pen);
                }
                else if (series.IsAreaChart)
                {
                    DrawChartFill(series, dc, pointCollection, pen);
                }

                DrawChartLine(dc, pointCollection, pen);
            }
        }

        /// <summary>
        /// Add marker visuals to all numeric data points within bubbleList.
        /// Or, add marker visuals to all non-numeric date points with pointList
        /// </summary>
        /// <param name="series">OfmSeries which contains the series configuration for how we want to draw the markers</param>
        /// <param name="bubbleList">BubbleCollection which is the list numeric data points. Null if non-numeric series</param>
        /// <param name="pointList">PointCollections which is the list of non-numeric data points. Null if numeric series</param>
        /// <param name="dc">DrawingContext Used to add the marker visuals.</param>
        protected void AddMarkerVisuals(
            OfmSeries series,
            List<ICurveSeriesItem> bubbleList,
            List<PointCollection> pointList,
            DrawingContext dc)
        {
            // Per-point coloring applies when brushes come from the data itself or from a fill
            // scale with at least one step.
            bool hasRadiusMemberPath = !string.IsNullOrEmpty(series.RadiusMemberPath);
            bool hasFillMemberPath = series.FillMemberPath == "PointBrush" ||
                (!string.IsNullOrEmpty(series.FillMemberPath)
                && series.FillScale != null
                && series.FillScale.Steps > 0);
            bool hasYMemberPath = !string.IsNullOrEmpty(series.YMemberPath);
            bool hasShapeMemberPath = series.ShapeMemberPath == "PointShape";
            SolidColorBrush defaultBrush = series.MarkerBrush;

            // A NaN UniformRadiusSize means marker sizes are not uniform.
            bool isUniformRadius = !double.IsNaN(series.UniformRadiusSize);

            // Series with a Y member path draw from bubble points; the others draw every polyline
            // point with the default radius and brush.
            if (hasYMemberPath)
            {
                double rangeDomain = 1.0;
                if (hasRadiusMemberPath)
                {
                    // RadiusValue arrives as a percentage, so the scale's span turns it back into
                    // a radius: with a scale of 2 to 12, a value of 50 gives 50 × 10 / 100 + 2 =
                    // 7.
                    rangeDomain = series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue;
                }

                foreach (var p in bubbleList)
                {
                    // Points without a pixel position, such as bubble points for an unplottable Y,
                    // are not drawn.
                    if (double.IsNaN(p.XPixel) || double.IsNaN(p.YPixel))
                    {
                        continue;
                    }

                    double radiusValue = this.defaultRadius;
                    if (hasRadiusMemberPath)
                    {
                        radiusValue = (p.RadiusValue * rangeDomain / 100.0) + series.RadiusScale.MinimumValue;
                    }
                    // A uniform size overrides the mapped radius; with per-point colors it is
                    // raised to at least defaultRadius.
                    if (isUniformRadius)
                    {
                        radiusValue = hasFillMemberPath ? Math.Max(defaultRadius, series.UniformRadiusSize) : series.UniformRadiusSize;
                    }

                    if (hasFillMemberPath)
                    {
                        defaultBrush = series.FillMemberPath == "PointBrush" ?
                            p.PointBrush :
                            series.FillScale.GetBrush(p.ColorByRangeValue);

                        // Red stands in when no brush is found for the point.
                        if (defaultBrush == null)
                        {
                            defaultBrush = Brushes.Red;
                        }
                    }

                    // Marker type precedence: the series type, then Circle for a lone point when
                    // the series shows none, then the point's own shape when shapes come from
                    // data, and Circle whenever the result is still Unset.
                    var markerType = series.MarkerType;
                    if (bubbleList.Count == 1 && series.MarkerType == MarkerType.None)
                    {
                        markerType = MarkerType.Circle;
                    }

                    if (hasShapeMemberPath && p.PointShape != MarkerType.Unset)
                    {
                        markerType = p.PointShape;
                    }

                    if (markerType == MarkerType.Unset)
                    {
                        markerType = MarkerType.Circle;
                    }

                    // The border is highlighted only for a selected point while interaction is
                    // activated; the cast requires the series to implement IOfmLineSeries.
                    Pen pen = GetMarkerBorderPen((IOfmLineSeries)series, defaultBrush, radiusValue, p.IsSelected && series.IsInteractionActivated);
                    MarkerHelper.AddMarkerVisual(markerType, p.XPixel, p.YPixel, dc, pen, radiusValue, defaultBrush);
                }
            }
            else
            {
                // One pen serves every point here, since radius and brush do not vary in this
                // branch.
                var p = GetMarkerBorderPen((IOfmLineSeries)series, series.MarkerBrush, this.defaultRadius, true);
                foreach (var pointCollection in pointList)
                {
                    foreach (var point in pointCollection)
                    {
                        MarkerHelper.AddMarkerVisual(series.MarkerType, point.X, point.Y, dc, p, this.defaultRadius, defaultBrush);
                    }
                }
            }
        }

        /// <summary>
        /// Add single point at origin.
        /// </summary>
        protected void AddPoints(OfmSeries series, List<ICurveSeriesItem> bubbleList, List<PointCollection> pointList, DrawingContext dc)
        {
            // Draws a circle for each polyline of exactly one point, which DrawChartLine could not
            // show since a line needs two points.
            SolidColorBrush defaultBrush = series.MarkerBrush;
            var viewModel = series.Tag as CurveViewModel;
            double radius = series.LineThickness / 2.0;
            // The pen is sized from half the line thickness, before the default-thickness override
            // below changes the radius.
            var pen = this.GetMarkerBorderPen((IOfmLineSeries)series, series.MarkerBrush, radius, true);

            foreach (var pointCollection in pointList)
            {
                if (pointCollection.Count == 1)
                {
                    if (viewModel != null && viewModel.IsDefaultThickness)
                    {
                        // With default thickness, lone points are drawn with radius 6 instead of
                        // half the line thickness.
                        radius = 3.0 * 2.0;
                    }

                    var point = pointCollection[0];

                    MarkerHelper.AddMarkerVisual(
                        MarkerType.Circle, point.X, point.Y, dc, pen, radius, defaultBrush);
                }
            }
        }

        /// <summary>
        /// Add single point at origin.
        /// </summary>
        protected void AddPoints(OfmLineSeries series, List<ICurveSeriesItem> bubbleList, List<PointCollection> pointList, DrawingContext dc)
        {
            // Same as the OfmSeries overload, but the radius is always half the line thickness.
            SolidColorBrush defaultBrush = series.MarkerBrush; 
            double radius = series.LineThickness / 2.0;
            var pen = this.GetMarkerBorderPen((IOfmLineSeries)series, series.MarkerBrush, radius, true);

            foreach (var pointCollection in pointList)
            {
                if (pointCollection.Count == 1)
                {
                    var point = pointCollection[0];

                    MarkerHelper.AddMarkerVisual(
                        MarkerType.Circle, point.X, point.Y, dc, pen, radius, defaultBrush);
                }
            }
        }

        /// <summary>
        /// Sorted union of non-NaN X values over visible curves with data; the dictionary serves
        /// only as a set, so curves with X 1, 3 and 2, 3 give 1, 2, 3.
        /// </summary>
        protected IList<double> GetUniqueXValues(OfmLineSeries lineSeries)
        {
            Dictionary<double, double> xUniqueValues = new Dictionary<double, double>();
            foreach (OfmSeries series in lineSeries.CurveSeries)
            {
                var viewModel = series.GetViewModel();
                if (viewModel == null || !viewModel.IsVisible || series.ChartValues.Count == 0)
                {
                    continue;
                }

                // Links the values back to their curve before they are read.
                series.ChartValues.Series = series;
                foreach (var result in series.ChartValues)
                {
                    if (double.IsNaN(result.XValue))
                    {
                        continue;
                    }

                    if (!xUniqueValues.ContainsKey(result.XValue))
                    {
                        xUniqueValues.Add(result.XValue, 0.0);
                    }
                }
            }

            var datesList = xUniqueValues.Keys.OrderBy(x => x);
            return datesList.ToList();
        }

        /// <summary>
        /// Null for a hidden curve or one with no values; otherwise the curve's values aligned to
        /// uniqueDates.
        /// </summary>
        protected ChartPointList FillInXValues(OfmSeries series, IEnumerable<double> uniqueDates)
        {
            var viewModel = series.GetViewModel();
            if (viewModel == null || !viewModel.IsVisible)
            {
                return null;
            }

            if (series.ChartValues.Count == 0)
            {
                return null;
            }

            series.ChartValues.Series = series;
            return this.FillInMissingData(uniqueDates, series.ChartValues);
        }

        /// <summary>
        /// Walks the sorted X grid and the curve's values together, so the values must be in
        /// ascending X order. Each grid X takes the curve's own item on an exact match, else an
        /// interpolated item: grid 1, 2, 3, 4 against values at 1 and 3 yields both originals, an
        /// interpolated item at 2 and a NaN item at 4.
        /// </summary>
        private ChartPointList FillInMissingData(IEnumerable<double> uniqueDates, ChartPointList resultList)
        {
            var results = new ChartPointList();

            var dateEnumerator = uniqueDates.GetEnumerator();
            var resultEnumerator = new PointInfoEnumerator(resultList);
            // Positions the value enumerator on its first item before the walk starts.
            resultEnumerator.MoveNext();
            while (dateEnumerator.MoveNext())
            {
                // Skips values lying left of the current grid X, leaving Current at the first
                // value at or beyond it, or null once exhausted.
                while (resultEnumerator.Current != null && resultEnumerator.Current.XValue < dateEnumerator.Current)
                {
                    resultEnumerator.MoveNext();
                }

                var item = resultEnumerator.Current != null && resultEnumerator.Current.XValue.IsEqual(dateEnumerator.Current)
                                ? resultEnumerator.Current
                                : this.CreateNewLinearInterpolationDataResult(dateEnumerator, resultEnumerator);

                if (item != null)
                {
                    results.Add(item);
                }
            }

            dateEnumerator.Dispose();
            resultEnumerator.Dispose();

            return results;
        }
        /// <summary>
        /// Builds a point that repeats the values of the item Prior reports, or NaN values when
        /// there is none.
        /// </summary>
        private ICurveSeriesItem CreateNewFillForwardDataResult(IEnumerator<double> dateEnumerator, PointInfoEnumerator resultEnumerator)
        {
            ICurveSeriesItem priorItem;
            bool itemFound = resultEnumerator.Prior(out priorItem);
            double valueValue = itemFound ? priorItem.YValue : double.NaN;
            double radiusValue = itemFound ? priorItem.RadiusValue : double.NaN;
            double fillValue = itemFound ? priorItem.YBubbleFill : double.NaN;
            double bubbleValue = itemFound ? priorItem.YBubbleFill : double.NaN;
            return this.GetNewPointInfo(dateEnumerator.Current, valueValue, radiusValue, fillValue, bubbleValue);
        }

        /// <summary>
        /// Interpolates linearly between the item Prior reports and Current: with (1, 10) and (3,
        /// 30), X 2 gets Y 20. Before the first value, after the last, or when either Y is NaN, the
        /// point gets NaN values.
        /// </summary>
        private ICurveSeriesItem CreateNewLinearInterpolationDataResult(IEnumerator<double> dateEnumerator, PointInfoEnumerator resultEnumerator)
        {
            var newValue = double.NaN;
            ICurveSeriesItem priorItem;
            bool itemFound = resultEnumerator.Prior(out priorItem);
            var item = resultEnumerator.Current;
            if (itemFound)
            {
                if (item == null)
                {
                    return this.GetNewPointInfo(dateEnumerator.Current, newValue, double.NaN, double.NaN, double.NaN);
                }

                var newX1 = priorItem.YValue;
                var newX2 = item.YValue;
                var newRadius = double.NaN;
                var newFill = double.NaN;
                var newBubbleFill = double.NaN;
                if (!double.IsNaN(newX1) && !double.IsNaN(newX2))
                {
                    var valueX1 = priorItem.XValue;
                    var valueX2 = item.XValue;
                    var currentValue = dateEnumerator.Current;
                    newValue = ((currentValue - valueX1) * (newX2 - newX1) / (valueX2 - valueX1)) + newX1;

                    // Radius and fill are interpolated only when both neighbours have them;
                    // otherwise they stay NaN.
                    if (!double.IsNaN(priorItem.RadiusValue) && !double.IsNaN(item.RadiusValue))
                    {
                        newRadius = ((currentValue - valueX1) * (item.RadiusValue - priorItem.RadiusValue)
                                     / (valueX2 - valueX1)) + priorItem.RadiusValue;
                    }

                    if (!double.IsNaN(priorItem.YBubbleFill) && !double.IsNaN(item.YBubbleFill))
                    {
                        newFill = ((currentValue - valueX1) * (item.YBubbleFill - priorItem.YBubbleFill)
                                   / (valueX2 - valueX1)) + priorItem.YBubbleFill;
                    }

                    if (!double.IsNaN(priorItem.YBubbleFill) && !double.IsNaN(item.YBubbleFill))
                    {
                        newBubbleFill = ((currentValue - valueX1) * (item.YBubbleFill - priorItem.YBubbleFill)
                                    / (valueX2 - valueX1)) + priorItem.YBubbleFill;
                    }
                }

                return this.GetNewPointInfo(dateEnumerator.Current, newValue, newRadius, newFill, newBubbleFill);
            }

            return this.GetNewPointInfo(dateEnumerator.Current, newValue, double.NaN, double.NaN, double.NaN);
        }

        /// <summary>
        /// Builds the point for a grid X; the fill argument goes into ColorByValue and bubbleValue
        /// into YBubbleFill.
        /// </summary>
        private ICurveSeriesItem GetNewPointInfo(double currentX, double currentY, double radius, double fill, double bubbleValue)
        {
            return new ScatterSeriesItem()
                       {
                           XValue = currentX,
                           YValue = currentY,
                           RadiusValue = radius,
                           ColorByValue = fill,
                           YBubbleFill = bubbleValue
                       };
        }

        /// <summary>
        /// Writes calculated Y axis bounds from the data range unless the axis scale is static,
        /// padding by an amount from GetPaddingForChartRange that takes the log scale into account.
        /// </summary>
        public void SetDefaultYAxisScale(RangeDouble yValueRange, YAxisViewModel yAxis)
        {
            if (yAxis.AxisScale.IsStatic)
            {
                return;
            }

            var isYAxisScaleLog = yAxis.AxisScale.ScaleType == "Logarithmic";
            var percentAxisPadding = yValueRange.MinValue.GetPaddingForChartRange(yValueRange.MaxValue, isYAxisScaleLog, this.percentChartPadding);

            // No data range, or a range of exactly 0 to 0, gets a fixed axis of 0 to 100.
            if (yValueRange == RangeDouble.DefaultRange || yValueRange == new RangeDouble(0.0, 0.0))
            {
                yAxis.AxisScale.CalculatedMaxValue = 100.0;
                yAxis.AxisScale.CalculatedMinValue = 0.0;
            }
            else
            {
                // A flat range such as 50 to 50 is widened to 40 to 60 before padding, so the axis
                // has a nonzero height.
                if (yValueRange.MaxValue - yValueRange.MinValue < double.Epsilon)
                {
                    var min = yValueRange.MaxValue - 10;
                    var max = yValueRange.MaxValue + 10;
                    yAxis.AxisScale.CalculatedMinValue = min.AddOffset(isYAxisScaleLog, percentAxisPadding);
                    yAxis.AxisScale.CalculatedMaxValue = max.AddOffset(isYAxisScaleLog, percentAxisPadding);
                }
                else
                {
                    yAxis.AxisScale.CalculatedMaxValue = yValueRange.MaxValue.AddOffset(isYAxisScaleLog, percentAxisPadding);
                    double minValue = yValueRange.MinValue.SubOffset(isYAxisScaleLog, percentAxisPadding);

                    // Nonnegative data does not get a negative lower bound from padding; the bound
                    // is clamped to 0.
                    if (yValueRange.MinValue >= 0 && minValue < 0)
                    {
                        yAxis.AxisScale.CalculatedMinValue = 0.0;
                    }
                    else
                    {
                        yAxis.AxisScale.CalculatedMinValue = minValue;
                    }
                }
            }

            yAxis.SetIsNumericFlagOnYAxis();

            // For a date axis the bounds are also stored as OLE Automation dates, but only when
            // they lie strictly between 0 and 190000.
            if (!yAxis.AxisScale.IsNumericAxis)
            {
                if (yAxis.AxisScale.CalculatedMaxValue > 0 && yAxis.AxisScale.CalculatedMaxValue < 190000.0)
                {
                    yAxis.AxisScale.CalculatedMaxDate = DateTime.FromOADate(yAxis.AxisScale.CalculatedMaxValue);
                }

                if (yAxis.AxisScale.CalculatedMinValue > 0 && yAxis.AxisScale.CalculatedMinValue < 190000.0)
                {
                    yAxis.AxisScale.CalculatedMinDate = DateTime.FromOADate(yAxis.AxisScale.CalculatedMinValue);
                }
            }
        }
    }
}
