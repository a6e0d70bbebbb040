/*
 * Draws a small line chart for one map point and turns it into a pixel map. Initialize stores the
 * point and derives the square side Length from the radius. CreateLineChart then fetches each
 * variable's results and builds one VariableData per line. It widens a shared GeoMinMax with each
 * line and emits a background, the polylines and a black marker at the point's date into a
 * vertically flipped DrawingGroup. CreateChart adds optional rotation, and GetPixelMap renders the
 * drawing at 96 dpi into a Length by Length bitmap. As a side effect CreateLineChart refills
 * GeoPoint.VariableSegments with each line's value at the point's date, which
 * GeoStackedChart.Initialize reads.
 */
using OfmBubbleSeries = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Series;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Point = System.Windows.Point;
using Rectangle = System.Windows.Shapes.Rectangle;

namespace Velroren.Production.Ofm.Charts.Mapping.Shape
{
    public class GeoLineChart : GeoShape
    {
        internal readonly ResourceDictionary resourceDictionary;
        /// <summary>
        /// Set once in the constructor. In fill mode each polyline is closed down to the baseline
        /// and filled with the line colour, and cache keys start with "fline" instead of "line".
        /// </summary>
        private readonly bool isFillLine;
        /// <summary>
        /// Set by Initialize. CreateLineChart reads the variables, entities, data factory and
        /// current date from here, while the date window and the by-entity flags come from its
        /// point argument.
        /// </summary>
        internal GeoPoint GeoPoint { get; set; }
        public override bool IsChart => true;
        public override OfmPointType PointType => OfmPointType.GeoChart;

        public GeoLineChart(int value, string displayName, int rotateDegrees) : base(value, displayName, rotateDegrees)
        {
            resourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Mapping;component/Resources/ShapeStyles.xaml", UriKind.RelativeOrAbsolute) };
            isFillLine = displayName == "FillLine";
        }

        public override void Initialize(GeoPoint point, int radius)
        {
            Point = point;
            Radius = radius;
            // An odd side gives the square a centre pixel: radius 10 gives Length 21, centred at
            // (10, 10), which is also the pivot used for rotation.
            Length = (radius * 2 + 1);
            GeoPoint = point;
        }

        public override bool LockColor => true;

        /// <summary>
        /// The key holds the mode, entity, category and radius, so ShapeManager reuses a rendered
        /// chart for any later point that shares these values and the same flags.
        /// </summary>
        public override string Key =>
            (isFillLine ? "fline" : "line") + GeoPoint.EntityName + "|" + GeoPoint.CategoryValueName + "|" + Radius;

        /// <summary>
        /// Returns null when CreateChart finds nothing to draw; ShapeManager then returns null and
        /// caches nothing.
        /// </summary>
        public override OfmBubbleSeries.PixelMap GetPixelMap(bool showEmptyPoints, bool showHollow, GeoPoint point)
        {
            var drawingImage = CreateChart(showEmptyPoints, point);

            if (drawingImage == null)
                return null;

            var image = new System.Windows.Controls.Image() { Source = drawingImage };

            // The Image is not part of any window, so it is arranged by hand to the square size
            // before RenderTargetBitmap draws it.
            image.Arrange(new System.Windows.Rect(new System.Windows.Size(Length, Length)));
            var bitmap = new RenderTargetBitmap(Length, Length, 96d, 96d, PixelFormats.Pbgra32);
            bitmap.Render(image);
            var pixelMap = new OfmBubbleSeries.PixelMap(Length, Length, LockColor);
            pixelMap.CopyPixels(bitmap);

            return pixelMap;
        }

        /// <summary>
        /// The highlight outline is the "square" style from ShapeStyles.xaml, resized to Length
        /// with a transparent fill and a 2-pixel orange stroke.
        /// </summary>
        public override OfmBubbleSeries.PixelMap GetSelectedPixelMap()
        {
            var shape = resourceDictionary["square"] as System.Windows.Shapes.Shape;
            if (shape == null)
                return null;

            shape.HorizontalAlignment = HorizontalAlignment.Center;
            shape.VerticalAlignment = VerticalAlignment.Center;
            shape.Width = Length;
            shape.Height = Length;
            shape.Fill = System.Windows.Media.Brushes.Transparent;
            shape.Stroke = System.Windows.Media.Brushes.Orange;
            shape.StrokeThickness = 2;
            return GeoResourceShape.ShapeToPixelMap(shape, Length, true);
        }

        public DrawingImage CreateChart(bool showEmptyPoints, GeoPoint point)
        {
            var chart = CreateLineChart(showEmptyPoints, point);
            // A drawn chart always holds the white background and the date marker, so two or fewer
            // children means no polyline was added. Such a chart is dropped unless showEmptyPoints
            // asks for it.
            if (chart.Children.Count <= 2 && !showEmptyPoints)
                return null;

            // The rotation is appended after the existing vertical flip rather than replacing it,
            // and turns about (Radius, Radius), the centre of the square.
            if (RotateDegrees > 0)
                chart.Transform = new TransformGroup() { Children = { chart.Transform, new RotateTransform(RotateDegrees, Radius, Radius) } };

            return new DrawingImage() { Drawing = chart };
        }

        internal DrawingGroup CreateLineChart(bool showEmptyPoints, GeoPoint point)
        {
            // A ScaleY of -1 mirrors the drawing vertically so that larger values sit higher.
            // Aliased edges keep the 1-pixel lines sharp at this small size.
            var drawingGroup = new DrawingGroup() { Transform = new ScaleTransform() { ScaleY = -1 } };
            RenderOptions.SetEdgeMode(drawingGroup, EdgeMode.Aliased);
            var minMax = new GeoMinMax();

            // Without variables the group comes back with no children, which CreateChart turns
            // into null unless empty points are shown.
            if (GeoPoint.Variables != null)
            {
                var list = new List<VariableData>();
                // Replaced on every call, so the segments always match the lines built below.
                GeoPoint.VariableSegments = new List<VariableSegmentData>();
                // The date window comes from the point argument as OLE Automation dates, so every
                // line shares the same horizontal scale.
                var minXTime = point.MinDate.ToOADate();
                var maxXTime = point.MaxDate.ToOADate();

                // In by-entity mode only the first variable is used, and only for the top entity.
                // Each entry of Entities gives one line, with Item1 passed as the entity to query
                // and Item2 as the line colour.
                if (point.IsChartByEntity)
                {
                    // if group by entity, we need only first variable to show the line.
                    var variable = GeoPoint.Variables.FirstOrDefault() as ContainerVariableViewModel;
                    if (point.IsTopEntity && variable != null)
                    {
                        // Show chart by entity for the last stage
                        foreach (var entry in GeoPoint.Entities)
                        {
                            var pResults = GeoPoint.DataFactory.GetSingleVariableResults(variable, entry.Item1, GeoPoint.Entity).ToList();

                            // VariableData receives the results, Length - 1 and the line colour;
                            // its PrunedData, ShortLength and MinMax feed the drawing below.
                            var lineData = new VariableData(variable, pResults, Length - 1, entry.Item2);
                            list.Add(lineData);

                            // Update segment data for value between current min max.
                            var currentPoint = pResults.FirstOrDefault(x => x.Date == GeoPoint.Date);
                            // Records the value at exactly GeoPoint.Date, or NaN when no result
                            // carries that date.
                            GeoPoint.VariableSegments.Add(new VariableSegmentData(lineData.Variable.VariableName, currentPoint?.Value ?? double.NaN, entry.Item2));

                            // Each line feeds two corners into the shared range: (start date, its
                            // lowest value) and (end date, its highest value). X therefore spans
                            // the date window and y spans the extremes of the lines.
                            minMax.SetMinMax(minXTime, lineData.MinMax.YMin);
                            minMax.SetMinMax(maxXTime, lineData.MinMax.YMax);
                        }
                    }
                }
                else
                {
                    /// In case of not by entity, one varible will get one line.
                    foreach (var entry in GeoPoint.Variables)
                    {
                        var pResults = GeoPoint.DataFactory.GetSingleVariableResults(entry, GeoPoint.Entity, GeoPoint.ParentEntity).ToList();

                        var lineData = new VariableData(entry, pResults, Length - 1, entry.SeriesLineColor);
                        list.Add(lineData);

                        // Update segment data for value between min max.
                        var currentPoint = pResults.FirstOrDefault(x => x.Date == GeoPoint.Date);
                        GeoPoint.VariableSegments.Add(new VariableSegmentData(lineData.Variable.VariableName, currentPoint?.Value ?? double.NaN, entry.SeriesLineColor));

                        minMax.SetMinMax(minXTime, lineData.MinMax.YMin);
                        minMax.SetMinMax(maxXTime, lineData.MinMax.YMax);
                    }
                }

                // When there is no usable range, a placeholder square filled with
                // GeoShape.emptyBrush is added only if empty points are requested. Either way no
                // lines or date marker are drawn.
                if (!minMax.isValid())
                {
                    if (showEmptyPoints)
                        drawingGroup.Children.Add(CreateEmptyLineChartGeometry(GeoShape.emptyBrush));
                    return drawingGroup;
                }

                // The white background square with a black border is added first so that
                // everything else is painted over it.
                drawingGroup.Children.Add(CreateEmptyLineChartGeometry(System.Windows.Media.Brushes.White));

                var pointsList = new List<LineSegment>();
                // Lines are drawn in descending order of their highest value, so lines that reach
                // lower are painted later and stay visible over taller ones.
                foreach (var lineData in list.OrderByDescending(x => x.MinMax.YMax))
                {
                    if (lineData.isValid())
                    {
                        var brush = new SolidColorBrush(lineData.Color);

                        foreach (var item in lineData.PrunedData)
                        {
                            // A null segment (missing date or NaN value) ends the current run. The
                            // points gathered so far are drawn as one polyline and a new run
                            // starts, which leaves a gap.
                            var segment = VariableResultToLineSegment(item, minMax, lineData.ShortLength);
                            if (segment == null)
                            {
                                /// Draw current line if point is bad.
                                AddPolyline(drawingGroup, ref pointsList, brush);
                            }
                            else
                            {
                                pointsList.Add(segment);
                            }
                        }

                        // Draw after finish current line.
                        AddPolyline(drawingGroup, ref pointsList, brush);
                    }
                }


                // Draw current point time
                var timeLines = new List<LineSegment>();
                // The marker's x is 95 percent of Length times the date's position in the window,
                // clamped at 0. With Length 21 and a date halfway through, x is 21 × 0.95 × 0.5 ≈
                // 9.98, and the marker runs from y 0 to Length.
                var minTime = GeoPoint.Date.ToOADate();
                var minRatio = minMax.XRatio(minTime);
                var minX = Length * 0.95 * minRatio;
                minX = Math.Max(0, minX);
                timeLines.Add(new LineSegment(new Point(minX, Length), true));
                drawingGroup.Children.Add(CreatePolyLineGeometry(timeLines, new Point(minX, 0), System.Windows.Media.Brushes.Black));
            } // end if check variable.
            return drawingGroup;
        }

        /// <summary>
        /// Takes the list by ref so it can hand back a fresh empty list, into which the caller
        /// gathers the next run.
        /// </summary>
        private void AddPolyline(DrawingGroup dg, ref List<LineSegment> list,
            SolidColorBrush brush)
        {
            // An empty run, for example after two bad points in a row, draws nothing.
            if (list.Count == 0)
                return;
            if (list.Count > 1)
            {
                // With two or more points, the first becomes the figure's start and the rest
                // become its line segments.
                var first = list[0].Point;
                var points = list.Skip(1).ToList();
                if (isFillLine)
                {
                    // Fill mode adds a drop from the last point to y 1 and a return to below the
                    // first point, so the filled shape reaches the baseline.
                    points.Add(new LineSegment(new Point(points.Last().Point.X, 1), true));
                    points.Add(new LineSegment(new Point(first.X, 1), true));
                }
                dg.Children.Add(CreatePolyLineGeometry(points, first, brush));
            }
            else
            {
                // Move last point to the bottom and render.
                var p = new Point(list[0].Point.X, 1);
                // A single point has nothing to join, so a vertical stroke is drawn from (x, 1) on
                // the baseline up to that point.
                dg.Children.Add(CreatePolyLineGeometry(list, p, brush));
            }
            list = new List<LineSegment>();
        }

        /// <summary>
        /// Convert value and date to LineSegment.
        /// </summary>
        public LineSegment VariableResultToLineSegment(VariableResult item, GeoMinMax minMax, double length)
        {
            // Based on minMax, converting to correct shape data
            if (item.Date == DateTime.MinValue)
                return null;

            // X is the date's position in the window times length, and y is the value's position
            // times length - 6, shifted by 2 and 3. With length 20, an x ratio of 0.5 and a y
            // ratio of 1, the point is (12, 17).
            double angle = minMax.XRatio(item.Date.ToOADate()) * length;
            // (length - 6) is height, 6 is margin for legend text, start on current (x,0)
            double norm = minMax.YRatio(item.Value) * (length - 6);

            if (item.IsNaN())
                return null;

            return !item.IsNaN() ? new LineSegment(new Point(angle + 2, norm + 3), true) // add 2 for the left/top border.
                : new LineSegment(new Point(angle + 2, 3), true);
        }

        /// <summary>
        /// Draws one open path from start through the given points with a 1-pixel pen in the given
        /// brush; in fill mode the same brush also fills it.
        /// </summary>
        private GeometryDrawing CreatePolyLineGeometry(List<LineSegment> lines, Point start, System.Windows.Media.Brush brush)
        {
            var outRect = new RectangleGeometry() { Rect = new System.Windows.Rect(new Point(0, 0), new Point(Length, Length)) };
            var rGroup = new GeometryGroup();
            rGroup.Children.Add(outRect);

            var dr = new GeometryDrawing(isFillLine ? brush : System.Windows.Media.Brushes.Transparent,
                new System.Windows.Media.Pen(brush, 1), rGroup);
            var pGeometry = new PathGeometry();
            var figures = new PathFigureCollection();
            var pFigure = new PathFigure(start, lines, false);
            figures.Add(pFigure);
            pGeometry.Figures = figures;
            dr.Geometry = pGeometry;

            return dr;
        }

        /// <summary>
        /// Builds a square covering the whole Length by Length area with a 1-pixel black border. It
        /// serves as the white chart background or as the placeholder filled with
        /// GeoShape.emptyBrush.
        /// </summary>
        internal GeometryDrawing CreateEmptyLineChartGeometry(SolidColorBrush brush)
        {

            var outRect = new RectangleGeometry() { Rect = new System.Windows.Rect(new Point(0, 0), new Point(Length, Length)) };
            var rGroup = new GeometryGroup();
            rGroup.Children.Add(outRect);

            var dr = new GeometryDrawing(brush, new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1), rGroup);
            return dr;
        }

    }
}
