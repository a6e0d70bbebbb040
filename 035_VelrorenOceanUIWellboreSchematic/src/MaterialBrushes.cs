/*
 * Builds a fixed set of fill brushes once, in the static constructor, and hands them out through
 * read-only properties, so every caller gets the same shared instances. Hatch patterns are vector
 * line geometries turned into small tiled drawing brushes by Create. Textures are image brushes
 * loaded from assembly resources by FromImage. Shaded fills are linear gradients whose reflect
 * spread repeats a short ramp. Create, CreateCasingBrush and the grid builder can also be called
 * on their own, and the pattern, grid and some gradient brushes are frozen and given render
 * caching hints.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Creates all the brushes as frozen objects.
    /// Note: This class exposes only selected brushes currently commonly used for given well bore images.
    /// </summary>
    public static class MaterialBrushes
    {
        /// <summary>
        /// Each brush field is assigned once in the static constructor below, which runs before any
        /// of these properties is first read, so the getters never return an unassigned field.
        /// </summary>
        private static readonly Brush horizontalZigzag;
        private static readonly Brush verticalZigzag;
        private static readonly Brush backwardDiagonal;
        private static readonly Brush forwardDiagonal;
        private static readonly Brush cross;
        private static readonly Brush gradient;
        private static readonly Brush gravel;
        private static readonly Brush cement;
        private static readonly Brush cement3D;
        private static readonly Brush tubingBrush;
        private static readonly Brush tubingFillBrush;
        private static readonly Brush limestone;
        private static readonly Brush water;
        private static readonly Brush land;
        private static readonly Brush sand;
        private static readonly Brush shale;
        /// <summary>
        /// The diagonal brushes are built from these geometries, and exposing them lets other
        /// brushes be made from the same 4 by 4 line pattern through Create.
        /// </summary>
        private static readonly GeometryGroup backwardDiagonalPattern;
        private static readonly GeometryGroup forwardDiagonalPattern;
        private static readonly Brush grid;

        /// <summary>
        /// Gets the horizontal zigzag.
        /// </summary>
        /// <value>The horizontal zigzag.</value>
        public static Brush HorizontalZigzag
        {
            get { return horizontalZigzag; }
        }

        /// <summary>
        /// Gets the vertical zigzag.
        /// </summary>
        /// <value>The vertical zigzag.</value>
        public static Brush VerticalZigzag
        {
            get { return verticalZigzag; }
        }

        /// <summary>
        /// Gets the backward diagonal.
        /// </summary>
        /// <value>The backward diagonal.</value>
        public static Brush BackwardDiagonal
        {
            get { return backwardDiagonal; }
        }

        /// <summary>
        /// Gets the forward diagonal.
        /// </summary>
        /// <value>The forward diagonal.</value>
        public static Brush ForwardDiagonal
        {
            get { return forwardDiagonal; }
        }

        /// <summary>
        /// Gets the cross.
        /// </summary>
        /// <value>The cross.</value>
        public static Brush Cross
        {
            get { return cross; }
        }

        /// <summary>
        /// Solid gradient Brush to be used for well bore casings.
        /// </summary>
        public static Brush Gradient
        {
            get { return gradient; }
        }

        /// <summary>
        /// Gets the grid.
        /// </summary>
        /// <value>The grid.</value>
        public static Brush Grid
        {
            get { return grid; }
        }

        /// <summary>
        /// Gets the gravel.
        /// </summary>
        /// <value>The gravel.</value>
        public static Brush Gravel
        {
            get { return gravel; }
        }

        /// <summary>
        /// Gets the cement.
        /// </summary>
        /// <value>The cement.</value>
        public static Brush Cement
        {
            get { return cement; }
        }

        /// <summary>
        /// Gets the cement3 d.
        /// </summary>
        /// <value>The cement3 d.</value>
        public static Brush Cement3D
        {
            get { return cement3D; }
        }

        /// <summary>
        /// Gets the tubing brush.
        /// </summary>
        /// <value>The tubing brush.</value>
        public static Brush TubingBrush
        {
            get { return tubingBrush; }
        }

        /// <summary>
        /// Gets the tubing fill brush.
        /// </summary>
        /// <value>The tubing fill brush.</value>
        public static Brush TubingFillBrush
        {
            get { return tubingFillBrush; }
        }

        /// <summary>
        /// Gets the limestone.
        /// </summary>
        /// <value>The limestone.</value>
        public static Brush Limestone
        {
            get { return limestone; }
        }

        /// <summary>
        /// Gets the water.
        /// </summary>
        /// <value>The water.</value>
        public static Brush Water
        {
            get { return water; }
        }

        /// <summary>
        /// Gets the land.
        /// </summary>
        /// <value>The land.</value>
        public static Brush Land
        {
            get { return land; }
        }

        /// <summary>
        /// Gets the sand.
        /// </summary>
        /// <value>The sand.</value>
        public static Brush Sand
        {
            get { return sand; }
        }

        /// <summary>
        /// Gets the shale.
        /// </summary>
        /// <value>The shale.</value>
        public static Brush Shale
        {
            get { return shale; }
        }

        /// <summary>
        /// Gets the backward diagonal pattern.
        /// </summary>
        /// <value>The backward diagonal pattern.</value>
        public static GeometryGroup BackwardDiagonalPattern
        {
            get { return backwardDiagonalPattern; }
        }

        /// <summary>
        /// Gets the forward diagonal pattern.
        /// </summary>
        /// <value>The forward diagonal pattern.</value>
        public static GeometryGroup ForwardDiagonalPattern
        {
            get { return forwardDiagonalPattern; }
        }

        static MaterialBrushes()
        {
            var bgBrush = Brushes.White;

            // Backward diagonal tile: the main line runs from the top-left to the bottom-right
            // corner of a 4 by 4 cell. The two copies shifted one tile width left and right let
            // the thick stroke near the other two corners also be drawn, so lines join across tile
            // edges.
            backwardDiagonalPattern = new GeometryGroup();
            backwardDiagonalPattern.Children.Add(new LineGeometry(new Point(0, 0), new Point(4, 4)));
            backwardDiagonalPattern.Children.Add(new LineGeometry(new Point(-4, 0), new Point(0, 4)));
            backwardDiagonalPattern.Children.Add(new LineGeometry(new Point(4, 0), new Point(8, 4)));

            // The same three lines mirrored top to bottom, so this hatch slopes the other way.
            forwardDiagonalPattern = new GeometryGroup();
            forwardDiagonalPattern.Children.Add(new LineGeometry(new Point(0, 4), new Point(4, 0)));
            forwardDiagonalPattern.Children.Add(new LineGeometry(new Point(-4, 4), new Point(0, 0)));
            forwardDiagonalPattern.Children.Add(new LineGeometry(new Point(4, 4), new Point(8, 0)));

            // Hatch tiles are 4 by 4 units with a 0.45-unit black pen on white, and Tile repeats
            // the cell unchanged, giving parallel diagonal stripes.
            backwardDiagonal = Create(BackwardDiagonalPattern, bgBrush, new Pen(Brushes.Black, 0.45), new Size(4, 4), TileMode.Tile);
            forwardDiagonal = Create(forwardDiagonalPattern, bgBrush, new Pen(Brushes.Black, 0.45), new Size(4, 4), TileMode.Tile);

            // These reuse the backward pattern and get their look from the tile mode alone. FlipX
            // mirrors every other column of tiles, so the diagonals alternate direction from left
            // to right. FlipY does the same for every other row, and FlipXY does both, turning the
            // stripes into a crossed pattern.
            horizontalZigzag = Create(BackwardDiagonalPattern, bgBrush, new Pen(Brushes.Black, 0.45), new Size(4, 4), TileMode.FlipX);
            verticalZigzag = Create(BackwardDiagonalPattern, bgBrush, new Pen(Brushes.Black, 0.45), new Size(4, 4), TileMode.FlipY);
            cross = Create(BackwardDiagonalPattern, bgBrush, new Pen(Brushes.Black, 0.45), new Size(4, 4), TileMode.FlipXY);

            // The explicit start and end points in the initializer replace the points derived from
            // the 90-degree angle. With the absolute mapping set below, they describe a 5-unit
            // vertical ramp from near-white to light gray.
            var gradientBrush = new LinearGradientBrush(
                new GradientStopCollection
                {
                    new GradientStop(Color.FromRgb(240, 240, 240), 0.0),
                    new GradientStop(Colors.LightGray, 1)
                },
                90)
            {
                SpreadMethod = GradientSpreadMethod.Repeat,
                StartPoint = new Point(0, 0),
                EndPoint = new Point(0, 5)
            };
            // This later assignment replaces the Repeat from the initializer, so each 5-unit band
            // is mirrored: light at y 0, gray at 5, light again at 10, and so on down the fill.
            gradientBrush.SpreadMethod = GradientSpreadMethod.Reflect;
            // Absolute mapping makes the band height a fixed number of units rather than a
            // fraction of the filled shape, so tall and short shapes show the same stripe spacing.
            gradientBrush.MappingMode = BrushMappingMode.Absolute;
            gradient = gradientBrush;

            // Texture brushes tile their image at its natural size, so the texture scale stays the
            // same however large the filled area is.
            gravel = FromImage("gravel.jpg");
            cement = FromImage("cement.jpg");
            cement3D = FromImage("cement3D.jpg");
            limestone = FromImage("limeStone.jpg");

            // Water replaces the tiling viewport with the whole bounding box, so one copy of the
            // image is stretched over each filled shape instead of being repeated.
            var waterBrush = FromImage("water.jpg");
            waterBrush.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;
            waterBrush.Viewport = new Rect(0, 0, 1, 1);
            water = waterBrush;

            land = FromImage("land.jpg");
            shale = FromImage("shale.jpg");
            sand = FromImage("sand.jpg");

            // With the default relative mapping, this ramp runs horizontally across half the width
            // of the filled shape, from light blue at the left edge to dark blue at the middle.
            var tubingFillGradientBrush = new LinearGradientBrush(
                new GradientStopCollection
                {
                    new GradientStop(Color.FromRgb(153, 168, 230), 0.0),
                    new GradientStop(Color.FromRgb(30, 49, 125), 1.0)
                },
                0)
                {
                    SpreadMethod = GradientSpreadMethod.Repeat,
                    StartPoint = new Point(0, 0),
                    EndPoint = new Point(0.5, 0)
                };
            // Reflect mirrors the ramp over the right half, so the fill is light at both edges and
            // darkest in the centre.
            tubingFillGradientBrush.SpreadMethod = GradientSpreadMethod.Reflect;
            tubingFillGradientBrush.Freeze();
            tubingFillBrush = tubingFillGradientBrush;
            tubingBrush = new SolidColorBrush(Color.FromRgb(125, 145, 223));

            // A 2000 by 2000 area with full lines every 40 units and finer lines halfway between
            // them.
            grid = CreateGridBrush(40, new Size(2000, 2000));
        }

        /// <summary>
        /// Loads an image from this assembly's Resources folder through a pack URI and wraps it in
        /// a brush that tiles the image at its own size.
        /// </summary>
        private static ImageBrush FromImage(string name)
        {
            // The assembly's full name starts with its simple name before the first comma, which
            // is the form the component path needs. A name with no matching resource makes the
            // image load throw, and because this runs from the static constructor the class then
            // fails to initialise.
            var uri = "pack://application:,,,/" + typeof(MaterialBrushes).Assembly.FullName.Split(',')[0] + ";component/Resources/" + name;
            var image = new BitmapImage(new Uri(uri));
                
            // An absolute viewport equal to the image width and height, in device-independent
            // units, makes each tile exactly one image.
            return new ImageBrush(image)
            {
                Viewport = new Rect(0, 0, image.Width, image.Height),
                ViewportUnits = BrushMappingMode.Absolute,
                TileMode = TileMode.Tile
            };
        }

        /// <summary>
        /// Creates the casing brush.
        /// </summary>
        /// <param name="od">The od.</param>
        /// <returns></returns>
        public static Brush CreateCasingBrush(double od)
        {
            // This is the same reflected half-width ramp as the tubing fill, but from gray to
            // white, with white reached at offset 0.4. Along the width it is gray at one edge,
            // white from 20% to 80%, and gray again at the other edge.
            var gradientBrush = new LinearGradientBrush(
                new GradientStopCollection
                {
                    new GradientStop(Color.FromRgb(200, 200, 200), 0.0),
                    new GradientStop(Colors.White, 0.4)
                },
                0)
                {
                    SpreadMethod = GradientSpreadMethod.Repeat,
                    StartPoint = new Point(0, 0),
                    EndPoint = new Point(0.5, 0)
                };
            gradientBrush.SpreadMethod = GradientSpreadMethod.Reflect;
            gradientBrush.Freeze();
            return gradientBrush;
        }

        /// <summary>
        /// Creates a brush that represents the given geometry pattern.
        /// </summary>
        /// <param name="pattern">The pattern to be expressed as vector Geometry.</param>
        /// <param name="background">The background.</param>
        /// <param name="foreground">The foreground.</param>
        /// <param name="size">Size of the brush to be rendered.</param>
        /// <param name="mode">The mode to tile the brush.</param>
        /// <returns></returns>
        public static Brush Create(Geometry pattern, Brush background, Pen foreground,
            Size size, TileMode mode)
        {
            // The pattern drawing holds the foreground pen itself, so the cap changes below still
            // apply to it.
            var fgDrawing = new GeometryDrawing { Geometry = pattern, Pen = foreground };

            // Square caps extend each line by half the pen thickness past its ends, so strokes
            // reach fully into the tile corners. The pen is changed in place, so it must not be
            // frozen, and the caller's pen keeps the new caps afterwards.
            if (foreground != null)
            {
                foreground.EndLineCap = PenLineCap.Square;
                foreground.StartLineCap = PenLineCap.Square;
            }

            var bgDrawing = new GeometryDrawing
            { Geometry = new RectangleGeometry(new Rect(0, 0, size.Width, size.Height)), Brush = background };

            // The background is added first so the pattern is drawn on top of it.
            var drawing = new DrawingGroup();
            drawing.Children.Add(bgDrawing);
            drawing.Children.Add(fgDrawing);
            drawing.Freeze();

            // Viewbox and viewport are the same absolute rectangle, so the tile content is shown
            // at 1:1 scale and any part of a line outside that rectangle is cut off at the tile
            // edge.
            var brush = new DrawingBrush(drawing)
            {
                Viewport = new Rect(0, 0, size.Width, size.Height),
                ViewportUnits = BrushMappingMode.Absolute,
                Viewbox = new Rect(0, 0, size.Width, size.Height),
                ViewboxUnits = BrushMappingMode.Absolute,
                TileMode = mode
            };


            // Caching renders the tile once and reuses that bitmap. It is rebuilt only when the
            // scale falls below half or rises above twice the scale it was cached at.
            RenderOptions.SetCacheInvalidationThresholdMinimum(brush, 0.5);
            RenderOptions.SetCacheInvalidationThresholdMaximum(brush, 2.0);
            RenderOptions.SetCachingHint(brush, CachingHint.Cache);
            brush.Freeze();
            return brush;
        }

        /// <summary>
        /// Builds a brush of vertical and horizontal lines over the given area, with a full line at
        /// each multiple of gridSpacing and a finer line halfway between each pair of consecutive
        /// full lines.
        /// </summary>
        internal static Brush CreateGridBrush(double gridSpacing, Size size)
        {
            DrawingGroup drawingGroup = new DrawingGroup();
            double gridSpan = gridSpacing;

            Pen dottedPen = new Pen(Brushes.Gray, 0.375)
            {
                DashStyle = new DashStyle()
            };

            // Dash and gap lengths are counted in pen thicknesses, so dividing by the 0.375
            // thickness turns them into units. With spacing 40, each dash and gap is 40 / 20 = 2
            // units, and the 1-unit offset starts the pattern half a dash in.
            dottedPen.DashStyle.Dashes.Add(gridSpan / 20.0 / 0.375);
            dottedPen.DashStyle.Dashes.Add(gridSpan / 20.0 / 0.375);
            dottedPen.DashStyle.Offset = (gridSpan / 20.0 / 2) / 0.375;

            Pen dashedPen = new Pen(Brushes.Gray, 0.375)
            {
                DashStyle = new DashStyle()
            };

            // The halfway lines use dashes one thickness long (0.375 units) separated by 2-unit
            // gaps, and the square caps lengthen each dash by half a thickness at each end.
            dashedPen.DashStyle.Dashes.Add(1); // This should make a big line compared to the dotted line 
            dashedPen.DashStyle.Dashes.Add(gridSpan / 20.0 / 0.375);
            dashedPen.EndLineCap = PenLineCap.Square;
            dashedPen.StartLineCap = PenLineCap.Square;
            dashedPen.DashStyle.Offset = 0.375 / 2;

            GuidelineSet guidelineSet = new GuidelineSet();

            // With spacing 40 over a width of 2000, this draws full lines at x = 0, 40, …, 1960
            // and halfway lines at 20, …, 1940. The halfway line at 1980 is skipped because 1960 +
            // 40 is not below 2000.
            for (double x = 0; x < size.Width; x += gridSpan)
            {
                // Full line every gridSpan
                drawingGroup.Children.Add(new GeometryDrawing(null, dottedPen, new LineGeometry(new Point(x, 0), new Point(x, size.Height))));

                guidelineSet.GuidelinesX.Add(x - 0.375 / 2);

                // Dotted line in between
                if (x + gridSpan < size.Width)
                {
                    drawingGroup.Children.Add(new GeometryDrawing(null, dashedPen, new LineGeometry(new Point(x + gridSpan / 2, 0), new Point(x + gridSpan / 2, size.Height))));
                    guidelineSet.GuidelinesX.Add(x + gridSpan / 2 - 0.375 / 2);
                }
            }

            for (double y = 0; y < size.Height; y += gridSpan)
            {
                // Full line every gridSpan
                drawingGroup.Children.Add(new GeometryDrawing(null, dottedPen, new LineGeometry(new Point(0, y), new Point(size.Width, y))));
                guidelineSet.GuidelinesY.Add(y - 0.375 / 2);

                // Dotted line in between
                if (y + gridSpan < size.Height)
                {
                    drawingGroup.Children.Add(new GeometryDrawing(null, dashedPen, new LineGeometry(new Point(0, y + gridSpan / 2), new Point(size.Width, y + gridSpan / 2))));
                    guidelineSet.GuidelinesY.Add(y + gridSpan / 2 - 0.375 / 2);
                }
            }

            // The viewport covers the whole area in absolute units, so the drawing is placed at
            // its own size rather than stretched to each filled shape's bounds.
            DrawingBrush brush = new DrawingBrush(drawingGroup);
            brush.Viewport = new Rect(size);
            brush.ViewportUnits = BrushMappingMode.Absolute;

            RenderOptions.SetCacheInvalidationThresholdMinimum(brush, 0.5);
            RenderOptions.SetCacheInvalidationThresholdMaximum(brush, 2.0);
            RenderOptions.SetCachingHint(brush, CachingHint.Cache);

            brush.Freeze();

            return brush;
        }
    }
}
