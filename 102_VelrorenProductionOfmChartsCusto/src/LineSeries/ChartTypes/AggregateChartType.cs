/*
 * Draws an aggregated line series into a single visual and answers mouse hit-testing against what
 * was drawn. Render gets render data from the base type and publishes it on the series as
 * SeriesCollection, MidPoints, ItemsSource and the view model's AggregateItems. It then calls
 * RenderRootCanvas, which draws lines and then either markers or plain points, plus optional
 * labels. The tooltip methods read the published SeriesCollection and MidPoints back from the
 * series, so they find items only after a render. HasData instead reads the field that
 * RenderRootCanvas stores.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Common.Series;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;


namespace Velroren.Production.Ofm.Charts.CustomSeries.LineSeries.ChartTypes
{
    public class AggregateChartType : ChartType
    {
        /// <summary>
        /// Holds the collection most recently passed to RenderRootCanvas, including null; HasData
        /// reads it.
        /// </summary>
        internal SeriesCollection seriesCollection;

        /// <summary>
        /// Pixel gap between the bottom of a value label and the top of its marker.
        /// </summary>
        private const int labelVerticalPadding = 3;
        /// <summary>
        /// Minimum pixel gap between the right edge of the last drawn label and the left edge of
        /// the next one.
        /// </summary>
        private const int labelHorizontalPadding = 5;

        #region IChartType Members

        public bool IsAggregateSeries { get { return true; } }

        public bool IsStackedSeries { get { return false; } }

        public IEnumerable<VisualHost> Render(OfmLineSeries ofmLineSeries)
        {
            // Each curve series takes the parent's render chart type before render data is
            // gathered.
            foreach (OfmSeries curveSeries in ofmLineSeries.CurveSeries)
            {
                curveSeries.RenderChartType = ofmLineSeries.RenderChartType;
            }

            List<VisualHost> renderedSoures = new List<VisualHost>();

            VisualHost visualHost = new VisualHost();

            using (DrawingContext renderDC = visualHost.Visual.RenderOpen())
            {
                SeriesCollection collection = GetRenderData(ofmLineSeries, ofmLineSeries.ChartValues);

                //keep latest SeriesCollection in IOfmLineSeries interface for access in ChartType render methods
                ofmLineSeries.SeriesCollection = collection;

                // MidPoints are computed from the bubbles and later bound the X ranges that the
                // tooltip methods search.
                ofmLineSeries.MidPoints = GetMidPointValues(ofmLineSeries.UniformRadiusSize, collection.BubbleCollection).ToArray();

                // Set ItemSource to mid points for Mouse over functionality to track location
                ofmLineSeries.ItemsSource = collection.BubbleCollection;

                RenderRootCanvas(ofmLineSeries, renderDC, collection);

                CurveViewModel viewModel = ofmLineSeries.Tag as CurveViewModel;
                if (viewModel != null)
                {
                    viewModel.AggregateItems = collection.BubbleCollection;
                }
            }

            // Opacity is applied to the whole host after the drawing context closes; the result
            // always holds exactly one host.
            visualHost.Opacity = ofmLineSeries.Opacity;
            renderedSoures.Add(visualHost);
            return renderedSoures;
        }

        #endregion

        #region Render Methods from OfmLineSeries

        internal void RenderRootCanvas(OfmLineSeries ofmLineSeries, DrawingContext dc, SeriesCollection collection)
        {
            seriesCollection = collection;

            // A selected series with interaction activated is drawn one pixel thicker, so a
            // thickness of 2 becomes 3.
            double lineThickness = ofmLineSeries.IsSelected && ofmLineSeries.IsInteractionActivated ? ofmLineSeries.LineThickness + 1 : ofmLineSeries.LineThickness;

            // A series brush that is not a solid color falls back to red, as in the other chart
            // types.
            LineStyle lineStyle = new LineStyle {
                                                    LineColor = ofmLineSeries.Brush as SolidColorBrush ?? new SolidColorBrush(Colors.Red),
                                                    LineWidth = lineThickness
                                                };

            if (ofmLineSeries.LineType != null)
            {
                lineStyle.LineType = ofmLineSeries.LineType;
            }

            // The field is assigned before this check, so a null collection also makes HasData
            // return false.
            if (seriesCollection == null) { return; }

            if (seriesCollection.PointCollections.Count > 0 || seriesCollection.BubbleCollection.Count > 0)
            {
                AddLineVisuals(ofmLineSeries, seriesCollection.PointCollections, lineStyle, dc);

                // Markers replace the plain points; when markers are off or the type is None,
                // AddPoints draws the data instead.
                if (ofmLineSeries.ShowMarker && ofmLineSeries.MarkerType != MarkerType.None)
                {
                    AddMarkerVisuals(ofmLineSeries, seriesCollection.BubbleCollection, seriesCollection.PointCollections, dc);
                }
                else
                {
                    AddPoints(ofmLineSeries, seriesCollection.BubbleCollection, seriesCollection.PointCollections, dc);
                }

                if (ofmLineSeries.ShowLabel)
                {
                    AddMarkerLabels(ofmLineSeries, seriesCollection.BubbleCollection, dc);
                }

            }
        }

        /// <summary>
        /// Each point collection is drawn as a separate run, and runs with fewer than two points
        /// draw nothing. For area charts the fill is drawn before the line, so the line is painted
        /// over the fill.
        /// </summary>
        private void AddLineVisuals(OfmLineSeries ofmLineSeries, List<PointCollection> pointCollections, LineStyle lineStyle, DrawingContext dc)
        {
            Pen pen = GetLinePen(ofmLineSeries, lineStyle);
            foreach (PointCollection points in pointCollections)
            {
                if (points.Count > 1)
                {
                    if (ofmLineSeries.IsAreaChart)
                    {
                        DrawChartFill(ofmLineSeries, dc, points, pen);
                    }

                    DrawChartLine(dc, points, pen);
                }
            }
        }

        /// <summary>
        /// With a Y member path, one marker is drawn per bubble whose pixel position is not NaN.
        /// Otherwise every raw point gets a marker of the default radius.
        /// </summary>
        protected void AddMarkerVisuals(OfmLineSeries series, List<ICurveSeriesItem> bubbleList, List<PointCollection> pointList, DrawingContext dc)
        {
            bool shouldScaleMarkerSize = !string.IsNullOrEmpty(series.RadiusMemberPath);
            bool shouldFillMarker = !string.IsNullOrEmpty(series.FillMemberPath) && series.FillScale != null && series.FillScale.Steps > 0;

            var hasYMemberPath = !string.IsNullOrEmpty(series.YMemberPath);

            SolidColorBrush fillBrush = series.MarkerBrush;
            bool hasUniformRadiusSize = !double.IsNaN(series.UniformRadiusSize);

            if (hasYMemberPath)
            {
                double factor = 1.0;
                if (shouldScaleMarkerSize)
                {
                    // The scale's span maps RadiusValue from 0–100 onto the range from the scale's
                    // minimum to its maximum.
                    factor = series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue;
                }

                foreach (var bubble in bubbleList)
                {
                    if (Double.IsNaN(bubble.XPixel) || Double.IsNaN(bubble.YPixel)) { continue; }

                    double r = defaultRadius;

                    if (shouldScaleMarkerSize)
                    {
                        // For example, with a scale minimum of 5, a maximum of 25 and a
                        // RadiusValue of 50, r = 50 * 20 / 100 + 5 = 15.
                        r = (bubble.RadiusValue * factor / 100) + series.RadiusScale.MinimumValue;
                    }
                    else if (hasUniformRadiusSize)
                    {
                        // A uniform radius applies only when no radius member path is set; filled
                        // markers are kept at least as large as the default radius.
                        r = shouldFillMarker
                                ? Math.Max(defaultRadius, series.UniformRadiusSize) 
                                : series.UniformRadiusSize;
                    }

                    if (shouldFillMarker)
                    {
                        fillBrush = series.FillScale.GetBrush(bubble.ColorByRangeValue);
                    }

                    // Each bubble gets its own border pen because the pen depends on that bubble's
                    // radius and fill.
                    Pen pen = GetMarkerBorderPen(series, fillBrush, r, true);
                    // A lone bubble with marker type None is drawn as a circle.
                    if (bubbleList.Count == 1 && series.MarkerType == MarkerType.None)
                    {
                        MarkerHelper.AddMarkerVisual(MarkerType.Circle, bubble.XPixel, bubble.YPixel, dc, pen, r, fillBrush);
                    }
                    else
                    {
                        MarkerHelper.AddMarkerVisual(series.MarkerType, bubble.XPixel, bubble.YPixel, dc, pen, r, fillBrush);
                    }
                }
            }
            else
            {
                // This branch uses one pen for all points, built from the series marker brush and
                // the default radius.
                Pen pen = GetMarkerBorderPen(series, series.MarkerBrush, defaultRadius, false);
                foreach (var points in pointList)
                {
                    foreach (Point point in points)
                    {
                        MarkerHelper.AddMarkerVisual(series.MarkerType, point.X, point.Y, dc, pen, defaultRadius, fillBrush);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each bubble's Y value centred above its marker. A label is skipped when it would
        /// start too close to the last label drawn.
        /// </summary>
        private void AddMarkerLabels(OfmLineSeries ofmLineSeries, List<ICurveSeriesItem> bubbleList, DrawingContext dc)
        {
            var hasRadiusMemberPath = !string.IsNullOrEmpty(ofmLineSeries.RadiusMemberPath);
            var hasUniformRadiusSize = !double.IsNaN(ofmLineSeries.UniformRadiusSize);

            double labelXCrowdingLimit = -1000;

            double factor = 1.0;
            if (hasRadiusMemberPath)
            {
                factor = ofmLineSeries.RadiusScale.MaximumValue - ofmLineSeries.RadiusScale.MinimumValue;
            }

            foreach (var bubble in bubbleList)
            {
                double radius = defaultRadius;
                if (hasRadiusMemberPath)
                {
                    radius = (bubble.RadiusValue * factor / 100) + ofmLineSeries.RadiusScale.MinimumValue;
                }

                // Unlike marker sizing, a uniform radius here overrides a radius scaled from the
                // member path.
                if (hasUniformRadiusSize)
                {
                    radius = ofmLineSeries.UniformRadiusSize;
                }

                Typeface typeFace = new Typeface(new FontFamily(), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
                // The value is written with up to three decimals, so 12.34567 reads "12.346" and
                // 4.5 reads "4.5".
                FormattedText text = new FormattedText(bubble.YValue.ToString("0.###"), System.Globalization.CultureInfo.CurrentUICulture, System.Windows.FlowDirection.LeftToRight, typeFace, 12, Brushes.Black);
                double x = bubble.XPixel - (text.Width / 2);
                double y = bubble.YPixel - text.Height - radius - labelVerticalPadding;

                // Example: a label drawn at x = 100 and 40 wide sets the limit to 140. A next
                // label at x = 144 is skipped because 144 is not above 145, while one at x = 146
                // is drawn. A skipped label leaves the limit unchanged.
                if (x > labelXCrowdingLimit + labelHorizontalPadding) // only draw if this label is not too close to the previous one
                {
                    labelXCrowdingLimit = x + text.Width;
                    dc.DrawText(text, new Point(x, y));
                }
            }
        }

        #endregion

        #region Tooltip support from OfmLineSeries

        /// <summary>
        /// True only when the collection from the last RenderRootCanvas call has points or bubbles.
        /// </summary>
        public bool HasData
        {
            get
            {
                if (seriesCollection == null) { return false; }
                return (seriesCollection.PointCollections.Count > 0 || seriesCollection.BubbleCollection.Count > 0);
            }
        }

        /// <summary>
        /// Returns data-space coordinates. These are the nearest candidate bubble's X and Y values,
        /// or the unscaled mouse position when no candidate exists.
        /// </summary>
        public Point GetValueUnderMouse(Series series, Point position)
        {
            OfmLineSeries of = series as OfmLineSeries;
            if (of == null) { return new Point(); }
            List<ICurveSeriesItem> items = new List<ICurveSeriesItem>();

            ScalerParams scaleX;
            ScalerParams scaleY;
            if (series.SeriesViewer == null) { return new Point(); }
            scaleX = new ScalerParams(of.SeriesViewer.WindowRect, of.GetViewport(), of.XAxis.IsInverted);
            scaleY = new ScalerParams(of.SeriesViewer.WindowRect, of.GetViewport(), of.YAxis.IsInverted);

            if (of.SeriesCollection == null) { return new Point(); }
            // A single bubble is always a candidate, whatever the mouse X and whether or not its Y
            // is NaN.
            if (of.SeriesCollection.BubbleCollection.Count == 1)
            {
                items.Add(of.SeriesCollection.BubbleCollection[0]);
            }

            if (of.SeriesCollection.BubbleCollection.Count > 1 && of.MidPoints.Length > 0)
            {
                double maxValue, minValue;
                int bubbleCount = of.SeriesCollection.BubbleCollection.Count;

                // With a large number of points, we can't check them all, only the ones within the 
                // left and right of the data point.
                for (int i = 0; i < bubbleCount; i++)
                {
                    minValue = of.MidPoints[i];
                    maxValue = of.MidPoints[i + 1];
                    // Both orderings are tested so the range matches whichever of the two
                    // midpoints is larger.
                    if ((position.X >= minValue && position.X <= maxValue) ||
                        (position.X >= maxValue && position.X <= minValue))
                    {
                        if (!double.IsNaN(of.SeriesCollection.BubbleCollection[i].YValue))
                        {
                            items.Add(of.SeriesCollection.BubbleCollection[i]);
                        }
                    }
                }
            }

            if (items.Count == 0)
            {
                // We didn't find anything within the bounds of the points scaled from the mouse, so we report
                // based off the inverse of the scale.

                var xValue = of.XAxis.GetUnscaledValue(position.X, scaleX);
                var yValue = of.YAxis.GetUnscaledValue(position.Y, scaleY);

                return new Point(xValue, yValue);
            }

            // If every candidate's YPixel is NaN, no comparison succeeds and this placeholder's
            // NaN values are returned.
            ICurveSeriesItem nearestItem = new BubblePoint(0, 0, Double.NaN, Double.NaN, double.NaN, double.NaN, null, null, MarkerType.Unset, false);
            double minDistance = Double.MaxValue;
            // This is in pixels, the same scale as item.YPixel below.
            double currentPosition = position.Y;
            foreach (ICurveSeriesItem item in items)
            {
                double distance = Math.Abs(item.YPixel - currentPosition);
                if (distance < minDistance)
                {
                    // This has the nearest y value, so this is the one we want
                    nearestItem = item;
                    minDistance = distance;
                }
            }

            return new Point(nearestItem.XValue, nearestItem.YValue);
        }

        public double GetMinDistanceFromMouse(Series series, Point position)
        {
            // This large value means "no nearby item" and is returned on every early exit.
            double d = 9999999999;
            OfmLineSeries of = series as OfmLineSeries;
            if (of == null) { return d; }
            if (of.SeriesViewer == null || of.YAxis == null) { return d; } // we aren't displayed in any chart and therefore not relevant for mousing over

            List<ICurveSeriesItem> items = new List<ICurveSeriesItem>();

            if (of.SeriesCollection == null) { return d; }

            if (of.SeriesCollection.BubbleCollection.Count == 1)
            {
                items.Add(of.SeriesCollection.BubbleCollection[0]);
            }

            if (of.SeriesCollection.BubbleCollection.Count > 1 && of.MidPoints.Length > 0)
            {
                double maxValue, minValue;
                int bubbleCount = of.SeriesCollection.BubbleCollection.Count;

                // With a large number of points, we can't check them all, only the ones within the 
                // left and right of the data point.
                for (int i = 0; i < bubbleCount; i++)
                {
                    minValue = of.MidPoints[i];
                    maxValue = of.MidPoints[i + 1];
                    if ((position.X >= minValue && position.X <= maxValue) ||
                        (position.X >= maxValue && position.X <= minValue))
                    {
                        if (!double.IsNaN(of.SeriesCollection.BubbleCollection[i].YValue))
                        {
                            items.Add(of.SeriesCollection.BubbleCollection[i]);
                        }
                    }
                }
            }

            if (items.Count == 0) { return d; }

            foreach (ICurveSeriesItem item in items)
            {
                // For area charts, a candidate counts only when the cursor's pixel Y is at or past
                // the item's YPixel.
                if (of.IsAreaChart && position.Y < item.YPixel)
                {
                    //Item is not eligible for mouse over as  cursor point is below area chart line
                    continue;
                }
                double distance = Math.Abs(item.YPixel - position.Y); // we only read Y since for line and area charts, Y is our value to report on, and no care for the X
                if (distance < d)
                {
                    d = distance;
                }
            }
            return d;
        }

        /// <summary>
        /// Scans every chart value in order and returns the first whose pixel square contains the
        /// cursor, or null. Values with a NaN X or Y are skipped.
        /// </summary>
        public object GetItemFromPoint(Series series, Point cursorPoint)
        {
            OfmLineSeries of = series as OfmLineSeries;
            if (of == null)
            {
                return null;
            }

            ScalerParams scaleX;
            ScalerParams scaleY;
            scaleX = new ScalerParams(of.SeriesViewer.WindowRect, of.GetViewport(), of.XAxis.IsInverted);
            scaleY = new ScalerParams(of.SeriesViewer.WindowRect, of.GetViewport(), of.YAxis.IsInverted);

            // The hit square is 25 pixels wide and centred on the point. A point at pixel (100,
            // 200) covers X 87.5 to 112.5 and Y 187.5 to 212.5.
            const double width = 25;
            const double halfWidth = width / 2;

            NumericXAxis xAxis = of.XAxis;
            NumericYAxis yAxis = of.YAxis;

            foreach (ICurveSeriesItem v in of.ChartValues)
            {
                double xValue = v.XValue;
                double yValue = v.YValue;

                if (double.IsNaN(xValue) || double.IsNaN(yValue)) { continue; }

                double x = xAxis.GetScaledValue(xValue, scaleX);
                double y = yAxis.GetScaledValue(yValue, scaleY);

                double left = x - halfWidth;
                double top = y - halfWidth;

                Rect r = new Rect(left, top, width, width);

                if (r.Contains(cursorPoint))
                {
                    return v;
                }
            }

            return null;
        }

        #endregion
    }
}
