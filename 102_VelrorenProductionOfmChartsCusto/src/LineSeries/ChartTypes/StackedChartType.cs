/*
 * Stacks the visible curves of a line series on top of one another, then draws, labels and
 * hit-tests them. Initialize resamples every visible curve at a shared set of X values. It adds
 * each curve's Y onto the running total of the curves before it and stores that band as
 * StartValue/EndValue per point, keyed by series Id in seriesDataDictionary, and sets the Y axis
 * range from the stacked totals. Render then walks the curves in reverse, converts each curve's
 * end values to pixels with GetPixelData, and draws lines, markers or points and optional labels
 * into one VisualHost per curve, cached in visualDictionary so the one-series Render overload can
 * redraw a single curve and reuse the rest. The mouse methods read the MidPoints and bubble pixels
 * that GetPixelData leaves on each series, so they only work after a render pass.
 */
namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    using Infragistics.Controls.Charts;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Charts.Common;
    using Velroren.Production.Ofm.Charts.Common.Extensions;
    using Velroren.Production.Ofm.Charts.Common.Helpers;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Charts.Common.Series;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Series;
    using Velroren.Production.Ofm.Common.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>Defines the <see cref="StackedChartType" /></summary>
    public class StackedChartType : ChartType, IChartType
    {
        /// <summary>Defines the labelVerticalPadding</summary>
        private const int labelVerticalPadding = 3;

        /// <summary>Defines the labelHorizontalPadding</summary>
        private const int labelHorizontalPadding = 5;

        /// <summary>Gets a value indicating whether IsFullOpacity</summary>
        public bool IsFullOpacity => true;

        /// <summary>Gets a value indicating whether IsStackedSeries</summary>
        public bool IsStackedSeries => true;

        /// <summary>Gets the Title</summary>
        public string Title
        {
            get
            {
                return "Stacked";
            }
        }

        /// <summary>Gets a value indicating whether IsAggregateSeries</summary>
        public bool IsAggregateSeries => false;

        /// <summary>Defines the renderData</summary>
        internal SeriesCollection renderData;

        /// <summary>Gets a value indicating whether HasData</summary>
        public bool HasData => seriesDataDictionary != null && seriesDataDictionary.Count > 0;

        /// <summary>Gets or sets the OfmLineSeries</summary>
        private OfmLineSeries OfmLineSeries { get; set; }

        /// <summary>The Initialize</summary>
        /// <param name="ofmLineSeries">The ofmLineSeries<see cref="OfmLineSeries"/></param>
        public void Initialize(OfmLineSeries ofmLineSeries)
        {
            // Kept so AddMarkerLabels can reach the parent's LabelRects, which are shared by every
            // curve of this line series.
            OfmLineSeries = ofmLineSeries;
            // The two sentinels are replaced by the first stacked value recorded; if none is
            // recorded they survive and are swapped for 0 and 100 after the loop.
            double minValue = double.MaxValue;
            double maxValue = double.MinValue;
            // Both dictionaries are rebuilt on each call, so data from an earlier Initialize is
            // dropped even when the method returns early just below.
            this.seriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
            this.visualDictionary = new Dictionary<string, List<VisualHost>>();
            var yaxisViewModel = ofmLineSeries?.YAxis?.Tag as Charts.Common.ViewModels.YAxisViewModel;
            // Without a Y axis view model nothing is stacked, seriesDataDictionary stays empty and
            // HasData is false.
            if (yaxisViewModel == null)
            {
                return;
            }

            // The scale type is compared as a string against the log scale's name, so the stored value
            // must match that name exactly.
            var isLog = yaxisViewModel.AxisScale.ScaleType == Velroren.Production.Ofm.Charts.Common.Models.OfmAxis.LogarithmicScaleType;
            // Every visible curve is resampled at these same X values, so index k means the same X
            // in every curve; that is what lets one array hold the running total per X.
            var uniqueXValues = this.GetUniqueXValues(ofmLineSeries);
            // Running stacked total per shared X index, starting at zero. Example: curve A has Y 2
            // and curve B has Y 3 at index k, so A spans 0 to 2, B spans 2 to 5, and the slot ends
            // at 5.
            var intersectYValues = new double[uniqueXValues.Count];
            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                var curveViewModel = series.GetViewModel();
                if (curveViewModel != null && curveViewModel.IsVisible)
                {
                    // The resampled list replaces the curve's InterpolatedChartValues; a null or
                    // empty result skips the curve, so it adds nothing to the stack and gets no
                    // dictionary entry.
                    series.InterpolatedChartValues = this.FillInXValues(series, uniqueXValues);
                    if (series.InterpolatedChartValues == null || series.InterpolatedChartValues.Count == 0)
                    {
                        continue;
                    }

                    var result = new List<ChartPointList>();
                    // The back-reference lets RenderOfmSeries recover the owning curve through
                    // data.Series.
                    series.InterpolatedChartValues.Series = series;
                    // A curve whose every Y is NaN gets no entry in seriesDataDictionary, so
                    // nothing is drawn for it.
                    if (!series.InterpolatedChartValues.All(x => double.IsNaN(x.YValue)))
                    {
                        for (var k = 0; k < series.InterpolatedChartValues.Count; k++)
                        {
                            var item = series.InterpolatedChartValues[k];
                            // A null or NaN point leaves the running total at index k unchanged,
                            // so the next curve stacks on whatever lies below at that X.
                            if (item == null || double.IsNaN(item.YValue))
                            {
                                continue;
                            }

                            var yVal = item.YValue;
                            // The base of this point is the total of all curves already stacked at
                            // the same X.
                            var interpolatedYVal = k < 0 ? 0 : intersectYValues[k];
                            var stackedYVal = yVal + interpolatedYVal;
                            // StartValue and EndValue bound the band this curve occupies;
                            // GetPixelData plots only EndValue.
                            item.EndValue = stackedYVal;
                            item.StartValue = interpolatedYVal;
                            intersectYValues[k] = stackedYVal;

                            //  Don't consider log of zero when determining the ranges.
                            if (isLog && item.YValue <= 0)
                            {
                                // The running total was already updated above, so later curves
                                // still stack on this point; only the axis range leaves it out.
                                continue;
                            }

                            if (stackedYVal < minValue)
                            {
                                minValue = stackedYVal;
                            }

                            if (stackedYVal > maxValue)
                            {
                                maxValue = stackedYVal;
                            }
                        }

                        // This is the largest stacked value seen so far in this call, which
                        // includes the curves processed before this one.
                        series.InterpolatedChartValues.YEndMax = maxValue;
                        result.Add(series.InterpolatedChartValues);
                        // Dictionary.Add throws on a duplicate key, so two visible curves with the
                        // same Id cannot both be stored.
                        seriesDataDictionary.Add(series.Id, result);
                    }
                }
            }

            // No value reached the range checks, for example when every curve is hidden, empty or
            // all NaN, so the axis falls back to 0 to 100.
            if (MathUtility.IsEqual(minValue, double.MaxValue))
            {
                minValue = 0;
            }

            if (MathUtility.IsEqual(maxValue, double.MinValue))
            {
                maxValue = 100;
            }

            var axis = ofmLineSeries.YAxis.Tag as Charts.Common.ViewModels.YAxisViewModel;
            if (axis != null)
            {
                // The stacked totals become the axis default range, and the gridlines are then
                // recomputed for this one axis alone.
                this.SetDefaultYAxisScale(new RangeDouble(minValue, maxValue), axis);

                Charts.Common.ViewModels.YAxisViewModel.FindCommonScaleGridlines(new List<Charts.Common.ViewModels.YAxisViewModel> { axis }, false);
            }
        }

        /// <summary>The RenderRootCanvas</summary>
        /// <param name="series">The series<see cref="OfmSeries"/></param>
        /// <param name="chartType">The chartType<see cref="IChartType"/></param>
        /// <param name="IsOneSeries">The IsOneSeries<see cref="bool"/></param>
        /// <returns>The <see cref="VisualHost"/></returns>
        public VisualHost RenderRootCanvas(OfmSeries series, IChartType chartType, bool IsOneSeries)
        {
            // The using declaration disposes the drawing context when the method exits, which
            // closes what was drawn into resultCanvas.Visual.
            VisualHost resultCanvas = new VisualHost();
            using DrawingContext drawingContext = resultCanvas.Visual.RenderOpen();
            // Clearing the cache makes a later GetPixelData call without a SeriesViewer return
            // null instead of another curve's pixel data.
            this.renderData = null;
            var currentViewModel = series.GetViewModel();
            // Hidden curves produce no visual; RenderOfmSeries drops the null.
            if (currentViewModel == null || !currentViewModel.IsVisible)
            {
                return null;
            }

            series.RenderSeriesCount++;
            var seriesCollection = series.SeriesCollection;

            // A selected curve is drawn one unit thicker while interaction is active, for example
            // width 2 becomes 3.
            var lineThickness = series.IsSelected && series.IsInteractionActivated ? series.LineThickness + 1 : series.LineThickness;
            var lineStyle = new LineStyle
            {
                LineColor = series.Brush as SolidColorBrush,
                LineWidth = lineThickness,
            };

            if (series.LineType != null)
            {
                lineStyle.LineType = series.LineType;
            }

            // A brush that is not a SolidColorBrush gives null above, and the line falls back to red.
            lineStyle.LineColor ??= new SolidColorBrush(Colors.Red);

            if (seriesCollection != null)
            {
                // The line goes into the drawing first, so markers, points and labels drawn
                // afterwards paint over it.
                if (seriesCollection.PointCollections.Count > 0 || seriesCollection.BubbleCollection.Count > 0)
                {
                    this.AddLineVisuals(series, seriesCollection.PointCollections, lineStyle, drawingContext);
                    // A curve gets either markers or plain points, never both.
                    if (series.ShowMarker && series.MarkerType != MarkerType.None)
                    {
                        this.AddMarkerVisuals(series, seriesCollection.BubbleCollection, seriesCollection.PointCollections, drawingContext);
                    }
                    else
                    {
                        this.AddPoints(series, seriesCollection.BubbleCollection, seriesCollection.PointCollections, drawingContext);
                    }

                    // Labels are drawn last so they paint over the markers.
                    if (series.ShowLabel)
                    {
                        this.AddMarkerLabels(series, seriesCollection.BubbleCollection, drawingContext, IsOneSeries);
                    }
                }
            }

            // Opacity is set on the whole host, so line, markers and labels fade together.
            resultCanvas.Opacity = series.Opacity;
            return resultCanvas;
        }

        /// <summary>The Render</summary>
        /// <param name="ofmLineSeries">The ofmLineSeries<see cref="OfmLineSeries"/></param>
        /// <returns>The <see cref="IEnumerable{VisualHost}"/></returns>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries)
        {
            // A full render rebuilds the per-curve visual cache from scratch; the one-series
            // overload depends on it.
            this.visualDictionary = new Dictionary<string, List<VisualHost>>();
            var seriesVisuals = new List<VisualHost>();
            // One set of scaler parameters, from the viewer window and the viewport, is shared by
            // every curve in this pass.
            var scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.GetViewport(), false);
            // Curves are visited from last to first, so the returned list holds the last curve's
            // visuals first.
            foreach (OfmSeries series in Enumerable.Reverse(ofmLineSeries.CurveSeries))
            {
                if (!this.visualDictionary.TryGetValue(series.Id, out List<VisualHost> currentVisuals))
                {
                    currentVisuals = new List<VisualHost>();
                    this.visualDictionary.Add(series.Id, currentVisuals);
                }

                // Each curve takes the parent's render chart type before it is drawn.
                series.RenderChartType = ofmLineSeries.RenderChartType;
                this.RenderOfmSeries(ofmLineSeries, series, currentVisuals, scalerParams, false);
                seriesVisuals.AddRange(currentVisuals);
            }

            return seriesVisuals;
        }

        /// <summary>The Render</summary>
        /// <param name="ofmLineSeries">The ofmLineSeries<see cref="OfmLineSeries"/></param>
        /// <param name="ofmSeries">The ofmSeries<see cref="OfmSeries"/></param>
        /// <returns>The <see cref="IEnumerable{VisualHost}"/></returns>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries, OfmSeries ofmSeries)
        {
            var seriesVisuals = new List<VisualHost>();
            // Without an earlier full Render there is no cache to reuse, so an empty list is
            // returned.
            if (this.visualDictionary == null)
            {
                return seriesVisuals;
            }

            var scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.GetViewport(), false);
            foreach (OfmSeries series in Enumerable.Reverse(ofmLineSeries.CurveSeries))
            {
                series.RenderChartType = ofmLineSeries.RenderChartType;
                // Every other curve contributes its cached visuals unchanged; only the curve with
                // the matching Id is redrawn.
                if (series.Id != ofmSeries.Id)
                {
                    if (this.visualDictionary.TryGetValue(series.Id, out List<VisualHost> currentVisuals))
                    {
                        seriesVisuals.AddRange(currentVisuals);
                    }

                    continue;
                }

                if (!this.visualDictionary.TryGetValue(series.Id, out List<VisualHost> seriesVisuals2))
                {
                    seriesVisuals2 = new List<VisualHost>();
                    this.visualDictionary.Add(series.Id, seriesVisuals2);
                }
                else
                {
                    // The list is cleared in place, so the dictionary keeps the same instance and
                    // the new visuals land in it.
                    seriesVisuals2.Clear();
                }

                // Passing true makes AddMarkerLabels keep this curve's label rectangles from the
                // last full render instead of resetting them.
                this.RenderOfmSeries(ofmLineSeries, series, seriesVisuals2, scalerParams, true);
                seriesVisuals.AddRange(seriesVisuals2);
            }

            return seriesVisuals;
        }

        /// <summary>The RenderOfmSeries</summary>
        /// <param name="ofmLineSeries">The ofmLineSeries<see cref="OfmLineSeries"/></param>
        /// <param name="series">The series<see cref="OfmSeries"/></param>
        /// <param name="seriesVisuals">The seriesVisuals<see cref="List{VisualHost}"/></param>
        /// <param name="scalerParams">The scalerParams<see cref="ScalerParams"/></param>
        /// <param name="IsOneSeries">The IsOneSeries<see cref="bool"/></param>
        private void RenderOfmSeries(OfmLineSeries ofmLineSeries, OfmSeries series, List<VisualHost> seriesVisuals, ScalerParams scalerParams, bool IsOneSeries)
        {
            // Nothing is drawn before Initialize or for a curve Initialize skipped.
            if (this.seriesDataDictionary == null)
            {
                return;
            }

            this.seriesDataDictionary.TryGetValue(series.Id, out List<ChartPointList> listData);
            if (listData == null)
            {
                return;
            }

            if (listData.Count == 0)
            {
                return;
            }

            // Initialize stores exactly one ChartPointList per curve, so this loop normally runs
            // once.
            foreach (ChartPointList data in listData)
            {
                if (data.Count == 0)
                {
                    continue;
                }

                // The parent's viewer, canvas, viewport and axes are copied onto the curve because
                // GetPixelData and the mouse methods read them from the curve.
                series.SeriesViewer = ofmLineSeries.SeriesViewer;
                series.ParentCanvas = ofmLineSeries.RootCanvas;
                series.ParentViewport = ofmLineSeries.GetViewport();
                series.XAxis = ofmLineSeries.XAxis;
                series.YAxis = ofmLineSeries.YAxis;
                // data.Series is the curve that Initialize linked to this list, so the pixels come
                // from its stacked values.
                series.SeriesCollection = this.GetPixelData((OfmSeries)data.Series, ofmLineSeries.XAxis, ofmLineSeries.YAxis, scalerParams);
                var seriesVisual = this.RenderRootCanvas(series, this, IsOneSeries);
                if (seriesVisual != null)
                {
                    seriesVisuals.Add(seriesVisual);
                }
            }
        }

        /// <summary>The GetPixelData</summary>
        /// <param name="series">The series<see cref="OfmSeries"/></param>
        /// <param name="xAxis">The xAxis<see cref="NumericXAxis"/></param>
        /// <param name="yAxis">The yAxis<see cref="NumericYAxis"/></param>
        /// <param name="scalerParams">The scalerParams<see cref="ScalerParams"/></param>
        /// <returns>The <see cref="SeriesCollection"/></returns>
        private SeriesCollection GetPixelData(OfmSeries series, NumericXAxis xAxis, NumericYAxis yAxis, ScalerParams scalerParams)
        {
            // Without a viewer no pixels can be computed, and the last cached collection, possibly
            // null, is returned.
            if (series.SeriesViewer == null)
            {
                return this.renderData;
            }

            // A new collection is built on each call and also kept in renderData for
            // RenderRootCanvas.
            this.renderData = new SeriesCollection();
            var isXchartLogValues = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            var isYchartLogValues = yAxis.ScaleMode == NumericScaleMode.Logarithmic;
            // Holds the current unbroken run of line points; an unplottable value closes the run
            // and starts a new one, so gaps split the line.
            var pointCollection = new PointCollection();

            foreach (var item in series.InterpolatedChartValues)
            {
                // A point whose X cannot be plotted adds no bubble, so BubbleCollection can be
                // shorter than the resampled list.
                if (!item.XValue.IsPlottableValue(isXchartLogValues))
                {
                    //Make sure the point at EndValue is included in the collection even if its ending line segment is not plottable
                    pointCollection = this.SavePointCollectionAndCreateNewPointCollection(pointCollection, this.renderData);
                    continue;
                }

                //XValue is Plottable- so calculate scaleValues
                var xValue = xAxis.GetScaledValue(item.XValue, scalerParams);
                // series.YAxis was set to this same Y axis in RenderOfmSeries, so both scalings
                // agree.
                if (item.EndValue.IsPlottableValue(isYchartLogValues))
                {
                    var yEndValue = series.YAxis.GetScaledValue(item.EndValue, scalerParams);
                    this.renderData.BubbleCollection.Add(new BubblePoint(xValue, yEndValue, item.RadiusValue, item.YBubbleFill, item.XValue, item.YValue, item.Entity, item.PointBrush, item.PointShape, false));
                }

                if (!item.EndValue.IsPlottableValue(isYchartLogValues))
                {
                    //Make sure the point at EndValue is included in the collection even if its ending line segment is not plottable
                    pointCollection = this.SavePointCollectionAndCreateNewPointCollection(pointCollection, this.renderData);
                    // An unplottable end value still gets a bubble, with a NaN Y pixel, so bubble
                    // indexes keep matching the plotted X positions that the hit tests rely on.
                    this.renderData.BubbleCollection.Add(new BubblePoint(xValue, double.NaN, item.RadiusValue, item.YBubbleFill, item.XValue, item.YValue, item.Entity, item.PointBrush, item.PointShape, false));
                }
                else
                {
                    var yValue = yAxis.GetScaledValue(item.EndValue, scalerParams);
                    // A step line first repeats the previous Y at the new X, then jumps. Example:
                    // after (10,50), a point (20,30) adds (20,50) and then (20,30).
                    if (series.SeriesType == OfmSeriesType.StepLine)
                    {
                        if (pointCollection.Count == 0)
                        {
                            pointCollection.Add(new Point(xValue, yValue));
                        }
                        else
                        {
                            var yPrevious = pointCollection[pointCollection.Count - 1].Y;
                            pointCollection.Add(new Point(xValue, yPrevious));
                            pointCollection.Add(new Point(xValue, yValue));
                        }
                    }
                    else
                    {
                        pointCollection.Add(new Point(xValue, yValue));
                    }
                }
            }

            // Save the latest pointCollection
            if (pointCollection.HasEnoughPointsToDrawAPolyline())
            {
                // The trailing run is kept only if it has enough points to form a polyline.
                this.renderData.PointCollections.Add(pointCollection);
            }

            this.renderData.PointCollections = this.CondenseHorizontalPoints(this.renderData.PointCollections);
            // The midpoints between neighbouring bubbles become the X boundaries the mouse methods
            // use to pick a bubble index.
            series.MidPoints = GetMidPointValues(series.UniformRadiusSize, this.renderData.BubbleCollection).ToArray();

            return this.renderData;
        }

        /// <summary>The AddLegendBadge</summary>
        /// <param name="ofmLineSeries">The ofmLineSeries<see cref="OfmLineSeries"/></param>
        public void AddLegendBadge(OfmLineSeries ofmLineSeries)
        {
            // The parent's badge template is cleared; each curve then adds its own badge and shows
            // its curve name.
            ofmLineSeries.LegendItemBadgeTemplate = null;
            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                var viewmodel = series.GetViewModel();
                if (viewmodel != null)
                {
                    viewmodel.ShowCurveName = true;
                }

                series.AddLegendBadge();
            }
        }

        /// <summary>The GetItemFromPoint</summary>
        /// <param name="series">The series<see cref="Series"/></param>
        /// <param name="cursorPoint">The cursorPoint<see cref="Point"/></param>
        /// <returns>The <see cref="object"/></returns>
        public object GetItemFromPoint(Series series, Point cursorPoint)
        {
            if (!(series is OfmSeries ofmSeries))
            {
                return null;
            }

            // On an inverted axis the cursor Y is reflected about the pixel of the axis maximum.
            // Example: maximum at pixel 400 and cursor Y 100 gives 300.
            if (ofmSeries.YAxis.IsInverted)
            {
                var scalerParamsTemp = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.YAxis.IsInverted);
                var max = ofmSeries.YAxis.GetScaledValue(ofmSeries.YAxis.MaximumValue, scalerParamsTemp);
                cursorPoint = new Point(cursorPoint.X, max - cursorPoint.Y);
            }

            if (ofmSeries.ParentSeries?.CurveSeries == null)
            {
                return null;
            }

            // The index is the bubble whose interval (MidPoints[i-1], MidPoints[i]] holds the
            // cursor X, so a cursor on or left of the first midpoint, or right of the last,
            // matches nothing.
            var index = -1;
            for (var i = 1; i < ofmSeries.MidPoints.Length; i++)
            {
                // Look for X pixels where they straddle the mouse X position.
                if (cursorPoint.X > ofmSeries.MidPoints[i - 1] && cursorPoint.X <= ofmSeries.MidPoints[i])
                {
                    index = i - 1;
                    break;
                }
            }

            if (index < 0)
            {
                return null;
            }

            var scalerParams = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.YAxis.IsInverted);
            // The search starts at the pixel of the bottom of the stack, which is the axis maximum
            // when the axis is inverted.
            var minValue = ofmSeries.YAxis.IsInverted ? ofmSeries.YAxis.MaximumValue : ofmSeries.YAxis.MinimumValue;
            var scaledMin = ofmSeries.YAxis.GetScaledValue(minValue, scalerParams);

            var bubbleIndex = -1;
            var prevYPixel = scaledMin;
            // Curves are walked in stacking order, and each visible curve's band runs from the
            // previous curve's pixel up to its own. Example: base 400, A at 300, B at 200; cursor
            // Y 250 fails A, then matches B, but only if B is the series passed in.
            for (var i = 0; i < ofmSeries.ParentSeries.CurveSeries.Count; i++)
            {
                var curveViewModel = ((OfmSeries)ofmSeries.ParentSeries.CurveSeries[i]).GetViewModel();
                if (curveViewModel != null && curveViewModel.IsVisible)
                {
                    var tempSeries = ofmSeries.ParentSeries.CurveSeries[i];
                    if (tempSeries.SeriesCollection != null && index < tempSeries.SeriesCollection.BubbleCollection.Count)
                    {
                        var yPixel = tempSeries.SeriesCollection.BubbleCollection[index].YPixel;
                        // This test reads bubble YPixel, as GetMinDistanceFromMouse does at
                        // the same place.
                        if (cursorPoint.Y < prevYPixel && cursorPoint.Y >= yPixel && Equals(tempSeries, series))
                        {
                            bubbleIndex = i;

                            break;
                        }

                        // The band boundary advances only for visible curves that have a bubble at
                        // this index.
                        prevYPixel = yPixel; // Same code as Aggregate
                    }
                }
            }

            if (bubbleIndex < 0)
            {
                return null;
            }

            // Because a match also requires the passed series, this is that series' own bubble at
            // the found index.
            return ofmSeries.ParentSeries.CurveSeries[bubbleIndex].SeriesCollection.BubbleCollection[index];
        }

        /// <summary>The GetValueUnderMouse</summary>
        /// <param name="series">The series<see cref="Series"/></param>
        /// <param name="position">The position<see cref="Point"/></param>
        /// <returns>The <see cref="Point"/></returns>
        public Point GetValueUnderMouse(Series series, Point position)
        {
            if (!(series is OfmSeries ofmSeries))
            {
                return new Point();
            }

            var bubbles = new List<ICurveSeriesItem>();
            if (ofmSeries.SeriesViewer == null)
            {
                return new Point();
            }

            var scalerParamsX = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.XAxis.IsInverted);
            var scalerParamsY = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.YAxis.IsInverted);

            if (ofmSeries.SeriesCollection == null)
            {
                return new Point();
            }

            // A single bubble is a candidate whatever the cursor X is.
            if (ofmSeries.SeriesCollection.BubbleCollection.Count == 1)
            {
                bubbles.Add(ofmSeries.SeriesCollection.BubbleCollection[0]);
            }

            // A bubble is a candidate when the cursor X lies between its two neighbouring
            // midpoints, in either order, and its Y value is not NaN.
            if (ofmSeries.SeriesCollection.BubbleCollection.Count > 1 && ofmSeries.MidPoints.Length > 0)
            {
                for (int i = 0, k = ofmSeries.SeriesCollection.BubbleCollection.Count; i < k; i++)
                {
                    var pointOne = ofmSeries.MidPoints[i];
                    var pointTwo = ofmSeries.MidPoints[i + 1];
                    if ((position.X >= pointOne && position.X <= pointTwo) ||
                        (position.X >= pointTwo && position.X <= pointOne))
                    {
                        if (!double.IsNaN(ofmSeries.SeriesCollection.BubbleCollection[i].YValue))
                        {
                            bubbles.Add(ofmSeries.SeriesCollection.BubbleCollection[i]);
                        }
                    }
                }
            }

            // With no candidate, the raw cursor position is turned back into axis values.
            if (bubbles.Count == 0)
            {
                var xValue = ofmSeries.XAxis.GetUnscaledValue(position.X, scalerParamsX);
                var yValue = ofmSeries.YAxis.GetUnscaledValue(position.Y, scalerParamsY);
                return new Point(xValue, yValue);
            }

            ICurveSeriesItem @default = new BubblePoint(0, 0, double.NaN, double.NaN, double.NaN, double.NaN, null, null, MarkerType.Unset, false);
            // The candidate whose Y pixel is nearest the cursor replaces the zero placeholder.
            var minYPixelDistance = double.MaxValue;
            // The cursor Y is in pixels, the same scale as bubble YPixel.
            var yPixelUnscaledValue = position.Y;
            foreach (var bubble in bubbles)
            {
                var yPixelDistance = Math.Abs(bubble.YPixel - yPixelUnscaledValue);
                if (yPixelDistance < minYPixelDistance)
                {
                    @default = bubble;
                    minYPixelDistance = yPixelDistance;
                }
            }

            // The chosen bubble's stored data values are returned, not pixel positions.
            return new Point(@default.XValue, @default.YValue);
        }

        /// <summary>The GetMinDistanceFromMouse</summary>
        /// <param name="series">The series<see cref="Series"/></param>
        /// <param name="position">The position<see cref="Point"/></param>
        /// <returns>The <see cref="double"/></returns>
        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            if (!(series is OfmSeries ofmSeries))
            {
                // 999999 stands for "not near"; only 0 means the cursor is in this series' band.
                return 999999;
            }

            var index = -1;
            for (var i = 1; i < ofmSeries.MidPoints.Length; i++)
            {
                // Look for X pixels where they straddle the mouse X position.
                if (position.X > ofmSeries.MidPoints[i - 1] && position.X <= ofmSeries.MidPoints[i])
                {
                    index = i - 1;
                    break;
                }
            }

            if (index < 0)
            {
                return 999999;
            }

            // This is the same band search as GetItemFromPoint, but without the inverted-axis
            // reflection and always starting from the axis minimum.
            var scalerParams = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.YAxis.IsInverted);
            var scaledMin = ofmSeries.YAxis.GetScaledValue(ofmSeries.YAxis.MinimumValue, scalerParams); // take the min value of y axis

            var bubbleIndex = -1;
            var prevYPixel = scaledMin;
            for (var i = 0; i < ofmSeries.ParentSeries.CurveSeries.Count; i++)
            {
                var curveViewModel = ((OfmSeries)ofmSeries.ParentSeries.CurveSeries[i]).GetViewModel();
                if (curveViewModel != null && curveViewModel.IsVisible)
                {
                    var tempSeries = ofmSeries.ParentSeries.CurveSeries[i];
                    if (tempSeries.SeriesCollection != null && index < tempSeries.SeriesCollection.BubbleCollection.Count)
                    {
                        var yPixel = tempSeries.SeriesCollection.BubbleCollection[index].YPixel;
                        if (position.Y < prevYPixel && position.Y >= yPixel && Equals(tempSeries, series))
                        {
                            bubbleIndex = i;

                            break;
                        }

                        prevYPixel = yPixel; // Same code as Aggregate
                    }
                }
            }

            if (bubbleIndex < 0)
            {
                return 999999;
            }

            // A match already requires the passed series, so reaching this line yields 0.
            return ofmSeries.ParentSeries.CurveSeries[bubbleIndex].Id == ofmSeries.Id ? 0 : 999999;
        }

        /// <summary>Add marker labels</summary>
        /// <param name="series">Series needing marker labels added</param>
        /// <param name="bubbleList">Points in series</param>
        /// <param name="dc">Drawing context to draw labels to</param>
        protected void AddMarkerLabels(OfmSeries series, List<ICurveSeriesItem> bubbleList, DrawingContext dc, bool IsOneSeries)
        {
            // These flags choose between three radius sources: the default radius, a radius scaled
            // from the data, or a uniform size.
            var isRadius = !string.IsNullOrEmpty(series.RadiusMemberPath);
            var isFillProperty = !string.IsNullOrEmpty(series.FillMemberPath) && series.FillScale != null && series.FillScale.Steps > 0;
            var isYAxis = !string.IsNullOrEmpty(series.YMemberPath);
            var isSameBubbleSize = !double.IsNaN(series.UniformRadiusSize);
            // A full render resets this curve's label list; a one-series redraw keeps the list
            // from the last full render.
            if (!IsOneSeries)
            {
                series.LocalLabelRects = new();
            }

            if (isYAxis)
            {
                var radiusValue = 1d;
                if (isRadius)
                {
                    // The radius span is used below to map a percentage value onto the radius
                    // scale.
                    radiusValue = series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue;
                }

                // Caches the first label width seen for each text length, so labels of equal
                // length are centred with the same width; text lengths up to 49 are covered.
                var labelHashTable = new double[50];
                foreach (var item in bubbleList)
                {
                    var radius = defaultRadius;
                    if (isRadius)
                    {
                        // RadiusValue is read as a percentage of the span. Example: scale 5 to 25
                        // and value 50 gives 50 * 20 / 100 + 5 = 15.
                        radius = (item.RadiusValue * radiusValue / 100) + series.RadiusScale.MinimumValue;
                    }

                    if (isSameBubbleSize)
                    {
                        // A uniform size overrides the scaled radius; with a fill scale it is at
                        // least the default radius.
                        radius = isFillProperty ? Math.Max(defaultRadius, series.UniformRadiusSize) : series.UniformRadiusSize;
                    }

                    // The label is black when the brightness check on the marker colour returns
                    // true, and light gray otherwise.
                    var markerBrush = series.MarkerBrush.Color.PerceivedBrightness() ? Brushes.Black : Brushes.LightGray;
                    var markerTypeface = new Typeface(new FontFamily("Segoe UI"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);

                    // At most three decimals are shown, so 12.34567 becomes "12.346" and 5 becomes
                    // "5".
                    var yValueString = item.YValue.ToString("0.###");
                    var formattedText = new FormattedText(yValueString, System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, markerTypeface, 12, markerBrush);
                    var markerLabelWidth = formattedText.Width + labelHorizontalPadding;
                    var markerLabelHeight = formattedText.Height;
                    if (MathUtility.IsEqual(labelHashTable[yValueString.Length], 0d))
                    {
                        labelHashTable[yValueString.Length] = markerLabelWidth;
                    }

                    // The label is centred on the marker's X and placed radius plus 3 pixels past
                    // the marker's Y.
                    var xPixelValue = item.XPixel - (labelHashTable[yValueString.Length] / 2d);
                    // On an inverted axis the label height is added as well, because the text is
                    // flipped about its own origin.
                    var yPixelValue = series.YAxis.IsInverted ? item.YPixel + markerLabelHeight + radius + labelVerticalPadding : item.YPixel + radius + labelVerticalPadding;
                    var labelRect = new Rect(xPixelValue, yPixelValue, markerLabelWidth, markerLabelHeight);
                    if (IsOneSeries)
                    {
                        // A one-series redraw draws only labels whose rectangle was kept in the
                        // last full render, so labels hidden for overlap stay hidden.
                        if (series.SpaceLabels && !series.LocalLabelRects.Contains(labelRect))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (series.SpaceLabels)
                        {
                            // In a full render a label overlapping any label already placed by any
                            // curve of this line series is skipped; an accepted label is recorded
                            // in both the shared and the curve's own list.
                            if (OfmLineSeries.LabelRects.Any(r => r.IntersectsWith(labelRect)))
                            {
                                continue;
                            }

                            OfmLineSeries.LabelRects.Add(labelRect);
                            series.LocalLabelRects.Add(labelRect);
                        }
                    }

                    if (series.YAxis.IsInverted)
                    {
                        //Value labels flipped so text is readable
                        var textTranslateTransform = new TranslateTransform(xPixelValue, yPixelValue);
                        var rotateTransform = new RotateTransform(180);
                        var horizontalFlipTransform = new ScaleTransform(-1, 1);
                        // A 180 degree rotation followed by a horizontal mirror gives a vertical
                        // flip about the label origin, so the text reads upright on the inverted
                        // axis.
                        dc.PushTransform(textTranslateTransform);
                        dc.PushTransform(rotateTransform);
                        dc.PushTransform(horizontalFlipTransform);

                        dc.DrawText(formattedText, new Point(0, 0));
                        // One pop is needed for each of the three pushed transforms, or later
                        // drawing would stay transformed.
                        dc.Pop();
                        dc.Pop();
                        dc.Pop();
                    }
                    else
                    {
                        dc.DrawText(formattedText, new Point(xPixelValue, yPixelValue));
                    }
                }
            }
        }
    }
}
