/*
 * Shared base for curve chart rendering and axis scaling, with a static factory that returns a
 * subclass for each chart type. GetRenderData turns a container's points into pixel polylines and
 * marker items, splitting runs at unplottable values, condensing flat stretches and building a
 * pixel-to-point lookup from the marker items. The drawing helpers then stroke and fill those
 * polylines and draw markers with pens taken from two caches kept on the instance: a one-entry
 * line pen cache and a dictionary of frozen marker pens. Before drawing, FillInXValues can align a
 * curve to a shared set of X values, filling gaps by linear interpolation. The static axis methods
 * widen a range over visible curve Y values and turn it into padded axis bounds, converting them
 * to dates for non-numeric axes.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Series;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes
{
    public class CurveType
    {
        #region Fields
        /// <summary>
        /// Frozen marker border pens keyed by the packed value from GetPenKey, so a pen is built
        /// once per colour, width, selection and highlight combination and then reused for the life
        /// of this instance.
        /// </summary>
        private readonly Dictionary<long, Pen> markerPenDict = new Dictionary<long, Pen>();
        /// <summary>
        /// The last dash array, colour, line type and width, together with linePen, form a
        /// one-entry cache that IsSameLinePen checks and refreshes so GetLinePen can reuse its last
        /// pen.
        /// </summary>
        private DoubleCollection lastDashArray;

        private Color lastLineColor;
        private OfmSeriesLineType lastLineType;
        private double lastLineWidth;
        private Pen linePen;

        /// <summary>
        /// Half of Size, so BuildItemRect can centre a Size by Size box on a point.
        /// </summary>
        protected readonly double Halfsize = 7.5;
        protected readonly double Size = 15;
        protected Dictionary<string, List<ChartPointList>> SeriesDataDictionary;
        protected Dictionary<double, ICurveSeriesItem> SumDict;
        /// <summary>
        /// Marker radius used by AddMarkerVisuals when neither a radius scale nor a uniform radius
        /// applies, and the lower bound on a uniform radius when colours are scaled.
        /// </summary>
        protected double DefaultRadius = 4;
        /// <summary>
        /// Padding figure passed to GetPaddingForChartRange by both default axis scale methods.
        /// </summary>
        private static readonly int percentChartPadding = 3;
        #endregion

        #region properties
        /// <summary>
        /// Horizontal pixel bounds that GetPixelLookup pads by two pixels to cover the plotted
        /// points; a MaxXPixel of int.MinValue makes that method return null.
        /// </summary>
        protected int MinXPixel { get; set; }
        protected int MaxXPixel { get; set; }
        #endregion

        #region Create Method

        /// <summary>
        /// Picks the rendering subclass for a chart type; any value without its own case, including
        /// plain lines, gets a LineCurveType.
        /// </summary>
        public static ICurveType CreateRenderChartType(OfmChartType lineSeries)
        {
            switch (lineSeries)
            {
                case OfmChartType.Average:
                    return new AverageCurveType();
                case OfmChartType.Bar:
                    return new BarCurveType();
                case OfmChartType.StackedBar:
                    return new StackedBarCurveType();
                case OfmChartType.UnstackedBar:
                    return new UnStackedBarCurveType();
                case OfmChartType.Percent:
                    return new PercentCurveType();
                case OfmChartType.Stacked:
                    return new StackedCurveType();
                case OfmChartType.Sum:
                    return new SumCurveType();
                default:
                    return new LineCurveType();
            }
        }

        #endregion

        #region Public Properties

        protected SolidColorBrush GetLineBrush(ICurveSeries series, bool highlightChanged)
        {
            // DimGray is used only when the series is highlighted, the caller reports a highlight
            // change and interaction mode is off; otherwise the series brush is used, with Black
            // when that brush is not a SolidColorBrush.
            if (!series.IsInteractionActivated && ((IHighlightable)series).IsHighlighted && highlightChanged)
            {
                return System.Windows.Media.Brushes.DimGray;
            }
            return series.Brush as SolidColorBrush ?? System.Windows.Media.Brushes.Black;
        }
        protected SolidColorBrush GetMarkerBrush(ICurveSeries series, bool highlightChanged)
        {
            if (!series.IsInteractionActivated && ((IHighlightable)series).IsHighlighted && highlightChanged)
            {
                return System.Windows.Media.Brushes.DimGray;
            }
            return series.MarkerBrush ?? System.Windows.Media.Brushes.Black;
        }
        protected SolidColorBrush GetMarkerBorderBrush(ICurveSeries series, bool highlightChanged)
        {
            // A selected series in interaction mode gets a black border, which wins over
            // highlighting; with neither case the series border brush is returned, and that is
            // null when it is not a SolidColorBrush.
            if (series.IsInteractionActivated && ((ISelectable)series).IsCurrentSelected)
            {
                return System.Windows.Media.Brushes.Black;
            }
            if (((IHighlightable)series).IsHighlighted && highlightChanged)
            {
                return System.Windows.Media.Brushes.DimGray;
            }
            return series.MarkerBorderBrush as SolidColorBrush;
        }

        /// <summary>
        /// Fades a series to 0.30 only when interaction mode is on and it is not the current
        /// selection; a null series or a highlighted series outside interaction mode stays fully
        /// opaque.
        /// </summary>
        protected double GetOpacity(CurveSeries series)
        {
            if (series == null || (!series.IsInteractionActivated && series.IsHighlighted))
                return 1;
            if (!series.IsInteractionActivated || series.IsCurrentSelected)
                return 1;
            return .30;
        }
        protected double GetOpacity(CurveContainerSeries series)
        {
            if (!series.IsInteractionActivated || series.IsCurrentSelected)
                return 1;
            return .30;
        }

        #endregion

        #region Protected Property
        /// <summary>
        /// Returns a Size by Size hit box centred on the pixel; for example (100, 50) gives a box
        /// at (92.5, 42.5) of 15 by 15. A NaN coordinate gives the default empty Rect so such items
        /// have no usable area.
        /// </summary>
        protected Rect BuildItemRect(double xPixel, double yPixel)
        {
            if (double.IsNaN(xPixel))
            {
                return default(Rect);
            }
            if (double.IsNaN(yPixel))
            {
                return default(Rect);
            }

            var x = xPixel - Halfsize;
            var y = yPixel - Halfsize;
            return new Rect(x, y, Size, Size);
        }

        /// <summary>
        /// Walks the points in order, scaling X and Y with the viewer's window and viewport and
        /// each axis's inversion flag. An X that cannot be plotted on the axis, or a Y that cannot,
        /// closes the current run, so the line breaks there instead of bridging the gap. Each point
        /// with a plottable X becomes a marker item with its pixel rect. The last run is kept only
        /// if it has enough points for a polyline, then flat stretches are condensed and the
        /// series' pixel lookup is rebuilt from the marker list.
        /// </summary>
        protected SeriesCollection GetRenderData(CurveContainerSeries ofmLineSeries, ChartPointList seriesValues)
        {
            SeriesCollection value = new SeriesCollection();

            // Without a viewer there is no window or viewport to scale against, so an empty result
            // is returned and the pixel lookup is left as it was.
            if (ofmLineSeries.SeriesViewer == null)
            {
                return value;
            }

            ScalerParams scalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.SeriesViewer.ViewportRect, ofmLineSeries.XAxis.IsInverted);
            ScalerParams yScalerParams = new ScalerParams(ofmLineSeries.SeriesViewer.WindowRect, ofmLineSeries.SeriesViewer.ViewportRect, ofmLineSeries.YAxis.IsInverted);
            PointCollection pointCollection = new PointCollection();
            var xAxis = ofmLineSeries.XAxis;
            var yAxis = ofmLineSeries.YAxis;
            // Plottability depends on the scale mode, so each axis's logarithmic flag is read once
            // and passed to IsPlottableValue for every point.
            var isLogXAsis = ((StraightNumericAxisBase)xAxis).ScaleMode == NumericScaleMode.Logarithmic;
            var isLogYAsis = ((StraightNumericAxisBase)yAxis).ScaleMode == NumericScaleMode.Logarithmic;

            int count = seriesValues.Count;
            for (int i = 0; i < count; i++)
            {
                var item = seriesValues[i];
                if (!item.XValue.IsPlottableValue(isLogXAsis))
                {
                    pointCollection = SavePointCollectionAndCreateNewPointCollection(pointCollection, value);
                }
                else
                {
                    var xPixel = xAxis.GetScaledValue(item.XValue, scalerParams);
                    // A marker is added whenever its line value can be plotted; otherwise it is
                    // added once below with a NaN y pixel.
                    if (item.YValue.IsPlottableValue(isLogYAsis))
                    {
                        var yPixel = ofmLineSeries.YAxis.GetScaledValue(item.YValue, yScalerParams);
                        item.XPixel = xPixel;
                        item.YPixel = yPixel;
                        item.Rect = BuildItemRect(item.XPixel, item.YPixel);
                        value.BubbleCollection.Add(item);
                    }

                    // The run ends here, but the item is still kept as a marker with a NaN Y
                    // pixel, which AddMarkerVisuals skips and BuildItemRect turns into an empty
                    // rect.
                    if (!item.YValue.IsPlottableValue(isLogYAsis))
                    {
                        pointCollection = SavePointCollectionAndCreateNewPointCollection(pointCollection, value);

                        item.XPixel = xPixel;
                        item.YPixel = double.NaN;
                        item.Rect = BuildItemRect(item.XPixel, item.YPixel);
                        value.BubbleCollection.Add(item);
                    }
                    else
                    {
                        var yPixel = yAxis.GetScaledValue(item.YValue, yScalerParams);
                        // A step line holds the previous level until the new X and then moves
                        // vertically: after (10, 50) a point at (20, 30) adds (20, 50) and then
                        // (20, 30).
                        if (ofmLineSeries.SeriesType == OfmSeriesType.StepLine)
                        {
                            if (pointCollection.Count == 0)
                            {
                                pointCollection.Add(new Point(xPixel, yPixel));
                                continue;
                            }
                            var oldYPixel = pointCollection[pointCollection.Count - 1].Y;
                            pointCollection.Add(new Point(xPixel, oldYPixel));
                            pointCollection.Add(new Point(xPixel, yPixel));
                            continue;
                        }
                        pointCollection.Add(new Point(xPixel, yPixel));

                    }
                  
                }
            }

            if (pointCollection.HasEnoughPointsToDrawAPolyline())
            {

                value.PointCollections.Add(pointCollection);

            }
            // Condensing runs after the final run is added so every stored run is treated the same
            // way.
            value.PointCollections = CondenseHorizontalPoints(value.PointCollections);

            ofmLineSeries.PixelLookup = GetPixelLookup(value.BubbleCollection);
            return value;
        }

        /// <summary>
        /// Maps each integer pixel column to the index of the nearest marker by splitting at
        /// midpoints between neighbouring X pixels. For markers at 10, 30 and 60 with MinXPixel 10
        /// and MaxXPixel 60, columns 8 to 19 map to 0, 20 to 44 map to 1, and 45 to 61 map to 2.
        /// The result is null when the bounds are unset, there are no markers or any X pixel is NaN
        /// or infinite.
        /// </summary>
        protected ILookup<int, int> GetPixelLookup(List<ICurveSeriesItem> points)
        {
            int padding = 2;
            if (MaxXPixel == int.MinValue)
            {
                return null;
            }
            int count = points.Count;
            if (count == 0)
            {
                return null;
            }
            if (points.Any(x => double.IsNaN(x.XPixel) || double.IsInfinity(x.XPixel)))
            {
                return null;
            }

            // The range starts at zero at most, so no negative pixel keys are made.
            int startPixel = Math.Max(0, MinXPixel - padding);
            int endPixel = MaxXPixel + padding;
            List<KeyValuePair<int, int>> minMaxPointList = new List<KeyValuePair<int, int>>();
            int rangeStart;
            int rangeEnd;
            // With one marker, every column in the padded range points to it.
            if (count == 1)
            {
                for (int j = startPixel; j < endPixel; j++)
                {
                    minMaxPointList.Add(new KeyValuePair<int, int>(j, 0));
                }

                var finalMinPointLookup = minMaxPointList.ToLookup(t => t.Key, t => t.Value);
                return finalMinPointLookup;
            }

            rangeStart = startPixel;
            rangeEnd = (int)((points[0].XPixel + points[1].XPixel) / 2.0);
            for (int i = rangeStart; i < rangeEnd; i++)
            {
                minMaxPointList.Add(new KeyValuePair<int, int>(i, 0));
            }

            for (int m = 1; m < count - 1; m++)
            {
                // Any neighbourhood with an X pixel beyond 5000 is left out of the lookup, so the
                // columns it would cover get no entry.
                if (points[m - 1].XPixel > 5000 || points[m].XPixel > 5000 || points[m + 1].XPixel > 5000)
                {
                    continue;
                }
                rangeStart = (int)((points[m - 1].XPixel + points[m].XPixel) / 2.0);
                rangeEnd = (int)((points[m].XPixel + points[m + 1].XPixel) / 2.0);
                // Lower and upper ends are taken in order so the loop still fills columns when X
                // pixels fall from left to right, as on an inverted axis.
                int lowPixel = (rangeEnd > rangeStart) ? rangeStart : rangeEnd;
                int highPixel = (rangeEnd > rangeStart) ? rangeEnd : rangeStart;
                for (int pixel = lowPixel; pixel < highPixel; pixel++)
                {
                    minMaxPointList.Add(new KeyValuePair<int, int>(pixel, m));
                }
            }

            // The last marker owns everything from the final midpoint to the padded end, but only
            // when its two X pixels are within the 5000 pixel limit.
            if (points[count - 2].XPixel < 5000 && points[count - 1].XPixel < 5000)
            {
                rangeStart = (int)((points[count - 2].XPixel + points[count - 1].XPixel) / 2.0);
                rangeEnd = endPixel;
                for (int pixel = rangeStart; pixel < rangeEnd; pixel++)
                {
                    minMaxPointList.Add(new KeyValuePair<int, int>(pixel, count - 1));
                }
            }

            var finalMinMaxPointLookup = minMaxPointList.ToLookup(t => t.Key, t => t.Value);
            return finalMinMaxPointLookup;
        }

        /// <summary>
        /// Runs with fewer than ten points are kept as they are. In longer runs the first and last
        /// points are always kept, and an interior point is dropped when its Y truncated to an
        /// integer equals that of both original neighbours; Y values 5.2, 5.7 and 5.1 all truncate
        /// to 5, so the middle one goes. Vertical moves and the ends of each flat stretch survive,
        /// so the drawn shape keeps its corners.
        /// </summary>
        protected List<PointCollection> CondenseHorizontalPoints(List<PointCollection> collections)
        {
            List<PointCollection> pointCollections = new List<PointCollection>();
            foreach (var pointCollection in collections)
            {
                PointCollection newCollection = new PointCollection();
                if (pointCollection.Count < 10)
                {
                    pointCollections.Add(pointCollection);
                    continue;
                }
                //add first point
                newCollection.Add(pointCollection[0]);
                //add all vertical points
                for (int i = 1; i < pointCollection.Count - 1; i++)
                {
                    if ((int)pointCollection[i].Y == (int)pointCollection[i + 1].Y)
                    {
                        if ((int)pointCollection[i].Y == (int)pointCollection[i - 1].Y)
                        {
                            continue;
                        }
                    }
                    newCollection.Add(pointCollection[i]);
                }
                //add last horizontal and vertical points
                newCollection.Add(pointCollection[pointCollection.Count - 1]);
                pointCollections.Add(newCollection);
            }
            return pointCollections;
        }

        /// <summary>
        /// An empty run is returned as is. A non-empty run is stored only if it has enough points
        /// for a polyline and is otherwise dropped, and in both cases a fresh collection is
        /// returned for the next run.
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
        /// Scans every item of every child curve and uses only ScatterSeriesItem values. The result
        /// is null when no such item was seen, and a single item gives a range whose minimum equals
        /// its maximum.
        /// </summary>
        public AxisRange GetYAxisRange(CurveContainerSeries ofmSeries)
        {
            var minValue = double.MaxValue;
            var maxValue = double.MinValue;
            foreach (CurveSeries curveSeries in ofmSeries.CurveSeries)
            {
                foreach (var item in curveSeries.ItemsSource)
                {
                    var scatterItem = item as ScatterSeriesItem;
                    if (scatterItem == null)
                    {
                        continue;
                    }
                    if (scatterItem.YValue > maxValue)
                    {
                        maxValue = scatterItem.YValue;
                    }
                    if (scatterItem.YValue < minValue)
                    {
                        minValue = scatterItem.YValue;
                    }
                }
            }
            if (minValue.IsEqual(double.MaxValue) || maxValue.IsEqual(double.MinValue))
            {
                return null;
            }
            return new AxisRange(minValue, maxValue);
        }

        #endregion

        #region protected visual Methods

        /// <summary>
        /// Splits the points at NaN Y values and fills each unbroken run as its own region down to
        /// the viewport bottom. The segments are added as unstroked, so the pen draws no outline
        /// here and the line itself comes from DrawChartLine.
        /// </summary>
        protected void DrawChartFill(Infragistics.Controls.Charts.Series series, DrawingContext dc, PointCollection pointCollection, Pen pen)
        {
            PathSegmentCollection segmentList = new PathSegmentCollection();
            List<Point> segmentPoints = new List<Point>();
            foreach (var point in pointCollection)
            {
                if (double.IsNaN(point.Y))
                {
                    if (segmentList.Count > 0)
                    {
                        DrawFillGeometry(series, dc, pen, segmentList, segmentPoints);
                        segmentList = new PathSegmentCollection();
                        segmentPoints = new List<Point>();
                    }
                    continue;
                }
                segmentList.Add(new LineSegment(point, false));
                segmentPoints.Add(point);
            }

            if (segmentList.Count > 0)
            {
                DrawFillGeometry(series, dc, pen, segmentList, segmentPoints);
            }
        }

        /// <summary>
        /// The closed figure runs along the data points, drops to the viewport bottom under the
        /// last point, returns under the first point and closes back to the start.
        /// </summary>
        private void DrawFillGeometry(Infragistics.Controls.Charts.Series series, System.Windows.Media.DrawingContext dc, System.Windows.Media.Pen pen, System.Windows.Media.PathSegmentCollection segmentList, System.Collections.Generic.List<System.Windows.Point> segmentPoints)
        {
            //Close the figure to the bottom of the viewport
            segmentList.Add(new LineSegment(new Point(segmentPoints.Last().X, series.SeriesViewer.ViewportRect.Bottom), false));
            segmentList.Add(new LineSegment(new Point(segmentPoints.First().X, series.SeriesViewer.ViewportRect.Bottom), false));

            //Create the figure and geometry
            var geometry = new PathGeometry() { Figures = new PathFigureCollection() };
            var figure = new PathFigure() { StartPoint = segmentPoints.First(), IsClosed = true, Segments = segmentList };
            geometry.Figures.Add(figure);

            //fill the path based on the line color
            var brush = new SolidColorBrush(((SolidColorBrush)pen.Brush).Color);
            var curveSeries = series as CurveSeries;
            if (curveSeries != null && curveSeries.RenderChartType.IsFullOpacity)
            {
                brush.Opacity = 1;
            }
            else
            {
                brush.Opacity = GetOpacity(curveSeries);
            }
            dc.DrawGeometry(brush, pen, geometry);
        }

        /// <summary>
        /// Builds one open, unfilled figure that starts at the first point and joins every later
        /// point with a stroked, smooth-joined segment; the geometry is frozen so it cannot change
        /// before it is drawn.
        /// </summary>
        protected void DrawChartLine(DrawingContext dc, PointCollection pointCollection, Pen pen)
        {
            StreamGeometry sg = new StreamGeometry();
            using (StreamGeometryContext sgc = sg.Open())
            {
                for (int i = 0; i < pointCollection.Count; i++)
                {
                    System.Windows.Point point = pointCollection[i];
                    if (i == 0)
                    {
                        sgc.BeginFigure(new Point(point.X, point.Y), false, false);
                        continue;
                    }
                    sgc.LineTo(new Point(point.X, point.Y), true, true);
                }
            }
            sg.Freeze();
            dc.DrawGeometry(null, pen, sg);
        }

        /// <summary>
        /// Moves the legend entry up to the container: it gets the title, the badge and a visible
        /// curve name, while each child curve loses its badge template and its name. Nothing
        /// changes when the container has no view model.
        /// </summary>
        protected void AddLegendBadge(CurveContainerSeries ofmLineSeries, string title)
        {
            var viewModel = ofmLineSeries.GetViewModel();
            if (viewModel == null)
            {
                return;
            }
            viewModel.ShowCurveName = true;
            ofmLineSeries.Title = title;
            ofmLineSeries.AddLegendBadge();
            foreach (CurveSeries item in ofmLineSeries.CurveSeries)
            {
                item.LegendItemBadgeTemplate = null;
                var vm = item.GetViewModel();

                if (vm != null)
                {
                    vm.ShowCurveName = false;
                }
            }
        }

        #endregion

        #region protected visual Methods

        /// <summary>
        /// Reuses the last pen when colour, width, dash array and line type match the previous
        /// call. Otherwise a new round-capped pen is built: solid lines get no dash style, a
        /// non-empty dash array on the series wins over the line type's pattern, and a first dash
        /// length of 1 gets round dash caps. The pen is frozen before it is stored and returned.
        /// </summary>
        protected internal Pen GetLinePen(Infragistics.Controls.Charts.Series series, LineStyle lineStyle)
        {
            if (IsSameLinePen(series, lineStyle))
            {
                return linePen;
            }
            linePen = new Pen
            {
                Brush = lineStyle.LineColor,
                Thickness = lineStyle.LineWidth,
                StartLineCap = PenLineCap.Round,
                EndLineCap = PenLineCap.Round
            };
            if (lineStyle.LineType == OfmLineStyleEnum.Solid)
            {
                linePen.DashStyle = null;
            }
            else if (series.DashArray != null && series.DashArray.Count != 0)
            {
                linePen.DashStyle = new DashStyle(series.DashArray, 0.0);
                linePen.DashCap = series.DashArray[0].IsEqual(1.0) ? PenLineCap.Round : PenLineCap.Flat;
            }
            else if (lineStyle.LineType != OfmLineStyleEnum.Solid)
            {
                linePen.DashStyle = new DashStyle(lineStyle.LineType.PenPattern, 0.0);
                linePen.DashCap = lineStyle.LineType.PenLineCap;
            }
            linePen.Freeze();
            return linePen;
        }

        /// <summary>
        /// Besides answering the comparison, this records the current style as the last one
        /// whenever it differs, so GetLinePen must build a new pen each time it returns false. A
        /// null line colour always returns false and leaves the recorded style untouched.
        /// </summary>
        private bool IsSameLinePen(Infragistics.Controls.Charts.Series series, LineStyle lineStyle)
        {
            if (lineStyle.LineColor == null)
            {
                return false;
            }
            if (lastLineColor == lineStyle.LineColor.Color && lastLineWidth.IsEqual(lineStyle.LineWidth)
                && Equals(lastDashArray, series.DashArray) && lastLineType == lineStyle.LineType)
            {
                return true;
            }
            lastLineColor = lineStyle.LineColor.Color;
            lastLineWidth = lineStyle.LineWidth;
            lastLineType = lineStyle.LineType;
            lastDashArray = series.DashArray;
            return false;
        }

        protected internal Pen GetMarkerBorderPen(ICurveSeries ofmLineSeries, SolidColorBrush markerBrush, double radius, bool isSelected, bool highlightChanged)
        {
            // Border thickness follows the diameter divided by 20 and is clamped to 0.5 to 2; a
            // radius of 4 gives 0.4 and is raised to 0.5, while a radius of 15 gives 1.5.
            var multiplier = (radius * 2) / 20;
            var strokeThickness = Math.Max(.5, Math.Min(2, multiplier));
            var isHighlighted = ((IHighlightable)ofmLineSeries).IsHighlighted;
            // The key is built from the color, the thickness and the selected and highlight
            // flags, so each style gets its own cached pen.
            var key = GetPenKey(markerBrush.Color, strokeThickness, isSelected, isHighlighted && highlightChanged);
            Pen item;
            if (!markerPenDict.TryGetValue(key, out item))
            {
                var markerBorderBrush = GetMarkerBorderBrush(ofmLineSeries, isHighlighted && highlightChanged);
                // Only selected or highlighted markers get the coloured border at the scaled
                // thickness; all others get a 1-pixel border in the marker's own colour.
                if (markerBorderBrush != null && (isSelected || isHighlighted && highlightChanged))
                {
                    var borderColor = markerBorderBrush;
                    item = new Pen(borderColor, strokeThickness);
                }
                else
                {
                    item = new Pen(markerBrush, 1);
                }
                item.Freeze();
                markerPenDict.Add(key, item);
            }
            return item;
        }
        /// <summary>
        /// Packs the four colour bytes, the width and the two flags into one 64-bit key. The width
        /// is cast to a byte, which drops its fraction, so 1.2 and 1.8 both become 1.
        /// </summary>
        private long GetPenKey(Color color, double width, bool isSelected, bool highlightChanged)
        {
            byte[] bytes = { color.A, color.R, color.G, color.B, (byte)width, Convert.ToByte(isSelected), Convert.ToByte(highlightChanged), 0 };
            return BitConverter.ToInt64(bytes, 0);
         }

        /// <summary>
        /// A line type of None draws nothing. Runs with one point or none are skipped. For stacked
        /// chart types and area charts the fill is drawn first so the line is stroked on top of it.
        /// </summary>
        protected void AddLineVisuals(CurveSeries series, List<PointCollection> pointCollections, LineStyle lineStyle, DrawingContext dc)
        {
            if (lineStyle.LineType == OfmLineStyleEnum.None)
            {
                return;
            }
            Pen pen = GetLinePen(series, lineStyle);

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
        /// Each marker gets a radius, a fill and a border pen before it is drawn; markers with a
        /// NaN X or Y pixel are skipped.
        /// </summary>
        protected void AddMarkerVisuals(CurveSeries series, List<ICurveSeriesItem> bubbleList, DrawingContext dc, bool highlightChanged)
        {
            var isRadiusScale = series.IsSizeBy && series.RadiusScale != null;
            var isFillScale = series.IsColorBy && series.FillScale != null && series.FillScale.Steps > 0;
            var markerBrush = GetMarkerBrush(series, highlightChanged) ?? GetLineBrush(series, highlightChanged);
            var isUniformRadius = !double.IsNaN(series.UniformRadiusSize);

            var range = 1d;
            if (isRadiusScale)
            {
                // Radius range values are scaled by a hundredth of the span: with a scale from 2
                // to 12 the factor is 0.1, so a range value of 50 gives a radius of 7.
                range = (series.RadiusScale.MaximumValue - series.RadiusScale.MinimumValue) / 100;
            }
            foreach (var dataPoint in bubbleList)
            {
                if (!(double.IsNaN(dataPoint.XPixel) || double.IsNaN(dataPoint.YPixel)))
                {
                    var radius = DefaultRadius;
                    if (isRadiusScale)
                    {
                        radius = dataPoint.RadiusRangeValue * range + series.RadiusScale.MinimumValue;
                    }
                    // A uniform radius overrides the scaled one, but with colour scaling it is
                    // raised to at least DefaultRadius.
                    if (isUniformRadius)
                    {
                        radius = isFillScale ? Math.Max(DefaultRadius, series.UniformRadiusSize) : series.UniformRadiusSize;
                    }
                    SolidColorBrush solidColorBrush;
                    if (isFillScale)
                    {
                        // markerBrush is overwritten on each point when colors are scaled.
                        markerBrush = series.FillScale.GetBrush(dataPoint.ColorByRangeValue);
                        solidColorBrush = markerBrush;
                    }
                    else
                    {
                        // Without colour scaling the border pen is keyed on the series border
                        // brush when it is solid and on the marker brush otherwise.
                        solidColorBrush = series.MarkerBorderBrush as SolidColorBrush ?? markerBrush;
                    }
                    var pen = GetMarkerBorderPen(series, solidColorBrush, radius, dataPoint.IsSelected, highlightChanged);
                    var fillBrush = markerBrush;
                    // Excluded points keep their position but get an invisible border and a dimmed
                    // fill.
                    if (dataPoint.IsExcluded)
                    {
                        pen = CurveSeriesExtensions.GetInvisiblePen();
                        fillBrush = markerBrush.ToDimBrush();
                    }

                    // A series with a single marker and MarkerType None is drawn as a circle so
                    // the lone point still shows.
                    if (bubbleList.Count == 1 && series.MarkerType == MarkerType.None)
                    {
                        MarkerHelper.AddMarkerVisual(MarkerType.Circle, dataPoint.XPixel, dataPoint.YPixel, dc, pen, radius, fillBrush);
                        continue;
                    }
                    MarkerHelper.AddMarkerVisual(series.MarkerType, dataPoint.XPixel, dataPoint.YPixel, dc, pen, radius, fillBrush);

                }
            }
        }

        /// <summary>
        /// Draws a circle for each run made of exactly one point, with a radius of half the line
        /// thickness and at least 2, and a border pen built as if the point were selected.
        /// </summary>
        protected void AddPoints(CurveSeries series, List<ICurveSeriesItem> bubbleList, List<PointCollection> pointList, DrawingContext dc, bool highlightChanged)
        {
            var markerBrush = GetMarkerBrush(series, highlightChanged);
            var radius = Math.Max(2, (series.LineThickness / 2));
            var pen = GetMarkerBorderPen(series, GetMarkerBrush(series, highlightChanged), radius, true, highlightChanged);
            foreach (var pointCollection in pointList)
            {
                if (pointCollection.Count != 1)
                {
                    continue;
                }
                var point = pointCollection[0];
                MarkerHelper.AddMarkerVisual(MarkerType.Circle, point.X, point.Y, dc, pen, radius, markerBrush);
            }
        }
        protected void AddPoints(CurveContainerSeries series, List<ICurveSeriesItem> bubbleList, List<PointCollection> pointList, DrawingContext dc, bool highlightChanged)
        {
            var markerBrush = GetMarkerBrush(series, highlightChanged);
            var radius = Math.Max(2, (series.LineThickness / 2));
            var pen = GetMarkerBorderPen(series, markerBrush, radius, true, highlightChanged);
            foreach (var pointCollection in pointList)
            {
                if (pointCollection.Count != 1)
                {
                    continue;
                }
                var point = pointCollection[0];
                MarkerHelper.AddMarkerVisual(MarkerType.Circle, point.X, point.Y, dc, pen, radius, markerBrush);
            }
        }

        #endregion

        #region Private Methods


        /// <summary>
        /// Collects the distinct non-NaN X values of all visible, non-empty child curves, setting
        /// each curve's values to point back to their series along the way. The values are sorted
        /// ascending when the X axis has no variable or a date variable; otherwise they come back
        /// in the dictionary's enumeration order.
        /// </summary>
        protected IList<double> GetUniqueXValues(CurveContainerSeries lineSeries)
        {
            Dictionary<double, double> uniqueXValues = new Dictionary<double, double>();
            lineSeries.CurveSeries.ToList()
                .ForEach(series =>
                {
                    var viewModel = series.GetViewModel();
                    if (viewModel == null || !viewModel.IsCurveVisible || series.ChartValues.Count == 0)
                    {
                        return;
                    }

                    series.ChartValues.Series = series;

                    series.ChartValues.Where(point => !double.IsNaN(point.XValue) && !uniqueXValues.ContainsKey(point.XValue))
                    .ToList().ForEach(entry => uniqueXValues[entry.XValue] = 0.0);
                });

            var xAxisViewModel = lineSeries.XAxis.Tag as XAxisViewModel;
            if (xAxisViewModel?.VariableViewModel == null || xAxisViewModel.VariableViewModel.IsDateVariable)
            {
                return uniqueXValues.Keys.OrderBy(x => x).ToList();
            }
            return uniqueXValues.Keys.ToList();
        }

        /// <summary>
        /// Returns null for a hidden curve or one without values. When the axis kind is unknown
        /// (null) or a date axis, the curve is aligned to the given X values; otherwise its own
        /// values are returned as they are.
        /// </summary>
        protected ChartPointList FillInXValues(CurveSeries series, IEnumerable<double> uniqueDates, bool? isDateXAxis)
        {
            var viewModel = series.GetViewModel();
            if (viewModel == null || !viewModel.IsCurveVisible)
            {
                return null;
            }

            if (series.ChartValues.Count == 0)
            {
                return null;
            }
            series.ChartValues.Series = series;

            return !isDateXAxis.HasValue || isDateXAxis.Value == true
                ? FillInMissingData(uniqueDates, series.ChartValues)
                : series.ChartValues;
        }

        /// <summary>
        /// Walks the shared X values and the curve's items together, so both are expected in
        /// ascending X order. For each X the item cursor skips items with a smaller or NaN X; an
        /// exact match is copied and any other X gets an interpolated item. With items at (1, 10)
        /// and (3, 30) and X values 1, 2 and 3, the result is 10, 20 and 30.
        /// </summary>
        private ChartPointList FillInMissingData(IEnumerable<double> uniqueDates, List<ICurveSeriesItem> resultList)
        {
            ChartPointList chartPointList = new ChartPointList();
            var dateEnumerator = uniqueDates.GetEnumerator();
            var resultEnumerator = new PointInfoEnumerator(resultList);

            resultEnumerator.MoveNext();

            while (dateEnumerator.MoveNext())
            {
                // advance to the next data point to add.
                while (resultEnumerator.Current != null && (resultEnumerator.Current.XValue < dateEnumerator.Current || double.IsNaN(resultEnumerator.Current.XValue)))
                {
                    resultEnumerator.MoveNext();
                }

                ICurveSeriesItem interpolatedDateValueItem =
                    !(resultEnumerator.Current != null
                    && MathUtility.IsEqual(resultEnumerator.Current.XValue, dateEnumerator.Current))
                    // has interpolation date value already.
                    ? CreateNewLinearInterpolationDataResult(dateEnumerator, resultEnumerator)
                    : new ScatterSeriesItem(resultEnumerator.Current as ScatterSeriesItem);

                if (interpolatedDateValueItem != null)
                {
                    chartPointList.Add(interpolatedDateValueItem);
                }
            }

            dateEnumerator.Dispose();
            resultEnumerator.Dispose();
            return chartPointList;
        }

        /// <summary>
        /// Interpolates between the item before the cursor and the item at it. Before the first
        /// item, after the last one, or when either neighbour's Y is NaN, the new item keeps its X
        /// with a NaN Y.
        /// </summary>
        private ICurveSeriesItem CreateNewLinearInterpolationDataResult(System.Collections.Generic.IEnumerator<double> dateEnumerator, PointInfoEnumerator resultEnumerator)
        {
            const double yInterpolated = double.NaN;

            // interpolate
            ICurveSeriesItem priorDataResult;
            var foundPriorDataResult = resultEnumerator.Prior(out priorDataResult);
            var nextDataResult = resultEnumerator.Current;

            // handle condition where there is only one data value.
            if (foundPriorDataResult)
            {
                if (nextDataResult == null)
                {
                    return GetNewPointInfo(dateEnumerator.Current, yInterpolated, double.NaN, double.NaN, double.NaN);
                }

                var priorValue = priorDataResult.YValue;
                var nextValue = nextDataResult.YValue;
                double interpolatedValue = double.NaN;

                double radiusValue = double.NaN;
                double fillValue = double.NaN;
                double yBubbleFill = double.NaN;
                if (!(double.IsNaN(priorValue) || double.IsNaN(nextValue)))
                {
                    double priorDate = priorDataResult.XValue;
                    double nextDate = nextDataResult.XValue;
                    double currentDate = dateEnumerator.Current;

                    // do a linear interpolation between known result set items to create the data point.
                    interpolatedValue = ((currentDate - priorDate) * (nextValue - priorValue) / (nextDate - priorDate)) + priorValue;

                    // The radius value is interpolated the same way, only when both neighbours
                    // have one.
                    if (!(double.IsNaN(priorDataResult.RadiusValue) || double.IsNaN(nextDataResult.RadiusValue)))
                    {
                        radiusValue = (currentDate - priorDate) *
                                      (nextDataResult.RadiusValue - priorDataResult.RadiusValue) /
                                      (nextDate - priorDate) + priorDataResult.RadiusValue;
                    }

                    if (!(double.IsNaN(priorDataResult.YBubbleFill) || double.IsNaN(nextDataResult.YBubbleFill)))
                    {
                        fillValue = (currentDate - priorDate) *
                                    (nextDataResult.YBubbleFill - priorDataResult.YBubbleFill) /
                                    (nextDate - priorDate) + priorDataResult.YBubbleFill;
                    }
                    if (!(double.IsNaN(priorDataResult.YBubbleFill) || double.IsNaN(nextDataResult.YBubbleFill)))
                    {
                        yBubbleFill = (currentDate - priorDate) *
                                      (nextDataResult.YBubbleFill - priorDataResult.YBubbleFill) /
                                      (nextDate - priorDate) + priorDataResult.YBubbleFill;
                    }
                }

                return GetNewPointInfo(dateEnumerator.Current, interpolatedValue, radiusValue, fillValue, yBubbleFill);
            }

            return GetNewPointInfo(dateEnumerator.Current, yInterpolated, double.NaN, double.NaN, double.NaN);
        }

        /// <summary>
        /// Builds a fresh scatter item, storing the fill argument as its colour-by value.
        /// </summary>
        private ICurveSeriesItem GetNewPointInfo(double currentX, double currentY, double radius, double fill, double bubbleValue)
        {
            return new ScatterSeriesItem
            {
                XValue = currentX,
                YValue = currentY,
                RadiusValue = radius,
                ColorByValue = fill,
                YBubbleFill = bubbleValue
            };
        }

        /// <summary>
        /// Sets the calculated Y bounds from a value range. A default range or (0, 0) gives 0 to
        /// 100. A flat range is opened by 10 either side on a linear axis, or by 10 percent on a
        /// log axis, so a flat 50 starts as 40 to 60, before padding. Otherwise the maximum is
        /// padded up and the minimum padded down, but not below zero when the data was
        /// non-negative.
        /// </summary>
        public static void SetDefaultYAxisScale(IYAxisViewModel yAxis, RangeDouble yValueRange)
        {
            var isLogaritmicScaleType = yAxis.AxisScale.ScaleType == "Logarithmic";
            double axisPadding = Velroren.Production.Ofm.Charts.Common.ViewModels.Extensions.GetPaddingForChartRange(yValueRange.MinValue, yValueRange.MaxValue, isLogaritmicScaleType, percentChartPadding);

            if (yValueRange == RangeDouble.DefaultRange || yValueRange == new RangeDouble(0, 0))
            {
                yAxis.AxisScale.CalculatedMaxValue = 100;
                yAxis.AxisScale.CalculatedMinValue = 0;
            }
            else if (yValueRange.MaxValue - yValueRange.MinValue < Double.Epsilon)
            {
                var yValue1Downcast = isLogaritmicScaleType ?  yValueRange.MaxValue * .90 : yValueRange.MaxValue - 10;
                var yValue2Downcast = isLogaritmicScaleType ? yValueRange.MaxValue * 1.1 : yValueRange.MaxValue + 10;
                yAxis.AxisScale.CalculatedMinValue = yValue1Downcast.AddOffset(isLogaritmicScaleType, axisPadding);
                yAxis.AxisScale.CalculatedMaxValue = yValue2Downcast.AddOffset(isLogaritmicScaleType, axisPadding);
            }
            else
            {
                yAxis.AxisScale.CalculatedMaxValue = yValueRange.MaxValue.AddOffset(isLogaritmicScaleType, axisPadding);
                var value = yValueRange.MinValue.SubOffset(isLogaritmicScaleType, axisPadding);
                if (yValueRange.MinValue >= 0 && value < 0)
                {
                    yAxis.AxisScale.CalculatedMinValue = 0;
                }
                else
                {
                    yAxis.AxisScale.CalculatedMinValue = value;
                }
            }
           
            // The numeric flag is refreshed from the axis variable before the date check below
            // uses it.
            SetIsNumericFlagOnYAxis(yAxis);

            if (!yAxis.AxisScale.IsNumericAxis)
            {
                // On a non-numeric axis, bounds between 0 and 190000 are read as OLE Automation
                // date numbers and stored as dates as well.
                var isMaxDateTime = yAxis.AxisScale.CalculatedMaxValue > 0 && yAxis.AxisScale.CalculatedMaxValue < 190000;
                if (isMaxDateTime)
                {
                    // note need to use OADate because accepts numeric value instead of string.
                    yAxis.AxisScale.CalculatedMaxDate = DateTime.FromOADate(yAxis.AxisScale.CalculatedMaxValue);
                }
                var isMinDateTime = yAxis.AxisScale.CalculatedMinValue > 0 && yAxis.AxisScale.CalculatedMinValue < 190000;
                if (isMinDateTime)
                {
                    // note need to use OADate because accepts numeric value instead of string.
                    yAxis.AxisScale.CalculatedMinDate = DateTime.FromOADate(yAxis.AxisScale.CalculatedMinValue);
                }
            }
        }

        /// <summary>
        /// Same steps as the Y version, but only the maximum is set; the calculated minimum is left
        /// unchanged, and the numeric flag is not refreshed first.
        /// </summary>
        public static void SetDefaultXAxisScale(XAxisViewModel xAxis, RangeDouble xValueRange)
        {
            var isLogaritmicScaleType = xAxis.AxisScale.ScaleType == "Logarithmic";
            double axisPadding = Velroren.Production.Ofm.Charts.Common.ViewModels.Extensions.GetPaddingForChartRange(xValueRange.MinValue, xValueRange.MaxValue, isLogaritmicScaleType, percentChartPadding);

            if (xValueRange == RangeDouble.DefaultRange || xValueRange == new RangeDouble(0, 0))
            {
                xAxis.AxisScale.CalculatedMaxValue = 100;
                xAxis.AxisScale.CalculatedMinValue = 0;
            }
            else if (xValueRange.MaxValue - xValueRange.MinValue < Double.Epsilon)
            {
                var xValue2Downcast = isLogaritmicScaleType ? xValueRange.MaxValue * 1.1 : xValueRange.MaxValue + 10;
                xAxis.AxisScale.CalculatedMaxValue = xValue2Downcast.AddOffset(isLogaritmicScaleType, axisPadding);
            }
            else
            {
                xAxis.AxisScale.CalculatedMaxValue = xValueRange.MaxValue.AddOffset(isLogaritmicScaleType, axisPadding);
                
            }

            if (!xAxis.AxisScale.IsNumericAxis)
            {
                var isMaxDateTime = xAxis.AxisScale.CalculatedMaxValue > 0 && xAxis.AxisScale.CalculatedMaxValue < 190000;
                if (isMaxDateTime)
                {
                    // note need to use OADate because accepts numeric value instead of string.
                    xAxis.AxisScale.CalculatedMaxDate = DateTime.FromOADate(xAxis.AxisScale.CalculatedMaxValue);
                }
            }
        }

        /// <summary>
        /// The first curve container's variable decides the flag: a date variable makes the axis
        /// non-numeric. With no container, the flag keeps its current value.
        /// </summary>
        public static void SetIsNumericFlagOnYAxis(Velroren.Production.Ofm.Charts.Common.Interfaces.IYAxisViewModel yAxisViewModel)
        {
            var container = yAxisViewModel.CurveContainers?.FirstOrDefault() as CurveContainer;
            if (container == null)
            {
                return;
            }
            var yVariable = container.ContainerVariable;
            yAxisViewModel.AxisScale.IsNumericAxis = !yVariable.IsVariableTypeDate;
        }

        /// <summary>
        /// For each visible Y axis, starts from the default range, widens it with the Y values of
        /// every visible curve in its containers, then sets the axis scale from that range.
        /// </summary>
        public static void BuildYAxisRanges(IList<Velroren.Production.Ofm.Charts.Common.Interfaces.IYAxisViewModel> yAxes)
        {
            if (yAxes == null)
            {
                return;
            }
            foreach (var yAxisViewModel in yAxes)
            {
                if (yAxisViewModel == null || !yAxisViewModel.IsYAxisVisible)
                {
                    continue;
                }
                RangeDouble dateRange = RangeDouble.DefaultRange;

                foreach (var container in yAxisViewModel.CurveContainers)
                {
                    var curveContainer = container as ICurveContainer;
                    if (curveContainer != null)
                    {
                        foreach (Velroren.Production.Ofm.Charts.Common.Interfaces.ICurveViewModel axisCurve in curveContainer.GetCurves())
                        {
                            SetCurveDateRange(axisCurve, dateRange);
                        }
                    }
                }
                SetDefaultYAxisScale(yAxisViewModel, dateRange);
            }
        }

        /// <summary>
        /// Widens the range with each non-NaN Y value of a visible curve and assigns the new bounds
        /// to the passed range's MinValue and MaxValue. A null, hidden or itemless curve leaves the
        /// range as it was.
        /// </summary>
        private static void SetCurveDateRange(Velroren.Production.Ofm.Charts.Common.Interfaces.ICurveViewModel curve, RangeDouble yValueRange)
        {
            if (curve == null)
            {
                return;
            }
            if (!curve.IsCurveVisible)
            {
                return;
            }
            if (curve.CurveItems == null)
            {
                return;
            }

            var minValue = yValueRange.MinValue;
            var maxValue = yValueRange.MaxValue;

            foreach (ScatterSeriesItem item in curve.CurveItems)
            {
                if (!double.IsNaN(item.YValue))
                {
                    if (item.YValue < minValue)
                    {
                        minValue = item.YValue;
                    }
                    if (item.YValue > maxValue)
                    {
                        maxValue = item.YValue;
                    }
                }
            }
            yValueRange.MinValue = minValue;
            yValueRange.MaxValue = maxValue;
        }
        #endregion
    }
}
