/*
 * Renders the well symbol for a map point into a PixelMap bitmap. Initialize must run first,
 * because it stores the GeoPoint and radius and works out the pixel size Length that the other
 * members read. GetPixelMap asks the workspace for the symbol canvas of the point entity's first
 * completion and rasterizes it through ShapeToPixelMap. GetSelectedPixelMap draws an orange square
 * outline of the same size from the ShapeStyles resource dictionary. Key and GetPixelMap both read
 * the first completion with First(), so an entity with no completions makes them throw.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Series;
using PixelMap = Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Bitmap.PixelMap;

namespace Velroren.Production.Ofm.Charts.Mapping.Shape
{
    public class GeoWellSymbol : GeoShape
    {
        /// <summary>
        /// Loaded once per instance in the constructor; GetSelectedPixelMap takes its "square"
        /// shape from this dictionary.
        /// </summary>
        internal readonly ResourceDictionary ResourceDictionary;

        public override bool IsChart { get { return false; } }
        internal string Shape { get; }

        public GeoWellSymbol(int value, string displayName, int rotateDegrees) : base(value, displayName, rotateDegrees)
        {
            Shape = displayName;
            ResourceDictionary = new ResourceDictionary { Source = new System.Uri("pack://application:,,,/Velroren.Production.Ofm.Charts.Mapping;component/Resources/ShapeStyles.xaml", System.UriKind.RelativeOrAbsolute) };
        }

        public override void Initialize(GeoPoint point, int radius)
        {
            Point = point;
            Radius = radius;
            // The size is always odd, so the symbol has a centre pixel: radius 4 gives 9.
            Length = radius*2+1;
            if (point != null) IsSelected = point.IsSelected;
        }
        protected static IWorkspaceFacade WorkspaceService
        {
            get { return OfmServices.WorkspaceFacade; }
        }
        public override OfmPointType PointType
        {
            get
            {
                return OfmPointType.WellSymbol;
            }
        }
        public override bool LockColor { get { return Point.LockColor; } }
        /// <summary>
        /// Joins the first completion's SymbolId, the Radius and the SymbolColor hex, so symbols
        /// that match in all three get the same key.
        /// </summary>
        public override string Key { get { return "ws" + Point.Entity.Completions.First().SymbolId + Radius + Point.Entity.Completions.First().SymbolColor.GetHexString(); } }

        public override PixelMap GetPixelMap(bool showEmptyPoints, bool showHollow, GeoPoint point)
        {
            Canvas canvas = WorkspaceService.GetWellSymbolXaml(Point.Entity.Completions.First(), Length);
            // When the workspace returns no canvas there is nothing to rasterize, and the caller
            // gets null.
            if (canvas == null) return null;
            canvas.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            canvas.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            canvas.Width = Length;
            canvas.Height = Length;
            return ShapeToPixelMap(canvas, LockColor);
        }
        public override PixelMap GetSelectedPixelMap()
        {
            // Each call styles the shape as a transparent square with a 2 pixel orange stroke,
            // which is the outline for a selected point.
            System.Windows.Shapes.Shape shape = ResourceDictionary["square"] as System.Windows.Shapes.Shape;
            if (shape == null) return null;
            shape.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            shape.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            shape.Width = Length;
            shape.Height = Length;
            shape.Fill = Brushes.Transparent;
            shape.Stroke = Brushes.Orange;
            shape.StrokeThickness = 2;
            return GeoResourceShape.ShapeToPixelMap(shape, Length, true);
        }

        public PixelMap ShapeToPixelMap(Canvas canvas, bool lockColor)
        {
            canvas.Background = Brushes.Transparent;
            canvas.Margin = new Thickness(0);
            // Measure and Arrange lay out the canvas outside any visual tree; without them
            // ActualWidth and ActualHeight stay 0 and the bitmap would be empty.
            canvas.Measure(new Size(canvas.Width, canvas.Height));
            canvas.Arrange(new Rect(new Size(canvas.Width, canvas.Height)));
            // At 96 DPI one device-independent unit is one pixel, so a Length of 9 yields a 9 by 9
            // bitmap; Pbgra32 stores premultiplied BGRA.
            RenderTargetBitmap bmp = new RenderTargetBitmap((int)canvas.ActualWidth, (int)canvas.ActualHeight, 96, 96, PixelFormats.Pbgra32);
            bmp.Render((Visual)canvas);
            PixelMap pixelMap = new PixelMap((int)canvas.ActualWidth, (int)canvas.ActualHeight, lockColor);
            pixelMap.CopyPixels(bmp);
            canvas.Children.Remove((UIElement)canvas);

            return pixelMap;
        }
    }
}
