/*
 * Combines the visible curves of a container series into one aggregate curve, then draws and
 * hit-tests it. InitializeAggregateChart resamples each curve onto shared X values, sums or
 * averages Y and radius per X in SumDict, rescales fill and radius to 0–100, stores the result as
 * ChartValues and sets the Y axis range. On a full render, Render and RenderVisuals build a
 * SeriesCollection from ChartValues; other render types redraw the stored one. RenderRootCanvas
 * draws lines, then markers or points, then labels. The mouse methods search the bubbles, the
 * pixel lookup or ChartValues to resolve the cursor.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Point = System.Windows.Point;
using ScatterSeriesItem = Velroren.Production.Ofm.Charts.Common.ViewModels.ScatterSeriesItem;
using ViewportRect = System.Windows.Rect;
using WindowRect = System.Windows.Rect;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    public class AggregateCurveType : CurveType
    {
        /// <summary>
        /// Set by RenderRootCanvas to the collection last drawn; HasData reads it.
        /// </summary>
        internal SeriesCollection SeriesCollection;

        public bool IsAggregateSeries => true;
        public bool IsStackedSeries => false;
        public bool IsFullOpacity { get; } = false;

        /// <summary>
        /// Pixel gap kept between the bottom of a label and the top of its marker.
        /// </summary>
        private const int LabelVerticalPadding = 3;
        /// <summary>
        /// Minimum pixel gap required between adjacent labels; a label closer than this to the
        /// previous drawn label is dropped.
        /// </summary>
        private const int LabelHorizontalPadding = 5;

        /// <summary>
        /// Builds the aggregate in SumDict and ChartValues, and isAverage turns the per-X sums into
        /// means; it must run before rendering, since the render methods read ChartValues.
        /// </summary>
        protected void InitializeAggregateChart(CurveContainerSeries ofmLineSeries, bool isAverage)
        {
            // Rebuilt on each call so entries from a previous initialization don't carry over;
            // keys are exact X values, so only points resampled to identical X merge.
            SumDict = new Dictionary<double, ICurveSeriesItem>();
            var uniqueXValues = GetUniqueXValues(ofmLineSeries);

            var yAxis = ofmLineSeries?.YAxis?.Tag as IYAxisViewModel;
            // Without a Y axis view model nothing is aggregated and ChartValues keep their
            // previous value.
            if (yAxis is null) return;

            var xAxisItem = ofmLineSeries.XAxis.Tag as Velroren.Production.Ofm.Charts.Common.ViewModels.XAxisViewModel;

            foreach (var series in ofmLineSeries.CurveSeries)
            {
                // Clears the render collection of every member curve, visible or not; with it
                // null, GetMinDistanceFromMouse returns its sentinel for that curve.
                series.SeriesCollection = null;
                var viewModel = series.GetViewModel() as ICurveViewModel;
                if (viewModel is null || !viewModel.IsCurveVisible)
                    continue;

                // Resamples the curve at every unique X of the container, so curves with different
                // sampling add to the same keys; a curve that yields no values is skipped.
                series.InterpolatedChartValues = FillInXValues(series, uniqueXValues, xAxisItem?.VariableViewModel?.IsDateVariable);
                if (series.InterpolatedChartValues is null ||
                    series.InterpolatedChartValues.Count == 0)
                    continue;
                series.InterpolatedChartValues.Series = series;

                foreach (var valueObject in series.InterpolatedChartValues)
                {
                    if (valueObject is null) continue;
                    // Non-finite fill counts as 0, so one bad value cannot make the summed fill
                    // NaN or infinite.
                    var fillValue = double.IsNaN(valueObject.YBubbleFill) || double.IsInfinity(valueObject.YBubbleFill) ?
                        0 : valueObject.YBubbleFill;

                    // The first curve that reaches an X creates its entry with NaN Y and radius,
                    // meaning no contribution yet, and fill 0.
                    if (!SumDict.TryGetValue(valueObject.XValue, out var value))
                    {
                        value = new ScatterSeriesItem
                        {
                            Date = DateTime.FromOADate(valueObject.XValue),
                            XValue = valueObject.XValue,
                            YValue = Double.NaN,
                            XDate = valueObject.XDate,
                            RadiusValue = double.NaN,
                            YBubbleFill = 0,
                            ColorByValue = double.NaN
                        };
                        SumDict.Add(valueObject.XValue, value);
                    }

                    // NaN Y is skipped and not counted, so an average divides only by curves that
                    // had a value: Y 2 and 4 at one X give sum 6 and count 2, while 2 and NaN give
                    // 2 and count 1.
                    if (!double.IsNaN(valueObject.YValue))
                    {
                        if (double.IsNaN(value.YValue))
                        {
                            value.YValue = valueObject.YValue;
                        }
                        else
                        {
                            value.YValue += valueObject.YValue;
                        }
                        value.YAverageCount++;
                    }

                    // Radius is summed and counted the same way, on its own counter.
                    if (!double.IsNaN(valueObject.RadiusValue))
                    {
                        if (double.IsNaN(value.RadiusValue))
                        {
                            value.RadiusValue = valueObject.RadiusValue;
                        }
                        else
                        {
                            value.RadiusValue += valueObject.RadiusValue;
                        }

                        value.BubbleAverageCount++;
                    }

                    // Fill is summed over every curve and is never divided, even when averaging.
                    value.YBubbleFill += fillValue;
                }
            }

            if (isAverage)
            {
                foreach (var item in SumDict.Values)
                {
                    // Entries that no curve gave a Y value stay NaN.
                    item.YValue = (item.YAverageCount > 0 && !double.IsNaN(item.YValue)) ?
                                        item.YValue / item.YAverageCount : double.NaN;
                    // The radius is averaged over its own counter, as y is.
                    item.RadiusValue = (item.BubbleAverageCount > 0 && !double.IsNaN(item.RadiusValue)) ?
                                        item.RadiusValue / item.BubbleAverageCount : double.NaN;
                }
            }

            // These maxima are taken after averaging, so the scaling below divides by the largest
            // value that is drawn.
            var maxFillValue = SumDict.Values.Count > 0 ? SumDict.Values.Max(x => x.YBubbleFill) : 0;
            var maxRadiusValue = SumDict.Values.Count > 0 ? SumDict.Values.Max(x => x.RadiusValue) : 0;

            foreach (var item in SumDict.Values)
            {
                // Scales against the largest value, e.g. fills 10, 20 and 40 become 25, 50 and
                // 100; a non-positive maximum leaves the values unscaled.
                if (maxFillValue > 0)
                    item.YBubbleFill = item.YBubbleFill * 100 / maxFillValue;

                // Radius becomes a percentage of the largest radius; AddMarkerVisuals maps that
                // percentage back onto RadiusScale.
                if (maxRadiusValue > 0)
                    item.RadiusValue = item.RadiusValue * 100 / maxRadiusValue;
            }

            var chartValues = new ChartPointList();
            // Date axes, or an X axis with no variable, get entries sorted by X; otherwise the
            // dictionary's enumeration order is kept.
            if (xAxisItem?.VariableViewModel is null || xAxisItem.VariableViewModel.IsDateVariable)
            {
                chartValues.AddRange(SumDict.Values.OrderBy(x => x.XValue));
            }
            else
            {
                chartValues.AddRange(SumDict.Values);
            }

            ofmLineSeries.ChartValues = chartValues;

            // Keeps the aggregate line at least 1 pixel wide and forces a solid style when none is
            // set.
            ofmLineSeries.LineThickness = Math.Max(1, ofmLineSeries.LineThickness);
            if (ofmLineSeries.LineType == OfmLineStyleEnum.None)
            {
                ofmLineSeries.LineType = OfmLineStyleEnum.Solid;
            }

            if (ofmLineSeries.YAxis?.Tag == null) return;

            var vm = (Charts.Common.Interfaces.IYAxisViewModel)ofmLineSeries.YAxis.Tag;
            // The Y range comes from the aggregated values, with logarithmic bounds when the axis
            // scale type is Logarithmic.
            var bounds = ofmLineSeries.GetLineSeriesYAxisRange(chartValues, yAxis.AxisScale.ScaleType == "Logarithmic");
            CurveType.SetDefaultYAxisScale(yAxis, new RangeDouble(bounds.Minimum, bounds.Maximum));
            // Recomputes gridlines for this single axis only.
            new List<IYAxisViewModel> { vm }.FindCommonScaleGridlines(false);
        }

        /// <summary>
        /// True only after RenderRootCanvas has stored a collection that holds at least one point
        /// or bubble.
        /// </summary>
        public bool HasData => SeriesCollection is not null &&
            (SeriesCollection.PointCollections.Count > 0 || SeriesCollection.BubbleCollection.Count > 0);

        /// <summary>
        /// On a full render, rebuilds the collection, pixel lookup and items source from
        /// ChartValues; other render types redraw the stored collection. The bubbles are then
        /// handed to the Curve view model in the tag, if there is one.
        /// </summary>
        public void RenderVisuals(CurveContainerSeries ofmLineSeries, CurveSeries series,
            ScalerParams scalerParams, RenderType renderType, DrawingContext dc, bool highlightChanged,
            bool isLarge)
        {
            if (renderType == RenderType.Full)
            {
                var dataCollection = GetRenderData(ofmLineSeries, ofmLineSeries.ChartValues);
                ofmLineSeries.SeriesCollection = dataCollection;
                ofmLineSeries.PixelLookup = GetPixelLookup(dataCollection.BubbleCollection);
                ofmLineSeries.ItemsSource = dataCollection.BubbleCollection;
            }
            RenderRootCanvas(ofmLineSeries, dc, ofmLineSeries.SeriesCollection, highlightChanged);

            var user = ofmLineSeries.Tag as Charts.Common.ViewModels.Curve;
            if (user != null)
            {
                user.AggregateItems = ofmLineSeries.SeriesCollection.BubbleCollection;
            }
        }

        /// <summary>
        /// Same flow as RenderVisuals, but first copies the container's RenderChartType to every
        /// member curve and draws into a new SeriesVisual whose opacity comes from GetOpacity.
        /// </summary>
        public SeriesVisuals Render(CurveContainerSeries ofmLineSeries, int index, RenderType renderType, bool highlightChanged)
        {
            foreach (var series in ofmLineSeries.CurveSeries)
            {
                series.RenderChartType = ofmLineSeries.RenderChartType;
            }
            var seriesVisual = new SeriesVisual(index);
            using (var dc = seriesVisual.Visual.RenderOpen())
            {
                if (renderType == RenderType.Full)
                {
                    var dataCollection = GetRenderData(ofmLineSeries, ofmLineSeries.ChartValues);
                    ofmLineSeries.SeriesCollection = dataCollection;
                    ofmLineSeries.PixelLookup = GetPixelLookup(dataCollection.BubbleCollection);
                    ofmLineSeries.ItemsSource = dataCollection.BubbleCollection;
                }
                RenderRootCanvas(ofmLineSeries, dc, ofmLineSeries.SeriesCollection, highlightChanged);

                if (ofmLineSeries.Tag is Charts.Common.ViewModels.Curve user)
                {
                    user.AggregateItems = ofmLineSeries.SeriesCollection.BubbleCollection;
                }
            }

            seriesVisual.Opacity = GetOpacity(ofmLineSeries);
            return new SeriesVisuals(index) { seriesVisual };
        }

        /// <summary>
        /// Stores the collection for HasData before drawing; lines are drawn first, so markers,
        /// points and labels sit over them.
        /// </summary>
        internal void RenderRootCanvas(CurveContainerSeries ofmLineSeries, DrawingContext dc, SeriesCollection collection, bool highlightChanged)
        {
            SeriesCollection = collection;
            // A selected series is drawn 2 pixels wider while the parent interaction is active.
            var lineThickness = ofmLineSeries.IsCurrentSelected && ofmLineSeries.ParentInteractionActivated ? ofmLineSeries.LineThickness + 2 : ofmLineSeries.LineThickness;
            var lineStyle = new LineStyle
            {
                LineColor = GetLineBrush(ofmLineSeries, highlightChanged),
                LineWidth = lineThickness
            };
            if (ofmLineSeries.LineType != null) lineStyle.LineType = ofmLineSeries.LineType;

            if (SeriesCollection is null) return;
            if (SeriesCollection.PointCollections.Count > 0 ||
                SeriesCollection.BubbleCollection.Count > 0)
            {
                AddLineVisuals(ofmLineSeries, SeriesCollection.PointCollections, lineStyle, dc);
                
                // Markers are drawn when they are shown and have a type, or when size-by or
                // color-by needs them; otherwise plain points are drawn.
                if ((ofmLineSeries.ShowMarker &&
                    ofmLineSeries.MarkerType != MarkerType.None) ||
                    ofmLineSeries.IsSizeBy || ofmLineSeries.IsColorBy)
                {
                    AddMarkerVisuals(ofmLineSeries, SeriesCollection.BubbleCollection, SeriesCollection.PointCollections, dc, highlightChanged);
                }
                else
                {
                    AddPoints(ofmLineSeries, SeriesCollection.BubbleCollection, SeriesCollection.PointCollections, dc, highlightChanged);
                }

                if (ofmLineSeries.ShowLabel)
                {
                    AddMarkerLabels(ofmLineSeries, SeriesCollection.BubbleCollection, dc);
                }
            }
        }

        private void AddLineVisuals(CurveContainerSeries ofmLineSeries, List<PointCollection> pointCollections, LineStyle lineStyle, DrawingContext dc)
        {
            var pen = GetLinePen(ofmLineSeries, lineStyle);

            foreach (var points in pointCollections)
            {
                // A segment with fewer than two points cannot form a line and is skipped.
                if (points.Count > 1)
                {
                    // The fill goes first so the line stays on top of it.
                    if (ofmLineSeries.IsAreaChart)
                        DrawChartFill(ofmLineSeries, dc, points, pen);

                    DrawChartLine(dc, points, pen);
                }
            }
        }

        /// <summary>
        /// Draws a marker for each bubble that has a pixel position. Size-by maps the 0–100 radius
        /// onto RadiusScale: with minimum 4, maximum 20 and radius 50, size is 50*16/100+4 = 12.
        /// Otherwise a set uniform size is used, raised to at least DefaultRadius under color-by;
        /// if no size is set, DefaultRadius is used.
        /// </summary>
        protected void AddMarkerVisuals(CurveContainerSeries series, List<ICurveSeriesItem> bubbleList,
                                        List<PointCollection> pointList, DrawingContext dc, bool highlightChanged)
        {
            var isSizeBy = series.IsSizeBy;
            // Color-by needs a fill scale with at least one step.
            var isColorBy = series.IsColorBy && series.FillScale is not null && series.FillScale.Steps > 0;

            var defaultBrush = GetMarkerBrush(series, highlightChanged);
            var defaultSize = series.UniformRadiusSize;
            var isSizeSet = !double.IsNaN(defaultSize);

            double range = 1;
            if (isSizeBy)
            {
                range = series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue;
            }

            foreach (var valueObject in bubbleList)
            {
                if (double.IsNaN(valueObject.XPixel) || double.IsNaN(valueObject.YPixel))
                    continue;

                var size = DefaultRadius;
                if (isSizeBy)
                {
                    size = valueObject.RadiusValue * range / 100 + series.RadiusScale.MinimumValue;
                }
                else if (isSizeSet)
                {
                    size = isColorBy ? Math.Max(DefaultRadius, defaultSize) : defaultSize;
                }

                if (isColorBy)
                {
                    // Each bubble's brush comes from its color-by range value.
                    defaultBrush = series.FillScale.GetBrush(valueObject.ColorByRangeValue);
                }

                var symbolPen = GetMarkerBorderPen(series, defaultBrush, size, true, highlightChanged);
                // A lone bubble with no marker type is drawn as a circle; this path is reached
                // with MarkerType None when size-by or color-by is on.
                if (bubbleList.Count == 1 && series.MarkerType == MarkerType.None)
                {
                    MarkerHelper.AddMarkerVisual(MarkerType.Circle, valueObject.XPixel, valueObject.YPixel, dc, symbolPen, size, defaultBrush);
                }
                else
                {
                    MarkerHelper.AddMarkerVisual(series.MarkerType, valueObject.XPixel, valueObject.YPixel, dc, symbolPen, size, defaultBrush);
                }
            }
        }

        /// <summary>
        /// Draws each bubble's Y value above its marker and drops labels that would crowd the
        /// previous one; the check compares only with the last label drawn.
        /// </summary>
        private void AddMarkerLabels(CurveContainerSeries ofmLineSeries, List<ICurveSeriesItem> bubbleList, DrawingContext dc)
        {
            var isSizeBy = ofmLineSeries.IsSizeBy;
            var defaultSize = ofmLineSeries.UniformRadiusSize;
            var isSizeSet = !double.IsNaN(defaultSize);

            // Starts far to the left so the first label is drawn.
            double lastXRect = -1000;
            double range = 1;
            if (isSizeBy)
            {
                range = ofmLineSeries.RadiusScale.MaximumValue - ofmLineSeries.RadiusScale.MinimumValue;
            }

            foreach (var valueObject in bubbleList)
            {
                var size = DefaultRadius;
                if (isSizeBy)
                {
                    size = valueObject.RadiusValue * range / 100 + ofmLineSeries.RadiusScale.MinimumValue;
                }
                // Unlike AddMarkerVisuals, a set uniform size overrides size-by here.
                if (isSizeSet)
                {
                    size = defaultSize;
                }

                var typeface = new Typeface(new FontFamily(), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
                // Shown with up to three decimals, e.g. 12.34567 becomes 12.346.
                var text = new FormattedText(valueObject.YValue.ToString("0.###"),
                                             System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                                             typeface, 12, Brushes.Black);
                var xRect = valueObject.XPixel - text.Width / 2;
                // Centers the text on the bubble's X and raises it above the marker by the marker
                // size plus the vertical padding.
                var yRect = valueObject.YPixel - text.Height - size - LabelVerticalPadding;

                // With the previous label ending at 100, a label starting at 104 is dropped and
                // one starting at 106 is drawn.
                if (xRect <= lastXRect + LabelHorizontalPadding) continue;

                lastXRect = xRect + text.Width;
                dc.DrawText(text, new Point(xRect, yRect));
            }
        }

        /// <summary>
        /// Returns a data-space value: the nearest bubble in Y among those whose midpoint band
        /// holds the cursor's X, or, if there is no such bubble, the cursor position converted
        /// through both axes.
        /// </summary>
        public System.Windows.Point GetValueUnderMouse(Infragistics.Controls.Charts.Series series, System.Windows.Point position, bool allowMouseAbovePoint)
        {
            if (series is not CurveContainerSeries aggSeries) return default(Point);

            var inner = new List<ICurveSeriesItem>();

            if (series.SeriesViewer is null) return default(Point);
            var scalerParamsX = new ScalerParams(aggSeries.SeriesViewer.WindowRect, aggSeries.SeriesViewer.ViewportRect,
                aggSeries.XAxis.IsInverted);
            var scalerParamsY = new ScalerParams(aggSeries.SeriesViewer.WindowRect, aggSeries.SeriesViewer.ViewportRect,
                aggSeries.YAxis.IsInverted);

            if (aggSeries.SeriesCollection is null) return default(Point);
            if (aggSeries.SeriesCollection.BubbleCollection.Count == 1)
            {
                inner.Add(aggSeries.SeriesCollection.BubbleCollection[0]);
            }

            // Bubble ii owns the X band between MidPoints[ii] and MidPoints[ii+1], in either
            // order, so MidPoints needs one more entry than there are bubbles.
            if (aggSeries.SeriesCollection.BubbleCollection.Count > 1 && aggSeries.MidPoints.Length > 0)
            {
                int c = aggSeries.SeriesCollection.BubbleCollection.Count;
                for (int ii = 0; ii < c; ii++)
                {
                    var start = aggSeries.MidPoints[ii];
                    var end = aggSeries.MidPoints[ii + 1];
                    if (position.X >= start && position.X <= end || position.X >= end && position.X <= start)
                    {
                        if (Double.IsNaN(aggSeries.SeriesCollection.BubbleCollection[ii].YValue)) continue;
                        inner.Add(aggSeries.SeriesCollection.BubbleCollection[ii]);
                    }
                }
            }

            if (inner.Count == 0)
            {
                var xDataValue = aggSeries.XAxis.GetUnscaledValue(position.X, scalerParamsX);
                var yDataValue = aggSeries.YAxis.GetUnscaledValue(position.Y, scalerParamsY);

                return new Point(xDataValue, yDataValue);
            }

            ICurveSeriesItem minDistValue = new ScatterSeriesItem { XValue = double.NaN, YValue = double.NaN };
            double minDist = Double.MaxValue;

            var yValue = position.Y;

            // The strict comparison keeps the first of equally near bubbles.
            foreach (var val in inner)
            {
                var dist = Math.Abs(val.YPixel - yValue);
                if (!(dist < minDist)) continue;

                minDistValue = val;
                minDist = dist;
            }

            return new Point(minDistValue.XValue, minDistValue.YValue);
        }

        /// <summary>
        /// PixelLookup is indexed by the cursor X truncated to an integer pixel, so 12.8 reads
        /// bucket 12; the first bubble index in that bucket is returned, or null if the bucket is
        /// empty.
        /// </summary>
        public ICurveSeriesItem GetItemUnderMouse(Infragistics.Controls.Charts.Series series, System.Windows.Point position, bool allowMouseAbovePoint)
        {
            if (series is not CurveContainerSeries aggSeries) return null;
            if (series.SeriesViewer is null) return null;

            if (aggSeries.PixelLookup is not null)
            {
                foreach (var i in aggSeries.PixelLookup[(int)position.X])
                {
                    return aggSeries.SeriesCollection.BubbleCollection[i];                    
                }
            }

            return null;
        }
        /// <summary>
        /// Returns the smallest vertical pixel gap between the cursor and a bubble in the cursor's
        /// pixel column. It returns the 9999999999 sentinel when the series, viewer, axis or
        /// collection is missing or when no bubble qualifies.
        /// </summary>
        public double GetMinDistanceFromMouse(Infragistics.Controls.Charts.Series series, System.Windows.Point position)
        {
            double min = 9999999999d;

            if (series is not CurveSeries aggSeries) return min;
            if (aggSeries.SeriesViewer is null || aggSeries.YAxis is null) return min;

            // For an inverted Y axis, the cursor Y is reflected about the pixel of the axis
            // maximum before it is compared with bubble pixels.
            if (aggSeries.YAxis.IsInverted)
            {
                var scalerParamsY = new ScalerParams(aggSeries.SeriesViewer.WindowRect, aggSeries.ParentViewport,
                    aggSeries.YAxis.IsInverted);
                var mappingOffset = aggSeries.YAxis.GetScaledValue(aggSeries.YAxis.MaximumValue, scalerParamsY);
                position = new Point(position.X, mappingOffset - position.Y);
            }

            var presentItems = new List<ICurveSeriesItem>();

            if (aggSeries.SeriesCollection is null) return min;
            if (aggSeries.SeriesCollection.BubbleCollection.Count == 1)
            {
                presentItems.Add(aggSeries.SeriesCollection.BubbleCollection[0]);
            }

            if (aggSeries.SeriesCollection.BubbleCollection.Count > 1 && aggSeries.PixelLookup is not null)
            {
                foreach (var i in aggSeries.PixelLookup[(int)position.X])
                {
                    ICurveSeriesItem val = aggSeries.SeriesCollection.BubbleCollection[i];
                    if (Double.IsNaN(val.YValue)) continue;
                    presentItems.Add(val);
                }
            }

            if (presentItems.Count == 0) return min;

            foreach (var val in presentItems)
            {
                // For area charts a bubble counts only when the cursor is at or below it on
                // screen, inside the filled area.
                if (aggSeries.IsAreaChart && position.Y < val.YPixel) continue;

                var dist = Math.Abs(val.YPixel - position.Y);
                if (dist >= min) continue;
                min = dist;
            }

            return min;
        }

        /// <summary>
        /// Scans ChartValues in order and returns the first value whose Size-wide square around its
        /// pixel position holds the cursor; curveSeries is always set to null.
        /// </summary>
        public object GetItemFromPoint(Infragistics.Controls.Charts.Series series, System.Windows.Point cursorPoint, bool allowMouseAbovePoint, out CurveSeries curveSeries)
        {
            curveSeries = null;

            if (series is not CurveContainerSeries aggSeries) return null;

            var scalerParamsX = new ScalerParams(aggSeries.SeriesViewer.WindowRect,
                                 aggSeries.SeriesViewer.ViewportRect, aggSeries.XAxis.IsInverted);
            var scalerParamsY = new ScalerParams(aggSeries.SeriesViewer.WindowRect,
                                 aggSeries.SeriesViewer.ViewportRect, aggSeries.YAxis.IsInverted);

            var xAxis = aggSeries.XAxis;
            var yAxis = aggSeries.YAxis;

            foreach (var valueObject in aggSeries.ChartValues)
            {
                var xValue = valueObject.XValue;
                var yValue = valueObject.YValue;

                if (double.IsNaN(xValue) || double.IsNaN(yValue))
                    continue;

                var xFixed = xAxis.GetScaledValue(xValue, scalerParamsX);
                var yFixed = yAxis.GetScaledValue(yValue, scalerParamsY);

                var x = xFixed - Halfsize;
                var y = yFixed - Halfsize;

                var r = new Rect(x, y, Size, Size);
                if (r.Contains(cursorPoint))
                {
                    return valueObject;
                }
            }

            return null;
        }
    }
}
