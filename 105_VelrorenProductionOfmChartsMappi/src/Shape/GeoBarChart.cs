/*
 * Draws a small column or bar chart for one map point and turns it into a PixelMap. Initialize
 * stores the point's segments and sizes a square of 2×radius+1 pixels. GetPixelMap then calls
 * CreateColumnChart, which calls BuildShapeDrawingGroup to draw one rectangle per non-NaN segment
 * over a background, rotates the result, and rasterizes it. Key encodes each segment's share of
 * the total plus the radius and orientation. GetSelectedPixelMap draws a separate orange square
 * outline the same size.
 */
using PixelMap = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap.PixelMap;
#region

using Velroren.Production.Ofm.Charts.Mapping.GeoSeries.OfmBubbleSeries;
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

#endregion


namespace Velroren.Production.Ofm.Charts.Mapping.Shape
{
    public class GeoBarChart : GeoShape
    {
        /// <summary>
        /// Shape styles loaded from the assembly's ShapeStyles.xaml; only its "square" entry is
        /// read, by GetSelectedPixelMap.
        /// </summary>
        internal readonly ResourceDictionary resourceDictionary;

        public override bool IsChart => true;

        internal List<VariableSegmentData> ChartData { get; set; }

        public override OfmPointType PointType => OfmPointType.ChartBar;

        public GeoBarChart(int value, string displayName, int rotateDegrees) : base(value, displayName, rotateDegrees)
        {           
            resourceDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Mapping;component/Resources/ShapeStyles.xaml", UriKind.RelativeOrAbsolute) };
        }

        public override void Initialize(GeoPoint point, int radius)
        {
            Point = point;
            Radius = radius;
            // An odd side length, for example radius 10 giving 21 pixels, so the square is centred
            // on (Radius, Radius).
            Length = Radius * 2 + 1;

            // Stays null when no point is given; Key and BuildShapeDrawingGroup read ChartData
            // without a null check, so Initialize must run with a point first.
            ChartData = Point?.VariableSegments;
        }     
        
        /// <summary>
        /// Left offset of the first bar; it is also subtracted from the width that the bars share.
        /// </summary>
        private const int sideSpace = 2;       

        public override bool LockColor => true;

        public override string Key
        {
            get
            {
                string key = string.Empty;
                var min = ChartData.MinValue();
                var total = ChartData.Total(min);
                foreach (VariableSegmentData segment in ChartData)
                {
                    if (!segment.IsNaN())
                    {
                        // Percent of total above the minimum, truncated: with min 2 and total 9, a
                        // value of 5 gives 3*100/9 = 33.
                        int current = (int)((segment.Value - min) * 100 / total);
                        key += current + "|";
                    }
                }
                // A zero angle draws upright columns and is tagged "col"; any other angle is
                // tagged "bar".
                return RotateDegrees == 0 ? "col" + key + Radius : "bar" + key + Radius;
            }
        }

        public override PixelMap GetPixelMap(bool showEmptyPoints, bool showHollow, GeoPoint point)
        {
            Image image = new Image
            {
                Source = CreateColumnChart(showEmptyPoints)
            };
            // The image has no layout parent, so it is arranged here to the Length square before
            // it is rendered.
            image.Arrange(new Rect(new Size(Length, Length)));

            RenderTargetBitmap bitmap = new RenderTargetBitmap(Length, Length, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(image);

            PixelMap pixelMap = new PixelMap(Length, Length, LockColor);
            pixelMap.CopyPixels(bitmap);

            return pixelMap;
        }

        public override PixelMap GetSelectedPixelMap()
        {
            // Returns null when the resource is missing or is not a Shape.
            if (!(resourceDictionary["square"] is System.Windows.Shapes.Shape shape))
                return null;

            shape.HorizontalAlignment = HorizontalAlignment.Center;
            shape.VerticalAlignment = VerticalAlignment.Center;
            shape.Width = Length;
            shape.Height = Length;
            shape.Fill = Brushes.Transparent;
            shape.Stroke = Brushes.Orange;
            shape.StrokeThickness = 2.0;

            return GeoResourceShape.ShapeToPixelMap(shape, Length, true);
        }

        internal DrawingImage CreateColumnChart(bool showEmptyPoints)
        {
            DrawingGroup drawingGroup = BuildShapeDrawingGroup(showEmptyPoints);
            if (RotateDegrees != 0)
            {
                // Rotates about (Radius, Radius), the centre of the Length square.
                drawingGroup.Transform = new RotateTransform(RotateDegrees, Radius, Radius);
            }

            DrawingImage drawingImage = new DrawingImage { Drawing = drawingGroup };
            return drawingImage;
        }
                    
        internal DrawingGroup BuildShapeDrawingGroup(bool showEmptyPoints)
        {
            DrawingGroup groupdrawing = new DrawingGroup();
            // Aliased edges keep the one-pixel outlines sharp after rasterizing.
            RenderOptions.SetEdgeMode(groupdrawing, EdgeMode.Aliased);

            double minvalue = ChartData.MinValue();
            double maxvalue = ChartData.MaxValue();

            double yunits = ChartData.Total(minvalue);
            int numbar = ChartData.Count;

            // Bars reach at most 95% of the square's height.
            double drawingHeight = Length * 0.95;

            // A NaN total or no segments draws only the empty background, and nothing at all
            // unless showEmptyPoints is set.
            if (double.IsNaN(yunits) || numbar == 0)
            {
                if (showEmptyPoints)
                {
                    GeometryDrawing rectangleemptydrawing = CreateEmptyBarChartGeometry(emptyBrush);                    
                    groupdrawing.Children.Add(rectangleemptydrawing);
                }

                return groupdrawing;
            }
            if (MathUtility.IsEqual(0, yunits))
            {
                if (showEmptyPoints)
                {
                    GeometryDrawing rectangleemptydrawing = CreateEmptyBarChartGeometry(emptyBrush);                 
                    groupdrawing.Children.Add(rectangleemptydrawing);
                }
                return groupdrawing;
            }
            // A non-empty chart also gets the full-square background, drawn first so the bars
            // cover it.
            GeometryDrawing rectangledrawing = CreateEmptyBarChartGeometry(emptyBrush);
            groupdrawing.Children.Add(rectangledrawing);

            double unitX = sideSpace;

            foreach (VariableSegmentData segment in ChartData)
            {
                if (!segment.IsNaN())
                {
                    double unitamount = segment.Value - minvalue;
                    SolidColorBrush brush = new SolidColorBrush(segment.Color);

                    // Heights are scaled between min and max, so the smallest segment has height 0
                    // and the largest fills drawingHeight.
                    double ratyunit = unitamount / (maxvalue - minvalue);
                    double heightunit = drawingHeight * ratyunit;

                    // Integer division over all segments, NaN ones included: Length 21 with 3
                    // segments gives (21-2-2)/3 = 5 pixels.
                    int width = (Length - 2 - sideSpace) / numbar;

                    // Y is measured down from the top, so subtracting the height from Length
                    // anchors each bar on the bottom edge.
                    Point location = new Point(unitX, Length - heightunit);
                    Size size = new Size(width, heightunit);

                    RectangleGeometry rgeometry = new RectangleGeometry { Rect = new Rect(location, size) };

                    GeometryGroup ggeometry = new GeometryGroup();
                    ggeometry.Children.Add(rgeometry);

                    GeometryDrawing gdrawing = new GeometryDrawing(brush, new Pen(Brushes.Black, 1), ggeometry);
                    groupdrawing.Children.Add(gdrawing);

                    // Only drawn segments advance x, so a NaN segment leaves no gap.
                    unitX += width;
                }
            }
            return groupdrawing;
        }
        
        /// <summary>
        /// A full Length square filled with the given brush and outlined in 1-pixel black, used as
        /// the background.
        /// </summary>
        internal GeometryDrawing CreateEmptyBarChartGeometry(SolidColorBrush brush)
        {
            var rgeometry = new RectangleGeometry { Rect = new Rect(new Point(0.0, 0.0), new Point(Length, Length)) };
            var ggeometry = new GeometryGroup();
            ggeometry.Children.Add(rgeometry);

            return new GeometryDrawing(brush, new Pen(Brushes.Black, 1), ggeometry);
        }
    }
}
