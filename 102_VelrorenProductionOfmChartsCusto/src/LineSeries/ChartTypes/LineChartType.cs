/*
 * Draws line and step-line curves for a group of chart series onto WPF drawing visuals, and
 * answers mouse queries against what was drawn. Initialize must run first: it records each visible
 * curve's points by series Id, copies every Y value into StartValue and EndValue, and sets the Y
 * axis default scale from the data range. Render then turns each curve's points into pixel
 * polylines and marker bubbles through GetPixelData and draws them in RenderRootCanvas. It caches
 * the resulting visuals by series Id, so the two-argument Render can redraw one curve and reuse
 * the rest. GetItemFromPoint, GetValueUnderMouse and GetMinDistanceFromMouse read the bubbles and
 * midpoints that the last render left on each series.
 */
namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    using Velroren.Production.Ofm.Charts.Common.Helpers;
    using Velroren.Production.Ofm.Charts.Common.Interfaces;
    using Velroren.Production.Ofm.Charts.Common.Series;
    using Velroren.Production.Ofm.Charts.Common.ViewModels;
    using Infragistics.Controls.Charts;
    using Velroren.Production.Ofm.Api;
    using Velroren.Production.Ofm.Common;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Series;
    using Velroren.Production.Ofm.Common.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;

    /// <summary>
    /// The line chart type
    /// Render familiar as XamDataChart does.
    /// </summary>
    /// <seealso cref="Velroren.Production.Ofm.Charts.CustomSeries.ChartTypeFmwk.ChartType" />
    /// <seealso cref="Velroren.Production.Ofm.Charts.CustomSeries.ChartTypeFmwk.IChartType" />
    public class LineChartType : ChartType, IChartType
    {
        /// <summary>The data last calculated for rendering.</summary>
        internal SeriesCollection renderData;

        /// <summary>The padding between the top and bottom of a label and its border.</summary>
        private const int labelVerticalPadding = 3;

        /// <summary>The padding between the left and right edges of a label and its border.</summary>
        private const int labelHorizontalPadding = 5;

        /// <summary>Gets a value indicating whether is stacked series.</summary>
        /// <value>True if the is stacked series, false if not.</value>
        public bool IsStackedSeries
        {
            get { return false; }
        }

        /// <summary>Get title of series.</summary>
        /// <value>Title of series.</value>
        public string Title
        {
            get { return "Line"; }
        }

        /// <summary>Gets a value indicating whether to support full opacity.</summary>
        /// <value>True if to support full opacity, false if not.</value>
        public bool IsFullOpacity
        {
            get { return false; }
        }

        /// <summary>Gets a value indicating whether this instance is aggregate series.</summary>
        /// <value>True if this instance is aggregate series, false if not.</value>
        public bool IsAggregateSeries
        {
            get { return false; }
        }

        /// <summary>Gets a value indicating whether this instance has data.</summary>
        /// <value>True if this instance has data, false if not.</value>
        public bool HasData
        {
            // True only after Initialize has run against a Y axis that has a YAxisViewModel tag
            // and has added at least one visible curve; false before Initialize, or when every
            // curve was hidden.
            get { return seriesDataDictionary != null && seriesDataDictionary.Count > 0; }
        }

        /// <summary>
        /// Gets or sets the OFM line series.
        /// </summary>
        /// <value>
        /// The OFM line series.
        /// </value>
        private OfmLineSeries OfmLineSeries
        {
            get;
            set;
        }

        /// <summary>Initializes the data of the specified ofm line series.</summary>
        /// <param name="ofmLineSeries">The ofm line series.</param>
        public void Initialize(OfmLineSeries ofmLineSeries)
        {
            // Kept so AddMarkerLabels can reach the group-wide LabelRects list that all curves
            // share when labels are spaced apart.
            OfmLineSeries = ofmLineSeries;
            // Seeded with the opposite extremes so the first plotted Y value replaces both; if no
            // point is seen, the sentinels survive and are swapped for defaults below.
            double minYValue = double.MaxValue;
            double maxYValue = double.MinValue;

            // Without a YAxisViewModel tag, nothing is rebuilt: the dictionaries keep whatever an
            // earlier call left, and no scale is set.
            YAxisViewModel axisViewModel = ofmLineSeries?.YAxis?.Tag as YAxisViewModel;
            if (axisViewModel != null)
            {
                // Both caches are replaced, not cleared, so data and visuals from an earlier
                // Initialize are dropped. Keys are series Ids, and Dictionary.Add below throws if
                // two visible curves share an Id.
                seriesDataDictionary = new Dictionary<string, List<ChartPointList>>();
                visualDictionary = new Dictionary<string, List<VisualHost>>();
                foreach (var curveSeries in ofmLineSeries.CurveSeries)
                {
                    var curveViewModel = curveSeries.GetViewModel();

                    // Hidden curves get no entry, so RenderOfmSeries later finds nothing for them
                    // and draws nothing.
                    if (curveViewModel != null && curveViewModel.IsVisible)
                    {

                        List<ChartPointList> allSeriesChartPointLists = new List<ChartPointList>();

                        // Links the point list back to its curve; GetPixelData later reads the
                        // curve through chartPointList.Series, and MidPoints are stored on it.
                        curveSeries.ChartValues.Series = curveSeries;
                        foreach (ICurveSeriesItem chartPoint in curveSeries.ChartValues)
                        {
                            if (chartPoint != null)
                            {
                                // For a plain line, the start and end of each point are the same
                                // Y, and GetPixelData plots EndValue, so this copy decides where
                                // the point appears.
                                chartPoint.StartValue = chartPoint.YValue;
                                chartPoint.EndValue = chartPoint.YValue;

                                if (chartPoint.YValue > maxYValue)
                                {
                                    maxYValue = chartPoint.YValue;
                                }

                                if (chartPoint.YValue < minYValue)
                                {
                                    minYValue = chartPoint.YValue;
                                }
                            }
                        }

                        // Each curve gets a list holding exactly one point list; RenderOfmSeries
                        // loops over it and makes one visual per non-empty list.
                        allSeriesChartPointLists.Add(curveSeries.ChartValues);

                        seriesDataDictionary.Add(curveSeries.Id, allSeriesChartPointLists);
                    }
                }

                // No point was seen on any visible curve, so the minimum falls back to 0 and the
                // maximum below to 100, giving a 0–100 default scale.
                if (MathUtility.IsEqual(minYValue, double.MaxValue))
                {
                    minYValue = 0.0;
                }

                if (MathUtility.IsEqual(maxYValue, double.MinValue))
                {
                    maxYValue = 100.0;
                }

                // Applies the data range as the axis default, then recomputes gridlines for this
                // single axis.
                SetDefaultYAxisScale(new RangeDouble(minYValue, maxYValue), axisViewModel);
                YAxisViewModel.FindCommonScaleGridlines(new List<YAxisViewModel>() { axisViewModel }, false);
            }
        }

        /// <summary>Renders the canvas.</summary>
        /// <param name="series">The series.</param>
        /// <param name="chartType">The chart type.</param>
        /// <param name="IsOneSeries">Whether only one series is rendered.</param>
        /// <returns>Render controllers.</returns>
        public VisualHost RenderRootCanvas(OfmSeries series, IChartType chartType, bool IsOneSeries)
        {
            VisualHost visualHost = new VisualHost();
            // The context is closed when the using block ends, including on the early return, and
            // that is when the drawing is committed to the visual.
            using (DrawingContext dc = visualHost.Visual.RenderOpen())
            {
                // Clears the shared field. The collection just computed stays reachable through
                // series.SeriesCollection, but a later GetPixelData call with no viewer now
                // returns null instead of this data.
                renderData = null;
                CurveViewModel curveViewModel = series.GetViewModel();
                if (curveViewModel == null || !curveViewModel.IsVisible)
                {
                    return null;
                }

                // Incremented only for visible series, because the invisible case has already
                // returned.
                series.RenderSeriesCount++;

                SeriesCollection seriesCollection = series.SeriesCollection;

                //// Create a line style.
                double lineThickness = series.IsSelected && series.IsInteractionActivated ? series.LineThickness + 1 : series.LineThickness;
                LineStyle lineStyle = new LineStyle()
                {
                    LineColor = series.Brush as SolidColorBrush,
                    LineWidth = lineThickness
                };

                // With no line type on the series, the LineStyle keeps its own default.
                if (series.LineType != null)
                {
                    lineStyle.LineType = series.LineType;
                }

                // The cast above yields null for any brush that is not a SolidColorBrush, so
                // gradients and similar brushes fall back to solid red.
                if (lineStyle.LineColor == null)
                {
                    lineStyle.LineColor = new SolidColorBrush(Colors.Red);
                }

                if (seriesCollection != null)
                {
                    // A curve with only bubbles, for example one whose pieces were all too short
                    // for a polyline, still gets its markers or points drawn.
                    if (seriesCollection.PointCollections.Count > 0 ||
                        seriesCollection.BubbleCollection.Count > 0)
                    {
                        this.AddLineVisuals(series, seriesCollection.PointCollections, lineStyle, dc);

                        // Markers need both the flag and a real marker type; otherwise AddPoints
                        // draws plain points at the same bubble positions.
                        if (series.ShowMarker && series.MarkerType != MarkerType.None)
                        {
                            this.AddMarkerVisuals(series, seriesCollection.BubbleCollection, seriesCollection.PointCollections, dc);
                        }
                        else
                        {
                            this.AddPoints(series, seriesCollection.BubbleCollection, seriesCollection.PointCollections, dc);
                        }

                        if (series.ShowLabel)
                        {
                            this.AddMarkerLabels(series, seriesCollection.BubbleCollection, dc, IsOneSeries);
                        }
                    }
                }
            }
           

            // Opacity is set on the whole host, so lines, markers and labels fade together.
            visualHost.Opacity = series.Opacity;

            return visualHost;
        }

        /// <summary>Called to Render visuals to be added to a Map Group.</summary>
        /// <param name="ofmLineSeries">The ofm line series.</param>
        /// <returns>Render controllers.</returns>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries)
        {
            // A full render always starts a new cache, so visuals from earlier renders are
            // discarded, not accumulated.
            visualDictionary = new Dictionary<string, List<VisualHost>>();
            var visuals = new List<VisualHost>();
            // The scaler is built with inversion off, so all pixel data lives in non-inverted
            // space; the mouse methods mirror the cursor into that space when an axis is inverted.
            ScalerParams scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.GetViewport(), false);
            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {                
                List<VisualHost> seriesVisuals;
                if (!visualDictionary.TryGetValue(series.Id, out seriesVisuals))
                {
                    seriesVisuals = new List<VisualHost>();
                    visualDictionary.Add(series.Id, seriesVisuals);
                }

                // Copying the render chart type of the chart to the current series.
                series.RenderChartType = ofmLineSeries.RenderChartType;
                // False marks a full pass: AddMarkerLabels resets each curve's LocalLabelRects and
                // tests every label against the shared LabelRects.
                RenderOfmSeries(ofmLineSeries, series, seriesVisuals, scalerParams, false);

                visuals.AddRange(seriesVisuals);
            }

            return visuals;
        }

        /// <summary>
        /// Render only the selected line. Thus need only ofmSeries
        /// </summary>
        /// <param name="ofmLineSeries">The series for the chart.</param>
        /// <param name="ofmSeries">The ofmSeries</param>
        /// <returns>controller.</returns>
        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries, OfmSeries ofmSeries)
        {
            var visuals = new List<VisualHost>();
            // Returns nothing if neither Initialize nor the full Render has created the cache yet.
            if(visualDictionary == null)
            {
                return visuals;
            }

            ScalerParams scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.GetViewport(), false);
            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                series.RenderChartType = ofmLineSeries.RenderChartType;

                List<VisualHost> seriesVisuals = null;
                // Only the curve with the matching Id is redrawn; its cached visuals are cleared
                // first so the new ones replace them rather than pile up.
                if (series.Id == ofmSeries.Id)
                {
                    if (!visualDictionary.TryGetValue(series.Id, out seriesVisuals))
                    {
                        seriesVisuals = new List<VisualHost>();
                        visualDictionary.Add(series.Id, seriesVisuals);
                    }
                    else
                    {
                        seriesVisuals.Clear();
                    }

                    // True puts AddMarkerLabels in single-series mode, so only labels recorded by
                    // the last full pass are redrawn.
                    RenderOfmSeries(ofmLineSeries, series, seriesVisuals, scalerParams, true);
                }

                // Every other curve reuses what the cache holds; curves never cached are skipped.
                if(seriesVisuals == null)
                {
                    if (!visualDictionary.TryGetValue(series.Id, out seriesVisuals))
                    {
                        continue;
                    }
                }

                visuals.AddRange(seriesVisuals);
            }

            return visuals;
        }

        private void RenderOfmSeries(OfmLineSeries ofmLineSeries, OfmSeries series, List<VisualHost> seriesVisuals, ScalerParams scalerParams, bool IsOneSeries)
        {
            // Nothing was initialized, or the curve was hidden at Initialize time, so there is no
            // data to draw.
            if (seriesDataDictionary == null)
            {
                return;
            }

            List<Charts.Common.Series.ChartPointList> chartPointLists;
            seriesDataDictionary.TryGetValue(series.Id, out chartPointLists);
            if (chartPointLists == null)
            {
                return;
            }

            if (chartPointLists.Count == 0)
            {
                return;
            }

            foreach (ChartPointList chartPointList in chartPointLists)
            {
                if (chartPointList.Count == 0)
                {
                    continue;
                }
                // The curve borrows the group's viewer, canvas, viewport and axes before scaling;
                // the mouse methods read these same fields later.
                series.SeriesViewer = ofmLineSeries.SeriesViewer;
                series.ParentCanvas = ofmLineSeries.RootCanvas;
                series.ParentViewport = ofmLineSeries.GetViewport();
                series.XAxis = ofmLineSeries.XAxis;
                series.YAxis = ofmLineSeries.YAxis;

                // The result is stored on the curve, where RenderRootCanvas and the mouse lookups
                // read it.
                series.SeriesCollection = GetPixelData((OfmSeries)chartPointList.Series, ofmLineSeries.XAxis, ofmLineSeries.YAxis, scalerParams);
                var visual = RenderRootCanvas(series, this, IsOneSeries);
                if (visual != null)
                {
                    seriesVisuals.Add(visual);
                }
            }
        }

        /// <summary>Gets the pixel data.</summary>
        /// <param name="series">The series.</param>
        /// <param name="xAxis">The x axis.</param>
        /// <param name="yAxis">The y axis.</param>
        /// <param name="scalerParams">The scaler parameters.</param>
        /// <returns>Series collection.</returns>
        private SeriesCollection GetPixelData(OfmSeries series, NumericXAxis xAxis, NumericYAxis yAxis, ScalerParams scalerParams)
        {
            // If Series View is null, cannot do any calculation
            if (series.SeriesViewer == null)
            {
                // Without a viewer, pixels can't be computed, so the last computed collection is
                // returned unchanged; after RenderRootCanvas has cleared the field, this is null.
                return renderData;
            }

            renderData = new SeriesCollection();
            // With a logarithmic scale, non-positive values can't be plotted; these flags tell
            // IsPlottableValue which rule to apply on each axis.
            bool logColumnValuesAsPlottable = xAxis.ScaleMode == NumericScaleMode.Logarithmic;
            bool logRowValuesAsPlottable = yAxis.ScaleMode == NumericScaleMode.Logarithmic;

            // Points are gathered into one polyline until an unplottable value breaks it; each
            // break stores the current piece and starts a new one, so gaps show as gaps.
            var polyLinePoints = new PointCollection();
            foreach (ICurveSeriesItem item in series.ChartValues)
            {
                if (!OfmLineTypeExtensions.IsPlottableValue(item.XValue, logColumnValuesAsPlottable))
                {
                    // An unplottable X drops the point entirely: it gets no bubble, so markers,
                    // labels and mouse lookups skip it.
                    polyLinePoints = this.SavePointCollectionAndCreateNewPointCollection(polyLinePoints, renderData);
                    continue;
                }

                double xPixelValue = xAxis.GetScaledValue(item.XValue, scalerParams);

                // Add point at start of vertical lines
                if (OfmLineTypeExtensions.IsPlottableValue(item.EndValue, logRowValuesAsPlottable))
                {
                    double yStartPixelValue = series.YAxis.GetScaledValue(item.EndValue, scalerParams);
                    renderData.BubbleCollection.Add(new BubblePoint(xPixelValue, yStartPixelValue, item.RadiusValue, item.YBubbleFill, item.XValue, item.YValue, item.Entity, item.PointBrush, item.PointShape, item.IsSelected));
                }

                // An unplottable Y still gets a bubble with a NaN pixel Y, so the bubble list
                // stays aligned with the X positions; the mouse methods skip such entries by their
                // NaN YValue.
                if (!OfmLineTypeExtensions.IsPlottableValue(item.EndValue, logRowValuesAsPlottable))
                {
                    polyLinePoints = this.SavePointCollectionAndCreateNewPointCollection(polyLinePoints, renderData);
                    renderData.BubbleCollection.Add(new BubblePoint(xPixelValue, double.NaN, item.RadiusValue, item.YBubbleFill, item.XValue, item.YValue, item.Entity, item.PointBrush, item.PointShape, item.IsSelected));
                }
                else
                {
                    double yPixelValue = yAxis.GetScaledValue(item.EndValue, scalerParams);
                    // A step line first runs flat at the previous height, then rises or falls
                    // straight at the new X. For example, (10,50) then (20,30) gives (10,50),
                    // (20,50), (20,30).
                    if (series.SeriesType == OfmSeriesType.StepLine)
                    {
                        // The first point of each piece has no previous height, so it is added
                        // alone.
                        if (polyLinePoints.Count == 0)
                        {
                            polyLinePoints.Add(new Point(xPixelValue, yPixelValue));
                            continue;
                        }

                        double lastPoint = polyLinePoints[polyLinePoints.Count - 1].Y;
                        polyLinePoints.Add(new Point(xPixelValue, lastPoint));
                        polyLinePoints.Add(new Point(xPixelValue, yPixelValue));
                    }
                    else
                    {
                        polyLinePoints.Add(new Point(xPixelValue, yPixelValue));
                    }
                }
            }

            // The last piece is only saved here, because no break follows it; a piece too short
            // for a polyline is dropped, though its bubbles remain.
            if (OfmLineTypeExtensions.HasEnoughPointsToDrawAPolyline(polyLinePoints))
            {
                renderData.PointCollections.Add(polyLinePoints);
            }

            // Runs over every saved piece after all of them are collected.
            renderData.PointCollections = this.CondenseHorizontalPoints(renderData.PointCollections);

            // Midpoints are taken from the bubbles, including NaN-Y ones; GetValueUnderMouse and
            // GetMinDistanceFromMouse use them as X bands, one band per bubble.
            series.MidPoints = this.GetMidPointValues(series.UniformRadiusSize, renderData.BubbleCollection).ToArray();

            return renderData;
        }

        /// <summary>Adds legend badge.</summary>
        /// <param name="ofmLineSeries">The ofm line series.</param>
        public void AddLegendBadge(OfmLineSeries ofmLineSeries)
        {
            // The group itself gets no badge; each curve adds its own below, and its name is
            // switched on so it shows in the legend.
            ofmLineSeries.LegendItemBadgeTemplate = null;
            if (ofmLineSeries.CurveSeries == null)
            {
                return;
            }

            foreach (OfmSeries series in ofmLineSeries.CurveSeries)
            {
                var curveViewModel = series.GetViewModel();
                if (curveViewModel != null)
                {
                    curveViewModel.ShowCurveName = true;
                }

                series.AddLegendBadge();
            }
        }

        /// <summary>The get item from point.</summary>
        /// <param name="series">The series object.</param>
        /// <param name="cursorPoint">The point used to look up a bubble.</param>
        /// <returns>An object that contains the bubble item.</returns>
        public object GetItemFromPoint(Series series, Point cursorPoint)
        {
            OfmSeries ofmSeries = series as OfmSeries;

            if (ofmSeries == null)
            {
                return null;
            }

            // Bubbles were computed in non-inverted pixel space, so the cursor is mirrored into
            // that space first. For an inverted Y axis whose maximum scales to 400, a cursor Y of
            // 100 becomes 300.
            if (ofmSeries.YAxis.IsInverted || ofmSeries.XAxis.IsInverted)
            {
                ScalerParams scalerParamsY = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.YAxis.IsInverted);
                ScalerParams scalerParamsX = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.XAxis.IsInverted);
                double max = ofmSeries.YAxis.GetScaledValue(ofmSeries.YAxis.MaximumValue, scalerParamsY);
                double min = ofmSeries.XAxis.GetScaledValue(ofmSeries.XAxis.MinimumValue, scalerParamsX);

                if (ofmSeries.YAxis.IsInverted && ofmSeries.XAxis.IsInverted)
                {
                    cursorPoint = new Point(min - cursorPoint.X, max - cursorPoint.Y);
                }
                else if (ofmSeries.YAxis.IsInverted)
                {
                    cursorPoint = new Point(cursorPoint.X, max - cursorPoint.Y);
                }
                else
                {
                    cursorPoint = new Point(min - cursorPoint.X, cursorPoint.Y);
                }
            }

            // Returns the first bubble whose rectangle holds the cursor, so where bubbles overlap,
            // the earlier point wins.
            foreach (var bubble in ofmSeries.SeriesCollection.BubbleCollection)
            {
                if (bubble.Rect.Contains(cursorPoint))
                {
                    return bubble;
                }
            }                           

            return null;
        }

        /// <summary>The get value under mouse, defined in units of the associated axes.</summary>
        /// <param name="series">The series object.</param>
        /// <param name="position">The position used to determine an x-axis and y-axis value.</param>
        /// <returns>The axis values in a Point.</returns>
        public Point GetValueUnderMouse(Series series, Point position)
        {
            OfmSeries ofmSeries = series as OfmSeries;

            if (ofmSeries == null)
            {
                return default(Point);
            }

            List<ICurveSeriesItem> bubbleList = new List<ICurveSeriesItem>();

            if (series.SeriesViewer == null)
            {
                return default(Point);
            }

            ScalerParams scalerParamsX = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.XAxis.IsInverted);
            ScalerParams scalerParamsY = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.YAxis.IsInverted);

            ICurveSeriesItem chosenPoint;
            // Only Y inversion is undone here; unlike GetItemFromPoint, an inverted X axis leaves
            // the cursor X as given.
            if (ofmSeries.YAxis.IsInverted)
            {
                double scaledMax = ofmSeries.YAxis.GetScaledValue(ofmSeries.YAxis.MaximumValue, scalerParamsY);
                position = new Point(position.X, scaledMax - position.Y);
            }

            if (ofmSeries.SeriesCollection == null)
            {
                return default(Point);
            }

            // A single bubble is always a candidate, whatever the cursor X.
            if (ofmSeries.SeriesCollection.BubbleCollection.Count == 1)
            {
                bubbleList.Add(ofmSeries.SeriesCollection.BubbleCollection[0]);
            }
            else if (ofmSeries.SeriesCollection.BubbleCollection.Count > 1 && ofmSeries.MidPoints.Length > 0)
            {
                // Bubble i is a candidate when the cursor X lies between MidPoints[i] and
                // MidPoints[i + 1] in either order. The loop reads MidPoints[i + 1] for every
                // bubble, so MidPoints must hold one more entry than the bubble list.
                int pointsCount = ofmSeries.SeriesCollection.BubbleCollection.Count;
                for (int i = 0; i < pointsCount; i++)
                {
                    double currentMidPointValue = ofmSeries.MidPoints[i];
                    double nextMidPointValue = ofmSeries.MidPoints[i + 1];

                    if (position.X >= currentMidPointValue && position.X <= nextMidPointValue ||
                        position.X >= nextMidPointValue && position.X <= currentMidPointValue)
                    {
                        if (!double.IsNaN(ofmSeries.SeriesCollection.BubbleCollection[i].YValue))
                        {
                            bubbleList.Add(ofmSeries.SeriesCollection.BubbleCollection[i]);
                        }
                    }
                }
            }

            // No bubble near the cursor X, so the cursor itself is converted back to axis units
            // instead of snapping to a point.
            if (bubbleList.Count == 0)
            {
                double xUnscaledValue = ofmSeries.XAxis.GetUnscaledValue(position.X, scalerParamsX);
                double yUnscaledValue = ofmSeries.YAxis.GetUnscaledValue(position.Y, scalerParamsY);

                return new Point(xUnscaledValue, yUnscaledValue);
            }

            // Placeholder that any candidate with a closer Y replaces; among candidates in the
            // same band, the one nearest the cursor in pixel Y wins, and its data X and Y are
            // returned.
            chosenPoint = new BubblePoint(0, 0, double.NaN, double.NaN, double.NaN, double.NaN, null, null, MarkerType.Unset, false);
            double minDistance = double.MaxValue;
            // This is a pixel value, in the same space as YPixel below.
            double scaledYValue = position.Y;

            foreach (ICurveSeriesItem point in bubbleList)
            {
                double distance = Math.Abs(point.YPixel - scaledYValue);

                if (distance < minDistance)
                {
                    chosenPoint = point;
                    minDistance = distance;
                }
            }

            return new Point(chosenPoint.XValue, chosenPoint.YValue);
        }

        /// <summary>The get minimum distance to the mouse position.</summary>
        /// <param name="series">The series object.</param>
        /// <param name="position">The position used to determine the minimum distance to a bubble.</param>
        /// <returns>The min distance to the bubble from the current mouse position.</returns>
        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            // Large sentinel returned whenever no point can be measured; callers can treat any
            // value this large as "nothing near".
            double minDistance = 9.999999999e+09;
            OfmSeries ofmSeries = series as OfmSeries;

            if (ofmSeries == null)
            {
                return minDistance;
            }

            if (ofmSeries.SeriesViewer == null || ofmSeries.YAxis == null)
            {
                return minDistance;
            }
            
            // Same cursor mirroring as GetItemFromPoint, undoing inversion on both axes so the
            // cursor matches the non-inverted bubble pixels.
            if(ofmSeries.YAxis.IsInverted || ofmSeries.XAxis.IsInverted)
            {
                ScalerParams scalerParamsY = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.YAxis.IsInverted);
                ScalerParams scalerParamsX = new ScalerParams(ofmSeries.SeriesViewer.WindowRect, ofmSeries.ParentViewport, ofmSeries.XAxis.IsInverted);
                double max = ofmSeries.YAxis.GetScaledValue(ofmSeries.YAxis.MaximumValue, scalerParamsY);
                double min = ofmSeries.XAxis.GetScaledValue(ofmSeries.XAxis.MinimumValue, scalerParamsX);

                if (ofmSeries.YAxis.IsInverted && ofmSeries.XAxis.IsInverted)
                {
                    position = new Point(min - position.X, max - position.Y);
                }
                else if (ofmSeries.YAxis.IsInverted)
                {
                    position = new Point(position.X, max - position.Y);
                }
                else
                {
                    position = new Point(min - position.X, position.Y);
                }
            }

            List<ICurveSeriesItem> bubbleList = new List<ICurveSeriesItem>();

            if (ofmSeries.SeriesCollection == null)
            {
                return minDistance;
            }

            // Candidates are picked exactly as in GetValueUnderMouse: a lone bubble, or each
            // non-NaN bubble whose midpoint band holds the cursor X.
            if (ofmSeries.SeriesCollection.BubbleCollection.Count == 1)
            {
                bubbleList.Add(ofmSeries.SeriesCollection.BubbleCollection[0]);
            }
            else if (ofmSeries.SeriesCollection.BubbleCollection.Count > 1 && ofmSeries.MidPoints.Length > 0)
            {
                int pointsCount = ofmSeries.SeriesCollection.BubbleCollection.Count;
                for (int i = 0; i < pointsCount; i++)
                {
                    double currentMidPointValue = ofmSeries.MidPoints[i];
                    double nextMidPointValue = ofmSeries.MidPoints[i + 1];

                    if (position.X >= currentMidPointValue && position.X <= nextMidPointValue ||
                        position.X >= nextMidPointValue && position.X <= currentMidPointValue)
                    {
                        if (!double.IsNaN(ofmSeries.SeriesCollection.BubbleCollection[i].YValue))
                        {
                            bubbleList.Add(ofmSeries.SeriesCollection.BubbleCollection[i]);
                        }
                    }
                }
            }

            if (bubbleList.Count == 0)
            {
                return minDistance;
            }

            foreach (ICurveSeriesItem point in bubbleList)
            {
                // For an area chart, a point whose pixel Y is greater than the cursor's is
                // skipped, so only points at or above the cursor in pixel terms count.
                if (ofmSeries.IsAreaChart && position.Y < point.YPixel)
                {
                    continue;
                }

                // Only the vertical pixel gap is measured; the X band already restricted the
                // candidates.
                double distance = Math.Abs(point.YPixel - position.Y);

                if (distance < minDistance)
                {
                    minDistance = distance;
                }
            }

            return minDistance;
        }

        /// <summary>Adds the marker labels, sometimes called point labels, to the canvas.</summary>
        /// <param name="series">The series object.</param>
        /// <param name="bubbleList">The list of bubbles.</param>
        /// <param name="dc">The drawing context.</param>
        /// <param name="IsOneSeries">Whether only one series is rendered.</param>
        protected void AddMarkerLabels(OfmSeries series, List<ICurveSeriesItem> bubbleList, DrawingContext dc, bool IsOneSeries)
        {
            // These flags decide how far above each point its label sits: the marker radius is
            // added to the label's vertical offset.
            bool hasMemberPath = !string.IsNullOrEmpty(series.RadiusMemberPath);
            bool hasFillMemberPath = !string.IsNullOrEmpty(series.FillMemberPath) && series.FillScale != null && series.FillScale.Steps > 0;
            bool hasYMemberPath = !string.IsNullOrEmpty(series.YMemberPath);
            bool hasUniformRadius = !double.IsNaN(series.UniformRadiusSize);

            //reinitialize the local label rects
            if (!IsOneSeries)
            {
                // A full pass starts each curve's own label list afresh; a single-series pass
                // keeps it so the labels kept last time can be matched.
                series.LocalLabelRects = new List<Rect>();
            }

            if (hasYMemberPath)
            {
                // With a radius member path, RadiusValue is read as a percentage of the radius
                // scale. For a scale of 5 to 25 and a value of 50: 50 × 20 / 100 + 5 = 15.
                double valueIncrement = 1;

                if (hasMemberPath)
                {
                    valueIncrement = series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue;
                }

                // Caches the first non-zero width seen for each text length, so labels with the
                // same number of characters get the same horizontal start offset.
                var stringLengths = new Dictionary<int, double>();
                foreach (ICurveSeriesItem item in bubbleList)
                {
                    double radiusSize = defaultRadius;
                    if (hasMemberPath)
                    {
                        radiusSize = item.RadiusValue * valueIncrement / 100.0 + series.RadiusScale.MinimumValue;
                    }

                    // A uniform radius overrides the per-point size; with a fill scale, it is
                    // never smaller than defaultRadius.
                    if (hasUniformRadius)
                    {
                        radiusSize = hasFillMemberPath ? Math.Max(defaultRadius, series.UniformRadiusSize) : series.UniformRadiusSize;
                    }

                    Typeface typeface = new Typeface(
                        new FontFamily("Segoe UI"),
                        FontStyles.Normal,
                        FontWeights.Normal,
                        FontStretches.Normal);

                    string labelText;
                    // The format gives up to three decimals with trailing zeros dropped, such as
                    // 12.34567 becoming "12.346" and 2.5 staying "2.5". No culture is passed, so
                    // the current culture sets the decimal separator.
                    switch (series.LabelType)
                    {
                        case OfmLabelType.Y:
                            labelText = item.YValue.ToString("0.###");
                            break;

                        case OfmLabelType.XY:
                            labelText = item.XValue.ToString("0.###") + ", " + item.YValue.ToString("0.###");
                            break;

                        case OfmLabelType.XYEntity:
                            // Falls back to the plain XY text when the point has no entity.
                            labelText = item.Entity != null ? item.XValue.ToString("0.###") + ", " + item.YValue.ToString("0.###") + "[" + item.Entity.Name + "]" : item.XValue.ToString("0.###") + ", " + item.YValue.ToString("0.###");
                            break;

                        default:
                            labelText = item.YValue.ToString("0.###");
                            break;
                    }

                    FormattedText formattedText = new FormattedText(
                        labelText,
                        CultureInfo.CurrentUICulture,
                        FlowDirection.LeftToRight,
                        typeface,
                        12.0,
                        Brushes.Black);

                    // Only horizontal padding is added to the width; the vertical padding goes
                    // into the offset above the point instead.
                    double labelWidth = formattedText.Width + labelHorizontalPadding;
                    double labelHeight = formattedText.Height;
                    if (!stringLengths.ContainsKey(labelText.Length) || MathUtility.IsEqual(stringLengths[labelText.Length], 0))
                    {
                        stringLengths[labelText.Length] = labelWidth;
                    }

                    double xTextStart;
                    double labelHorizontalOffset;

                    // No text alignment setting, so we only need to worry about the location.
                    switch (series.LabelLocation)
                    {
                        case OfmLabelLocation.Center:
                            xTextStart = item.XPixel - stringLengths[labelText.Length] / 2.0;
                            labelHorizontalOffset = labelWidth / 2.0;
                            break;

                        case OfmLabelLocation.Left:
                            xTextStart = item.XPixel - stringLengths[labelText.Length];
                            labelHorizontalOffset = labelWidth;
                            break;

                        case OfmLabelLocation.Right:
                            xTextStart = item.XPixel;
                            labelHorizontalOffset = 0;
                            break;

                        default:
                            xTextStart = item.XPixel - stringLengths[labelText.Length] / 2.0;
                            labelHorizontalOffset = labelWidth / 2.0;
                            break;
                    }

                    // The label's bottom sits above the point by the padding plus the marker
                    // radius. For YPixel 200, height 16 and radius 5, yTextStart is 200 − (16 + 3
                    // + 5) = 176.
                    double labelVerticalOffset = labelHeight + labelVerticalPadding + radiusSize;
                    double yTextStart = item.YPixel - labelVerticalOffset;

                    var labelRect = new Rect(xTextStart, yTextStart, labelWidth, labelHeight);

                    if (IsOneSeries)
                    {
                        // Rect equality is exact, so in a single-series pass a label is drawn only
                        // if its rectangle matches one kept in the last full pass; others are
                        // skipped.
                        if (series.SpaceLabels && !series.LocalLabelRects.Contains(labelRect))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // Ensure that the labels do not intersect.
                        if (series.SpaceLabels)
                        {
                            // Tested against labels of every curve in the group, so a later
                            // curve's label yields to an earlier one it would overlap.
                            if (OfmLineSeries.LabelRects.Any(r => r.IntersectsWith(labelRect)))
                            {
                                continue;
                            }
                            else
                            {
                                OfmLineSeries.LabelRects.Add(labelRect);
                                series.LocalLabelRects.Add(labelRect);
                            }
                        }
                    }

                    TranslateTransform translateTransform = null;
                    RotateTransform rotateTransform = null;
                    ScaleTransform scaleTransform = null;

                    // Both axes inverted: translating by twice the offsets and turning 180°
                    // mirrors the label about the point. The text ends at YPixel + V, where V is
                    // the vertical offset, and for a Center label it spans the same X range as
                    // before.
                    if (series.YAxis.IsInverted && series.XAxis.IsInverted)
                    {
                        // Invert both Y and X
                        translateTransform = new TranslateTransform(xTextStart + 2.0 * labelHorizontalOffset, yTextStart + 2.0 * labelVerticalOffset);
                        rotateTransform = new RotateTransform(180);

                        // Transforms are pushed outermost first and each Pop removes the last one
                        // pushed, so the pushes and pops must stay matched.
                        dc.PushTransform(translateTransform);
                        dc.PushTransform(rotateTransform);
                        dc.DrawText(formattedText, new Point(0, 0));
                        dc.Pop();
                        dc.Pop();
                    }
                    else if (series.YAxis.IsInverted || series.XAxis.IsInverted)
                    {
                        // One of Y or X is inverted but no both.
                        if (series.YAxis.IsInverted)
                        {
                            // Invert Y: Translate, rotate then invert.
                            translateTransform = new TranslateTransform(xTextStart, yTextStart + 2.0 * labelVerticalOffset);
                            rotateTransform = new RotateTransform(180);
                            scaleTransform = new ScaleTransform(-1.0, 1.0);
                        }

                        // Here the net effect is (x, y) → (x, −y) → (−x, y), a horizontal mirror
                        // about XPixel. A Left label, which started at XPixel − width, now spans
                        // XPixel to XPixel + width.
                        if (series.XAxis.IsInverted)
                        {
                            // Invert X: Translate, rotate then invert
                            translateTransform = new TranslateTransform(xTextStart + 2.0 * labelHorizontalOffset, yTextStart);
                            rotateTransform = new RotateTransform(-180);
                            scaleTransform = new ScaleTransform(1.0, -1.0);
                        }

                        // Exactly one branch above ran, so all three transforms are set before
                        // they are pushed.
                        dc.PushTransform(translateTransform);
                        dc.PushTransform(rotateTransform);
                        dc.PushTransform(scaleTransform);
                        dc.DrawText(formattedText, new Point(0, 0));
                        dc.Pop();
                        dc.Pop();
                        dc.Pop();
                    }
                    else
                    {
                        // No Invert
                        dc.DrawText(formattedText, new Point(xTextStart, yTextStart));
                    }

                }
            }
        }
    }
}
