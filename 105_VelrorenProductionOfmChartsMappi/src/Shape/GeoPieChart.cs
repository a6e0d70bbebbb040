/*
 * Draws a point's variable segments as a pie of coloured wedges and rasterises it into a pixel
 * map. Initialize stores the point and radius that Key, GetPixelMap and CreatePieChart later read,
 * so it must run before them. CreatePieChart builds a DrawingImage from one wedge per segment
 * using CreateArcPathGeometry. When the total is NaN or zero, or one segment holds the whole
 * share, it draws a single disc from CreateEmptyPieChartGeometry instead. GetPixelMap renders that
 * image at 96 DPI and copies its pixels into a PixelMap.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using PixelMap = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap.PixelMap;

namespace Velroren.Production.Ofm.Charts.Mapping.Shape
{
    public class GeoPieChart : GeoShape
    {
        /// <summary>
        /// Loaded from the ShapeStyles.xaml pack resource each time an instance is constructed;
        /// GetSelectedPixelMap takes its circle shape from here.
        /// </summary>
        internal readonly ResourceDictionary resourceDictionary;

        public override bool IsChart => true;

        internal List<VariableSegmentData> ChartData { get; set; }

        public override OfmPointType PointType => OfmPointType.Shape0;

        public GeoPieChart(int value, string displayName, int rotateDegrees) : base(value, displayName, rotateDegrees)
        {
            resourceDictionary = new ResourceDictionary {Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Mapping;component/Resources/ShapeStyles.xaml", UriKind.RelativeOrAbsolute)};
        }

        public override void Initialize(GeoPoint point, int radius)
        {
            Point = point;
            Radius = radius;
            // The side is always odd, so the centre (Radius, Radius) lands on a middle pixel; for
            // example, radius 5 gives a side of 11.
            Length = Radius * 2 + 1;
            // Key reads ChartData, while CreatePieChart reads Point.VariableSegments directly;
            // both come from the point passed here.
            ChartData = Point?.VariableSegments;
        }

        public override bool LockColor => true;

        /// <summary>
        /// Builds the key from each non-NaN segment's whole-percent share plus the radius. For
        /// example, at radius 5, segments whose value minus the minimum is 1 and 2 against a sum of
        /// 3 give "pie33|66|5".
        /// </summary>
        public override string Key
        {
            get
            {
                var keyStr = string.Empty;
                var minValue = ChartData.MinValue();
                var sum = ChartData.Total(minValue);
                foreach (var seg in ChartData)
                {
                    if (seg.IsNaN()) continue;

                    // The int cast truncates, so shares that differ by less than one percent can
                    // produce the same key; for example, 66.67 becomes 66.
                    var n = (int)((seg.Value - minValue) * 100 / sum);
                    keyStr += n + "|";
                }

                return "pie" + keyStr + Radius;
            }
        }

        public override PixelMap GetPixelMap(bool showEmptyPoints, bool showHollow, GeoPoint point)
        {
            var image = new Image
            {
                Source = CreatePieChart(showEmptyPoints)
            };

            // Arrange gives the Image its size before rendering. With the Image's default Uniform
            // stretch, the drawing's bounds are scaled to fill the Length square, so geometry
            // coordinates set proportions rather than exact pixels.
            image.Arrange(new Rect(new Size(Length, Length)));
            var drawingBitmap = new RenderTargetBitmap(Length, Length, 96d, 96d, PixelFormats.Pbgra32);
            drawingBitmap.Render(image);
            var pixelMap = new PixelMap(Length, Length, LockColor);
            pixelMap.CopyPixels(drawingBitmap);
            return pixelMap;
        }

        /// <summary>
        /// The selection ring is the dictionary's circle, hollow with a 2-pixel orange stroke and
        /// sized to Length. Returns null when that resource is missing or not a Shape.
        /// </summary>
        public override PixelMap GetSelectedPixelMap()
        {
            if (!(this.resourceDictionary["circle"] is System.Windows.Shapes.Shape shape)) return null;
            shape.HorizontalAlignment = HorizontalAlignment.Center;
            shape.VerticalAlignment = VerticalAlignment.Center;
            shape.Width = Length;
            shape.Height = Length;
            shape.Fill = Brushes.Transparent;
            shape.Stroke = Brushes.Orange;
            shape.StrokeThickness = 2;
            return GeoResourceShape.ShapeToPixelMap(shape, Length, true);
        }

        /// <summary>
        /// Returns an image in one of three forms. A NaN or zero total gives an empty image, or a
        /// grey disc when showEmptyPoints is set. A segment holding the whole share gives one disc
        /// in its colour. Otherwise it draws one wedge per non-NaN segment, clockwise from twelve
        /// o'clock.
        /// </summary>
        internal DrawingImage CreatePieChart(bool showEmptyPoints)
        {
            var segments = Point.VariableSegments;
            var res = new DrawingImage();
            var dg = new DrawingGroup();
            res.Drawing = dg;
            var minValue = segments.MinValue();
            var sum = segments.Total(minValue);

            #region Special case: Pie value is NaN, we don't want to add any value to the drawingGroup.
            // With a NaN total no share can be computed, so at most the grey placeholder is drawn.
            if (double.IsNaN(sum))
            {
                if (showEmptyPoints)
                {
                    dg.Children.Add(CreateEmptyPieChartGeometry(emptyBrush, Radius));
                }
                return res;
            }
            #endregion

            #region Special case: Sum of all value is 0, which means devision by 0, we don't want to add any value to the drawingGroup.
            if (MathUtility.IsEqual(0, sum))
            {
                if (showEmptyPoints)
                {
                    dg.Children.Add(CreateEmptyPieChartGeometry(emptyBrush, Radius));
                }
                return res;
            }
            #endregion

            #region Special case: When pie has only one value, circle should be given rather than drawing pie.

            foreach (var segment in segments)
            {
                var ratio = segment.Value - minValue;
                var sbrush = new SolidColorBrush(segment.Color);

                // An arc that starts and ends at the same point draws nothing, so a segment taking
                // the whole total is drawn as a plain disc in its colour rather than as a
                // 360-degree wedge.
                if (MathUtility.IsEqual(ratio / sum, 1D))
                {
                    dg.Children.Add(CreateEmptyPieChartGeometry(sbrush, Radius));
                    return res;
                }
            }

            #endregion
            #region Normal case: Adding chart with valid pie chart values

            // Wedges start at top centre (Radius, 0), and the angle accumulates in radians from
            // there.
            var start = new Point(Radius, 0);
            const double oneDegree = Math.PI/180;
            var radians = 0D;
            var mod = Radius;

            for (var i = 0; i < segments.Count; i++)
            {
                if (segments[i].IsNaN())
                {
                    continue;
                }

                var ratio = segments[i].Value - minValue;
                var sbrush = new SolidColorBrush(segments[i].Color);
                var value = ratio / sum;
                Point arcPoint;
                var deg = 360 * value;
                // Forcing the last index to end at (Radius, 0) closes the pie at its starting
                // point, regardless of rounding in the accumulated angle.
                if (i + 1 == segments.Count)
                {
                    arcPoint = new Point(Radius, 0);
                }
                else
                {
                    // The angle is measured clockwise from twelve o'clock with y pointing down.
                    // For example, radius 10 and a first share of 0.25 give 90 degrees and pi/2
                    // radians, so x = 1*10+10 = 20 and y = 10-0 = 10, the right-hand middle point.
                    radians += oneDegree * deg;
                    var x = Math.Sin(radians) * Radius + Radius;
                    var y = Radius - Math.Cos(radians) * Radius;
                    arcPoint = new Point(x, y);
                }

                // Shares over half the circle need the large-arc flag; without it, ArcSegment
                // takes the shorter of the two arcs between the same points.
                dg.Children.Add(CreateArcPathGeometry(sbrush, start, arcPoint, deg > 180, mod));

                start = arcPoint;
            }

            #endregion
            return res;
        }

        /// <summary>
        /// Builds one wedge: from the centre (radius, radius) to startPoint, then a clockwise arc
        /// of the given radius to arcPoint, then back to the centre.
        /// </summary>
        internal static GeometryDrawing CreateArcPathGeometry(Brush brush, Point startPoint, Point arcPoint, bool isLargeArc, int radius)
        {
            var centerPoint = new Point(radius,radius);
            var result = new GeometryDrawing
            {
                Brush = brush,
                Pen = new Pen(Brushes.Black, 1)
            };

            var pathGeometry = new PathGeometry();
            var pathfigure = new PathFigure {StartPoint = centerPoint};
            // Passing false for isStroked leaves both straight sides unpainted by the black pen,
            // so only the outer arc is outlined while the fill still covers the whole wedge.
            var startLineSegment = new LineSegment(startPoint,false);
            var arcSegment = new ArcSegment
            {
                SweepDirection = SweepDirection.Clockwise,
                Size = new Size(radius, radius),
                Point = arcPoint,
                IsLargeArc = isLargeArc
            };

            var endLineSegment = new LineSegment(centerPoint,false);
            result.Geometry = pathGeometry;
            pathGeometry.Figures.Add(pathfigure);
            pathfigure.Segments.Add(startLineSegment);
            pathfigure.Segments.Add(arcSegment);
            pathfigure.Segments.Add(endLineSegment);
            return result;
        }

        /// <summary>
        /// Builds the disc used for placeholders and single-value pies from two figures. Each runs
        /// from the centre (radius, radius) to top centre (radius, 0), one sweeping clockwise and
        /// one counterclockwise.
        /// </summary>
        internal static GeometryDrawing CreateEmptyPieChartGeometry(Brush brush, int radius)
        {
            var centerPoint = new Point(radius, radius);
            var result = new GeometryDrawing
            {
                Brush = brush,
                Pen = new Pen(Brushes.Black, 1)
            };

            var pathGeometry = new PathGeometry();
            var pathfigure = new PathFigure { StartPoint = centerPoint };
            var pathfigure1 = new PathFigure { StartPoint = centerPoint };
            // The endpoints are radius apart, exactly the diameter of an arc sized radius/2, so
            // each arc is a semicircle. The two halves together close a circle, which
            // GetPixelMap's stretch then scales to the bitmap.
            var arcSegment = new ArcSegment
            {
                SweepDirection = SweepDirection.Clockwise,
                RotationAngle = 0,
                Size = new Size(radius / 2.0, radius / 2.0),
                Point = new Point(radius,0),
                IsLargeArc = true,
                IsSmoothJoin = true
            };
            var arcSegment2 = new ArcSegment
            {
                SweepDirection = SweepDirection.Counterclockwise,
                RotationAngle = 0,
                Size = new Size(radius / 2.0, radius / 2.0),
                Point = new Point(radius, 0),
                IsLargeArc = true,
                IsSmoothJoin = true
            };

            result.Geometry = pathGeometry;
            pathGeometry.Figures.Add(pathfigure);
            pathGeometry.Figures.Add(pathfigure1);
            pathfigure.Segments.Add(arcSegment);
            pathfigure1.Segments.Add(arcSegment2);
            return result;
        }
    }
}
