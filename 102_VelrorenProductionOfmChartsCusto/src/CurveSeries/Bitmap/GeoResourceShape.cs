using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;
using Canvas = System.Windows.Controls.Canvas;
using HorizontalAlignment = System.Windows.HorizontalAlignment;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;
using Shape = System.Windows.Shapes.Shape;
using Size = System.Windows.Size;
using Thickness = System.Windows.Thickness;
using VerticalAlignment = System.Windows.VerticalAlignment;

namespace Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap
{
    /// <summary>
    /// Marker shape drawn from a named Shape resource in ShapeStyles.xaml; the resource key is the
    /// lower-cased display name.
    /// </summary>
    public class GeoResourceShape : GeoShape
    {
        /// <summary>
        /// Resource dictionary with the shapes
        /// </summary>
        internal readonly ResourceDictionary resourceDictionary;

        /// <summary>
        /// Gets whether the shape is a chart or not
        /// </summary>
        public override bool IsChart
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the shape that will be drawn
        /// </summary>
        internal string Shape { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value">Unique identification</param>
        /// <param name="displayName">Shape name</param>
        /// <param name="rotateDegrees">Rotate the shape</param>
        public GeoResourceShape(int value, string displayName, int rotateDegrees) : base(value, displayName, rotateDegrees)
        {
            Shape = displayName;
            // Each instance loads its own dictionary, so the shape objects it hands out are not
            // shared with other GeoResourceShape instances.
            resourceDictionary = new ResourceDictionary
                                 {
                                     Source = new Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Mapping;component/Resources/ShapeStyles.xaml", UriKind.RelativeOrAbsolute)
                                 };
        }

        /// <summary>
        /// Initialize some variables of the shape to be generated
        /// </summary>
        /// <param name="point">One data point of a series</param>
        /// <param name="radius">Shape radius</param>
        public override void Initialize(ICurveSeriesItem point, int radius)
        {
            Radius = radius;
            // Length is odd so the shape has a centre pixel; radius 4 gives a 9x9 bitmap.
            Length = radius * 2 + 1;
            if (point != null)
            {
                IsSelected = point.IsSelected;
            }
        }

        /// <summary>
        /// Gets the point type of the shape
        /// </summary>
        public override OfmPointType PointType
        {
            get
            {
                // Maps the display name back to the point type by exact, case-sensitive string
                // match; any other name gives None.
                if (Shape == OfmPointType.Circle.ToString())
                {
                    return OfmPointType.Circle;
                }

                if (Shape == OfmPointType.Triangle.ToString())
                {
                    return OfmPointType.Triangle;
                }

                if (Shape == OfmPointType.Pyramid.ToString())
                {
                    return OfmPointType.Pyramid;
                }

                if (Shape == OfmPointType.Square.ToString())
                {
                    return OfmPointType.Square;
                }

                if (Shape == OfmPointType.Diamond.ToString())
                {
                    return OfmPointType.Diamond;
                }

                if (Shape == OfmPointType.Pentagon.ToString())
                {
                    return OfmPointType.Pentagon;
                }

                if (Shape == OfmPointType.Hexagon.ToString())
                {
                    return OfmPointType.Hexagon;
                }

                if (Shape == OfmPointType.Tetragram.ToString())
                {
                    return OfmPointType.Tetragram;
                }

                if (Shape == OfmPointType.Pentagram.ToString())
                {
                    return OfmPointType.Pentagram;
                }

                if (Shape == OfmPointType.Hexagram.ToString())
                {
                    return OfmPointType.Hexagram;
                }

                if (Shape == OfmPointType.X.ToString())
                {
                    return OfmPointType.X;
                }

                return OfmPointType.None;
            }
        }

        /// <summary>
        /// Gets whether the color representation will be locked
        /// </summary>
        public override bool LockColor
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a unique identification key for the shape
        /// </summary>
        public override string Key
        {
            get
            {
                // Cache key combines name and radius only, so colour, border and selection state
                // are not part of it and the first rendering for a key is reused for all.
                return $"{Shape}{Radius}";
            }
        }

        /// <summary>
        /// Get the PixelMap of this shape
        /// </summary>
        /// <param name="point">One data point of a series</param>
        /// <param name="border">Brush representing a color for the outline</param>
        /// <returns>PixelMap representing this shape</returns>
        public override PixelMap GetPixelMap(ICurveSeriesItem point, SolidColorBrush border)
        {
            // The resource Shape is mutated in place, so the properties set below carry over to
            // the next call for the same shape.
            var shape = resourceDictionary[Shape.ToLower()] as Shape;
            if (shape == null)
            {
                return null;
            }

            shape.HorizontalAlignment = HorizontalAlignment.Center;
            shape.VerticalAlignment = VerticalAlignment.Center;
            shape.Width = Length;
            shape.Height = Length;
            shape.Stroke = border;
            // A transparent border gets no stroke width so it does not take up pixels inside the
            // bitmap.
            shape.StrokeThickness = border.Color == Colors.Transparent ? 0 : 2;

            // Shape internal color
            shape.Fill = emptyBrush;
            return ShapeToPixelMap(shape, Length, LockColor);
        }

        /// <summary>
        /// Get the PixelMap of this shape, when it is selected
        /// </summary>
        /// <returns>PixelMap representing this shape</returns>
        public override PixelMap GetSelectedPixelMap()
        {
            var shape = resourceDictionary[Shape.ToLower()] as Shape;
            if (shape == null)
            {
                return null;
            }

            shape.HorizontalAlignment = HorizontalAlignment.Center;
            shape.VerticalAlignment = VerticalAlignment.Center;
            shape.Width = Length;
            shape.Height = Length;
            shape.Fill = Brushes.Transparent;
            shape.Stroke = Brushes.Orange;
            shape.StrokeThickness = 2;
            // Selection outlines keep their own orange, so the colour is locked.
            return ShapeToPixelMap(shape, Length, true);
        }

        /// <summary>
        /// Render a shape into a PixelMap
        /// </summary>
        /// <param name="element">Shape</param>
        /// <param name="length">Width and Height of the shape</param>
        /// <param name="lockColor">Indicates if the colors will be mixed</param>
        /// <returns>A PixelMap result of the shape rendering</returns>
        public static PixelMap ShapeToPixelMap(Shape element, double length, bool lockColor)
        {
            var w = new Canvas
                    {
                        Width = length,
                        Height = length,
                        Margin = new Thickness(0.0),
                        Background = Brushes.Transparent
                    };
            w.Children.Add(element);

            PixelMap map;
            try
            {
                w.Measure(new Size(w.Width, w.Height));
                w.Arrange(new Rect(new Size(w.Width, w.Height)));
                // Pbgra32 at 96 dpi gives one int per pixel, matching the int array in PixelMap.
                var renderBitmap = new RenderTargetBitmap((int)w.ActualWidth, (int)w.ActualHeight, 96.0, 96.0, PixelFormats.Pbgra32);
                renderBitmap.Render(w);

                map = new PixelMap((int)w.ActualWidth, (int)w.ActualHeight, lockColor);
                map.CopyPixels(renderBitmap);
            }
            catch
            {
                map = null;
            }

            // The shape is detached so it can be added to another Canvas on the next call; a WPF
            // element can have only one parent.
            w.Children.Remove(element);
            return map;
        }
    }
}
