/*
 * Renders one marker shape into a pixel map, taken from the ShapeStyles.xaml resource dictionary
 * under the lower-cased display name. Initialize sets the radius and bitmap side that GetPixelMap,
 * GetSelectedPixelMap and Key read, and copies the point's selection flag. Both pixel-map methods
 * restyle the looked-up Shape and pass it to ShapeToPixelMap. ShapeToPixelMap lays the shape out
 * on a temporary canvas, renders it at 96 DPI and copies the pixels; GeoPieChart also uses it for
 * its selection ring.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.Charts.Mapping.GeoSeries;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Common.Series;
using PixelMap = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap.PixelMap;

namespace Velroren.Production.Ofm.Charts.Mapping.Shape
{
    public class GeoResourceShape : GeoShape
    {
        internal readonly ResourceDictionary resourceDictionary;
        public override bool IsChart => false;

        /// <summary>
        /// Equals the display name; it is used both as the resource key, in lower case, and in Key.
        /// </summary>
        internal string Shape { get; }

        public GeoResourceShape(int value, string displayName, int rotateDegrees) : base(value, displayName, rotateDegrees)
        {
            this.Shape = displayName;
            resourceDictionary = new ResourceDictionary { Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Mapping;component/Resources/ShapeStyles.xaml", UriKind.RelativeOrAbsolute) };
        }

        /// <summary>
        /// The point itself is not stored here; a null point leaves IsSelected unchanged.
        /// </summary>
        public override void Initialize(GeoPoint point, int radius)
        {
            Radius = radius;
            Length = radius * 2 + 1;
            if (point != null)
            {
                IsSelected = point.IsSelected;
            }
        }

        /// <summary>
        /// Matches only when the display name equals one of the OfmPointType names Shape0 to
        /// Shape10; any other name, such as "Circle", gives None.
        /// </summary>
        public override OfmPointType PointType
        {
            get
            {
                if (this.Shape == OfmPointType.Shape0.ToString()) return OfmPointType.Shape0;
                if (this.Shape == OfmPointType.Shape1.ToString()) return OfmPointType.Shape1;
                if (this.Shape == OfmPointType.Shape2.ToString()) return OfmPointType.Shape2;
                if (this.Shape == OfmPointType.Shape3.ToString()) return OfmPointType.Shape3;
                if (this.Shape == OfmPointType.Shape4.ToString()) return OfmPointType.Shape4;
                if (this.Shape == OfmPointType.Shape5.ToString()) return OfmPointType.Shape5;
                if (this.Shape == OfmPointType.Shape6.ToString()) return OfmPointType.Shape6;
                if (this.Shape == OfmPointType.Shape7.ToString()) return OfmPointType.Shape7;
                if (this.Shape == OfmPointType.Shape8.ToString()) return OfmPointType.Shape8;
                if (this.Shape == OfmPointType.Shape9.ToString()) return OfmPointType.Shape9;
                if (this.Shape == OfmPointType.Shape10.ToString()) return OfmPointType.Shape10;
                return OfmPointType.None;
            }
        }

        public override bool LockColor => false;

        /// <summary>
        /// For example, "Circle" at radius 5 gives "Circle5".
        /// </summary>
        public override string Key => this.Shape + Radius;

        public override PixelMap GetPixelMap(bool showEmptyPoints, bool showHollow, GeoPoint point)
        {
            // The ResourceDictionary indexer gives null for a missing key, so a missing resource
            // or a non-Shape value both return null.
            if (!(this.resourceDictionary[this.Shape.ToLower()] is System.Windows.Shapes.Shape shape)) return null;
            shape.HorizontalAlignment = HorizontalAlignment.Center;
            shape.VerticalAlignment = VerticalAlignment.Center;
            shape.Width = Length;
            shape.Height = Length;
            // Hollow markers show only a grey outline and filled ones only a grey fill, both using
            // the half-transparent emptyBrush.
            if (showHollow)
            {
                shape.Stroke = emptyBrush;
                shape.Fill = Brushes.Transparent;
            }
            else
            {
                shape.Stroke = Brushes.Transparent;
                shape.Fill = emptyBrush;
            }

            return ShapeToPixelMap(shape, Length, LockColor);
        }

        /// <summary>
        /// Draws the orange selection outline in the marker's own shape, unlike GeoPieChart, which
        /// always uses the circle.
        /// </summary>
        public override PixelMap GetSelectedPixelMap()
        {
            if (!(this.resourceDictionary[this.Shape.ToLower()] is System.Windows.Shapes.Shape shape)) return null;
            shape.HorizontalAlignment = HorizontalAlignment.Center;
            shape.VerticalAlignment = VerticalAlignment.Center;
            shape.Width = Length;
            shape.Height = Length;
            shape.Fill = Brushes.Transparent;
            shape.Stroke = Brushes.Orange;
            shape.StrokeThickness = 2;
            return ShapeToPixelMap(shape, Length, true);
        }

        public static PixelMap ShapeToPixelMap(System.Windows.Shapes.Shape element, double length, bool lockColor )
        {
            PixelMap result;
            // The canvas fixes the render area to a length-by-length square, and its transparent
            // background keeps pixels outside the shape transparent.
            var canvas = new Canvas { Width = length, Height = length, Margin = new Thickness(0), Background = Brushes.Transparent };
            canvas.Children.Add(element);
            try
            {
                // Measure and Arrange must run before rendering, otherwise ActualWidth and
                // ActualHeight stay zero and the bitmap has no size.
                canvas.Measure(new Size(canvas.Width, canvas.Height));
                canvas.Arrange(new Rect(new Size(canvas.Width, canvas.Height)));
                // Fractional sizes are truncated; for example, 11.7 becomes 11.
                var drawingBitmap = new RenderTargetBitmap((int)canvas.ActualWidth, (int)canvas.ActualHeight, 96d, 96d, PixelFormats.Pbgra32);
                drawingBitmap.Render(canvas);

                result = new PixelMap((int)canvas.ActualWidth, (int)canvas.ActualHeight, lockColor);
                result.CopyPixels(drawingBitmap);
            }
            catch
            {
                // Any layout or rendering exception yields null, the same result callers get for a
                // missing resource.
                result = null;
            }
            // A WPF element can have only one parent, so the shape is detached from the temporary
            // canvas, which lets the same instance be added to a new canvas on a later call.
            canvas.Children.Remove(element);
            return result;
        }


    }
}
