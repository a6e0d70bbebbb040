/*
 * Draws a stacked column or bar for one map point from the point's VariableSegments, then renders
 * it into a pixel map. Initialize stores those segments in ChartData. CreateStackedChart offsets
 * each value by the smallest one, divides by the total, and stacks coloured rectangles whose
 * heights are those shares of Length. A positive RotateDegrees turns the drawing about its centre,
 * and Key encodes the shares as whole percents so ShapeManager can reuse matching charts.
 */
using OfmBubbleSeries = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace Velroren.Production.Ofm.Charts.Mapping.Shape
{
    public class GeoStackedChart : GeoShape
    {
        internal readonly ResourceDictionary resourceDictionary;
        public override bool IsChart => true;

        /// <summary>
        /// Holds the point's VariableSegments list, which GeoLineChart.CreateLineChart fills; the
        /// reference is stored, not copied.
        /// </summary>
        internal List<VariableSegmentData> ChartData { get; set; }

        public override OfmPointType PointType => OfmPointType.GeoChart;

        public GeoStackedChart(int value, string displayName, int rotateDegrees) : base(value, displayName, rotateDegrees)
        {
            resourceDictionary = new ResourceDictionary() { Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Mapping;component/Resources/ShapeStyles.xaml", UriKind.RelativeOrAbsolute) };
        }

        public override void Initialize(GeoPoint point, int radius)
        {
            Point = point;
            Radius = radius;
            Length = (radius * 2 + 1);
            ChartData = point?.VariableSegments;
        }

        public override bool LockColor => true;

        /// <summary>
        /// Always returns a new pixel map, even when CreateStackedChart yields a group with no
        /// children.
        /// </summary>
        public override OfmBubbleSeries.PixelMap GetPixelMap(bool showEmptyPoints, bool showHollow, GeoPoint point)
        {
            var image = new Image() { Source = CreateChart(showEmptyPoints)};

            image.Arrange(new System.Windows.Rect(new System.Windows.Size(Length, Length)));
            var bitmap = new RenderTargetBitmap(Length, Length, 96d, 96d, PixelFormats.Pbgra32);
            bitmap.Render(image);
            var pixelMap = new OfmBubbleSeries.PixelMap(Length, Length, LockColor);
            pixelMap.CopyPixels(bitmap);

            return pixelMap;
        }

        public override string Key
        {
            get
            {
                var colorKey = string.Empty;
                var minValue = ChartData.MinValue();
                var sum = ChartData.Total(minValue);

                // Update the key to cache all 
                foreach (var item in ChartData)
                {
                    if (!item.IsNaN())
                    {
                        // Each share is truncated to a whole percent. With a minimum of 2 and a
                        // total of 9, a value of 5 gives (3 × 100) / 9 = 33.3, stored as "33|".
                        // Charts whose shares truncate alike and whose radius matches share one
                        // cache entry.
                        int per = (int)(((item.Value - minValue) * 100) / sum);
                        colorKey += (per + "|");
                    }
                }

                // The prefix keeps rotated charts ("sbar") apart from upright ones ("scol"), since
                // their images differ.
                if (RotateDegrees > 0)
                    return "sbar" + colorKey + Radius;
                else
                    return "scol" + colorKey + Radius;
            }
        }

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

        public DrawingImage CreateChart(bool showEmptyPoints)
        {
            var chart = CreateStackedChart(showEmptyPoints);

            // The drawing turns about (Radius, Radius), the centre of the square; unlike the line
            // chart there is no earlier transform to keep.
            if (RotateDegrees > 0)
                chart.Transform = new RotateTransform(RotateDegrees, Radius, Radius);

            return new DrawingImage() { Drawing = chart };
        }

        internal DrawingGroup CreateStackedChart(bool showEmptyPoints)
        {
            var drawingGroup = new DrawingGroup();
            RenderOptions.SetEdgeMode(drawingGroup, EdgeMode.Aliased);

            var minValue = ChartData.MinValue();
            var sum = ChartData.Total(minValue);
            // A NaN total, or one equal to zero, leaves nothing to divide by. The chart is then
            // the placeholder square when empty points are shown, and an empty group otherwise.
            if (double.IsNaN(sum))
            {
                if (showEmptyPoints)
                {
                    var geometry = CreateEmptyStackedChartGeometry(GeoShape.emptyBrush);
                    drawingGroup.Children.Add(geometry);
                }
                return drawingGroup;
            }
            if (MathUtility.IsEqual(0d, sum))
            {
                if (showEmptyPoints)
                {
                    var geometry = CreateEmptyStackedChartGeometry(GeoShape.emptyBrush);

                    drawingGroup.Children.Add(geometry);
                }
                return drawingGroup;
            }

            // Rectangles stack downward from y 0, each as wide as the square. With Length 21 and a
            // share of 0.25, a segment is 5.25 tall and the next one starts at that y. NaN
            // segments are skipped and take no space.
            double start = 0;
            foreach (var segment in ChartData)
            {
                if (!segment.IsNaN())
                {
                    var stackValue = segment.Value - minValue;
                    var brush = new SolidColorBrush(segment.Color);
                    var percent = stackValue / sum;
                    var segHeight = Length * percent;
                    var topLeft = new System.Windows.Point(0, start);
                    var size = new System.Windows.Size(Length, segHeight);
                    var rectangleGeometry = new RectangleGeometry() { Rect = new System.Windows.Rect(topLeft, size) };
                    var gGeometry = new GeometryGroup();
                    gGeometry.Children.Add(rectangleGeometry);
                    var dr = new GeometryDrawing(brush, new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1), gGeometry);
                    drawingGroup.Children.Add(dr);
                    start += segHeight;
                }
            }
            return drawingGroup;
        }

        /// <summary>
        /// Builds a full-size square filled with the given brush and a 1-pixel black border, used
        /// as the empty placeholder.
        /// </summary>
        internal GeometryDrawing CreateEmptyStackedChartGeometry(SolidColorBrush brush)
        {
            var outRect = new RectangleGeometry() { Rect = new System.Windows.Rect(new System.Windows.Point(0, 0), new System.Windows.Point(Length, Length)) };
            var rGroup = new GeometryGroup();
            rGroup.Children.Add(outRect);

            var dr = new GeometryDrawing(brush, new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1), rGroup);
            return dr;
        }
    }
}
