using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// A stencil shape: the drawing of one kind of item, kept in stencil resource dictionaries
    /// under "stencil name/shape name". Offset gives the margins of the drawing, in percent of
    /// its size, that the item does not fill; ThreadSize the connection widths at top and bottom,
    /// in percent of the width. A drawing group titled "Fill" (Shape.Title) is drawn as the
    /// item's fill.
    /// </summary>
    [ContentProperty("Drawing")]
    public class Shape
    {
        public Shape()
        {
        }

        /// <summary>A shape of its own drawing, for an item that draws its icon in code.</summary>
        public Shape(Drawing drawing)
        {
            Drawing = drawing;
        }

        public static readonly DependencyProperty TitleProperty = DependencyProperty.RegisterAttached(
            "Title", typeof(string), typeof(Shape), new PropertyMetadata(null));

        public string Name { get; set; }

        public string StencilName { get; set; }

        public string Category { get; set; }

        /// <summary>Position of the shape in its palette.</summary>
        public int Index { get; set; }

        public Drawing Drawing { get; set; }

        /// <summary>The area of the drawing that holds the tubular volume, if any.</summary>
        public Geometry FillGeometry { get; set; }

        public Thickness Offset { get; set; }

        public ThreadSize ThreadSize { get; set; }

        /// <summary>The colour of the drawing that the item's background replaces.</summary>
        public Color MainColor { get; set; } = Colors.Gray;

        public static string GetTitle(DependencyObject element)
        {
            return (string)element.GetValue(TitleProperty);
        }

        public static void SetTitle(DependencyObject element, string value)
        {
            element.SetValue(TitleProperty, value);
        }

        /// <summary>The bounds of the drawing, or an empty rectangle without one.</summary>
        public Rect GetGeometryBounds()
        {
            return Drawing == null ? Rect.Empty : Drawing.Bounds;
        }

        /// <summary>The bounds less the offsets: the area the drawing fills.</summary>
        public Rect GetTargetBounds(Rect bounds)
        {
            return new Rect(
                bounds.X + (bounds.Width * Offset.Left / 100),
                bounds.Y + (bounds.Height * Offset.Top / 100),
                bounds.Width * (100 - Offset.Left - Offset.Right) / 100,
                bounds.Height * (100 - Offset.Top - Offset.Bottom) / 100);
        }

        /// <summary>The inverse of GetTargetBounds: the whole area of the drawing.</summary>
        public Rect GetOriginalBounds(Rect targetBounds)
        {
            var widthShare = (100 - Offset.Left - Offset.Right) / 100;
            var heightShare = (100 - Offset.Top - Offset.Bottom) / 100;
            if (widthShare <= 0 || heightShare <= 0)
            {
                return targetBounds;
            }

            var width = targetBounds.Width / widthShare;
            var height = targetBounds.Height / heightShare;
            return new Rect(
                targetBounds.X - (width * Offset.Left / 100),
                targetBounds.Y - (height * Offset.Top / 100),
                width,
                height);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
