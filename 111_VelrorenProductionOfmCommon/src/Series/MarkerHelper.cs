using System;
using System.Windows;
using System.Windows.Media;
using Infragistics.Controls.Charts;

namespace Velroren.Production.Ofm.Common.Series
{
    /// <summary>
    /// Helper class to add markers.
    /// </summary>
    public static class MarkerHelper
    {
        /// <summary>
        /// Adds the marker visual.
        /// </summary>
        /// <param name="marker">The marker.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="dc">The dc.</param>
        /// <param name="pen">The pen.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="fill">The fill.</param>
        public static void AddMarkerVisual(MarkerType marker, double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            // Values not listed here, including any added to MarkerType later, fall through and
            // draw nothing, so the context is left without a marker.
            switch (marker)
            {
                // None still draws a circle, so a series with no marker type set keeps a visible
                // point.
                case MarkerType.None:
                    AddEllipseVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Circle:
                    AddEllipseVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Square:
                    AddSquareVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Triangle:
                    AddTriangleVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Pyramid:
                    AddPyramidVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Diamond:
                    AddDiamondVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Pentagon:
                    AddPentagonVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Hexagon:
                    AddHexagonVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Tetragram:
                    AddTetragramVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Pentagram:
                    AddPentagramVisual(x, y, dc, pen, radius, fill);
                    break;
                case MarkerType.Hexagram:
                    AddHexagramVisual(x, y, dc, pen, radius, fill);
                    break;
            }
        }
        /// <summary>
        /// Adds the ellipse visual.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="dc">The dc.</param>
        /// <param name="pen">The pen.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="fill">The fill.</param>
        private static void AddEllipseVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            System.Windows.Point point1 = new System.Windows.Point(x, y);
            dc.DrawEllipse(fill, pen, point1, radius, radius);
        }
        /// <summary>
        /// Adds the square visual.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="dc">The dc.</param>
        /// <param name="pen">The pen.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="fill">The fill.</param>
        private static void AddSquareVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            // Rect throws on a negative width or height, so the size is clamped to zero; a
            // negative radius yields an empty square at (x - radius, y - radius) instead of an
            // exception.
            Rect rect = new Rect(x - radius, y - radius, Math.Max(0, radius * 2.0), Math.Max(0, radius * 2.0));
            // The pen is centred on the rectangle edge, so the outline reaches half its thickness
            // beyond radius on each side.
            dc.DrawRectangle(fill, pen, rect);
        }

        #region Configurable markers
        /// <summary>
        /// Adds the pyramid visual.
        /// </summary>
        /// <param name="x">The x pixel coordinate of the center.</param>
        /// <param name="y">The y pixel coordinate of the center.</param>
        /// <param name="dc">The DrawingContext for rendering the marker.</param>
        /// <param name="pen">The outline of the marker.</param>
        /// <param name="radius">The distance from the center to the middle of the pen.</param>
        /// <param name="fill">The fill brush for the marker.</param>
        private static void AddPyramidVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            double left = x - radius;
            double right = x + radius;
            double top = y - radius;
            double bottom = y + radius;

            var visual = new StreamGeometry();
            using (var ctx = visual.Open())
            {
                // WPF's y axis grows downward, so top is y - radius and this apex points up; the
                // triangle marker is the same shape mirrored.
                ctx.BeginFigure(new System.Windows.Point(x, top), true, true);
                ctx.LineTo(new System.Windows.Point(right, bottom), true, true);
                ctx.LineTo(new System.Windows.Point(left, bottom), true, true);
                ctx.LineTo(new System.Windows.Point(x, top), true, true);
            }
            // Freezing makes the geometry read-only, so WPF can render it without tracking
            // changes, and it may be shared across threads.
            visual.Freeze();
            dc.DrawGeometry(fill, pen, visual);
        }

        /// <summary>
        /// Adds the triangle visual.
        /// </summary>
        /// <param name="x">The x pixel coordinate of the center.</param>
        /// <param name="y">The y pixel coordinate of the center.</param>
        /// <param name="dc">The DrawingContext for rendering the marker.</param>
        /// <param name="pen">The outline of the marker.</param>
        /// <param name="radius">The distance from the center to the middle of the pen.</param>
        /// <param name="fill">The fill brush for the marker.</param>
        private static void AddTriangleVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            double left = x - radius;
            double right = x + radius;
            double top = y - radius;
            double bottom = y + radius;

            var visual = new StreamGeometry();
            using (var ctx = visual.Open())
            {
                // Apex is at the bottom edge, so this triangle points down, opposite to the
                // pyramid.
                ctx.BeginFigure(new System.Windows.Point(x, bottom), true, true);
                ctx.LineTo(new System.Windows.Point(right, top), true, true);
                ctx.LineTo(new System.Windows.Point(left, top), true, true);
                ctx.LineTo(new System.Windows.Point(x, bottom), true, true);
            }
            visual.Freeze();
            dc.DrawGeometry(fill, pen, visual);
        }

        /// <summary>
        /// Adds the diamond visual.
        /// </summary>
        /// <param name="x">The x pixel coordinate of the center.</param>
        /// <param name="y">The y pixel coordinate of the center.</param>
        /// <param name="dc">The DrawingContext for rendering the marker.</param>
        /// <param name="pen">The outline of the marker.</param>
        /// <param name="radius">The distance from the center to the middle of the pen.</param>
        /// <param name="fill">The fill brush for the marker.</param>
        private static void AddDiamondVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            double left = x - radius;
            double right = x + radius;
            double top = y - radius;
            double bottom = y + radius;

            var visual = new StreamGeometry();
            using (var ctx = visual.Open())
            {
                // Vertices run bottom, right, top, left, so each corner touches the middle of one
                // side of the 2 * radius box.
                ctx.BeginFigure(new System.Windows.Point(x, bottom), true, true);
                ctx.LineTo(new System.Windows.Point(right, y), true, true);
                ctx.LineTo(new System.Windows.Point(x, top), true, true);
                ctx.LineTo(new System.Windows.Point(left, y), true, true);
            }
            visual.Freeze();
            dc.DrawGeometry(fill, pen, visual);
        }

        /// <summary>
        /// Adds the pentagon visual.
        /// </summary>
        /// <param name="x">The x pixel coordinate of the center.</param>
        /// <param name="y">The y pixel coordinate of the center.</param>
        /// <param name="dc">The DrawingContext for rendering the marker.</param>
        /// <param name="pen">The outline of the marker.</param>
        /// <param name="radius">The distance from the center to the middle of the pen.</param>
        /// <param name="fill">The fill brush for the marker.</param>
        private static void AddPentagonVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            double left = x - radius;
            double right = x + radius;
            double top = y - radius;
            double bottom = y + radius;
            // All vertices are fractions of the diameter measured from left or bottom, so the
            // shape scales with radius; with radius 10, d is 20 and the side points sit at bottom
            // - 13, which is y - 3.
            double d = radius * 2;

            var visual = new StreamGeometry();
            using (var ctx = visual.Open())
            {
                ctx.BeginFigure(new System.Windows.Point(x, top), true, true);
                ctx.LineTo(new System.Windows.Point(right, bottom - d * .65), true, true);
                // The two bottom corners sit at 0.794 and 0.206 of the width, symmetric about x
                // because 0.794 + 0.206 = 1; with radius 10 they fall at x + 5.88 and x - 5.88.
                ctx.LineTo(new System.Windows.Point(left + d * .794, bottom), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .206, bottom), true, true);
                ctx.LineTo(new System.Windows.Point(left, bottom - d * .65), true, true);
            }
            visual.Freeze();
            dc.DrawGeometry(fill, pen, visual);
        }

        /// <summary>
        /// Adds the hexagon visual.
        /// </summary>
        /// <param name="x">The x pixel coordinate of the center.</param>
        /// <param name="y">The y pixel coordinate of the center.</param>
        /// <param name="dc">The DrawingContext for rendering the marker.</param>
        /// <param name="pen">The outline of the marker.</param>
        /// <param name="radius">The distance from the center to the middle of the pen.</param>
        /// <param name="fill">The fill brush for the marker.</param>
        private static void AddHexagonVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            // The hexagon has vertical sides, and its pointed vertices are at top and bottom; with
            // radius 10 the side corners sit at y + 5 and y - 5.
            double d = radius * 2;
            double left = x - radius;
            double right = x + radius;
            double top = y - radius;
            double bottom = y + radius;

            var visual = new StreamGeometry();
            using (var ctx = visual.Open())
            {
                ctx.BeginFigure(new System.Windows.Point(x, bottom), true, true);
                ctx.LineTo(new System.Windows.Point(right, bottom - d * .25), true, true);
                ctx.LineTo(new System.Windows.Point(right, bottom - d * .75), true, true);
                ctx.LineTo(new System.Windows.Point(x, top), true, true);
                ctx.LineTo(new System.Windows.Point(left, bottom - d * .75), true, true);
                ctx.LineTo(new System.Windows.Point(left, bottom - d * .25), true, true);
            }
            visual.Freeze();
            dc.DrawGeometry(fill, pen, visual);
        }

        /// <summary>
        /// Adds the tetragram visual.
        /// </summary>
        /// <param name="x">The x pixel coordinate of the center.</param>
        /// <param name="y">The y pixel coordinate of the center.</param>
        /// <param name="dc">The DrawingContext for rendering the marker.</param>
        /// <param name="pen">The outline of the marker.</param>
        /// <param name="radius">The distance from the center to the middle of the pen.</param>
        /// <param name="fill">The fill brush for the marker.</param>
        private static void AddTetragramVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            double d = radius * 2;
            double left = x - radius;
            double right = x + radius;
            double top = y - radius;
            double bottom = y + radius;

            var visual = new StreamGeometry();
            using (var ctx = visual.Open())
            {
                ctx.BeginFigure(new System.Windows.Point(x, top), true, true);
                // Inner corners sit one third of the diameter in from two edges; with radius 9, d
                // is 18 and the first inner corner is at (x + 3, y - 3), giving a four-pointed
                // star.
                ctx.LineTo(new System.Windows.Point(right - d * .333, top + d * .333), true, true);
                ctx.LineTo(new System.Windows.Point(right, y), true, true);
                ctx.LineTo(new System.Windows.Point(right - d * .333, bottom - d * .333), true, true);
                ctx.LineTo(new System.Windows.Point(x, bottom), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .333, bottom - d * .333), true, true);
                ctx.LineTo(new System.Windows.Point(left, y), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .333, top + d * .333), true, true);
            }
            visual.Freeze();
            dc.DrawGeometry(fill, pen, visual);
        }

        /// <summary>
        /// Adds the pentagram visual.
        /// </summary>
        /// <param name="x">The x pixel coordinate of the center.</param>
        /// <param name="y">The y pixel coordinate of the center.</param>
        /// <param name="dc">The DrawingContext for rendering the marker.</param>
        /// <param name="pen">The outline of the marker.</param>
        /// <param name="radius">The distance from the center to the middle of the pen.</param>
        /// <param name="fill">The fill brush for the marker.</param>
        private static void AddPentagramVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            // Points are placed as fractions of a 2 * radius box starting at (left, top), so no
            // right or bottom edge is needed here.
            double d = radius * 2;
            double left = x - radius;
            double top = y - radius;

            var visual = new StreamGeometry();
            using (var ctx = visual.Open())
            {
                // Vertices alternate between outer tips and inner corners, going clockwise from
                // the right tip, which touches right edge at 0.352 of the height.
                ctx.BeginFigure(new System.Windows.Point(left + d * 1.0, top + d * .352), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .671, top + d * .562), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .810, top + d * .922), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .510, top + d * .680), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .210, top + d * .922), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .348, top + d * .562), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .000, top + d * .352), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .410, top + d * .372), true, true);
                // The top tip sits at the top edge on x; the inner corners beside it at 0.410 and
                // 0.610 are not symmetric about 0.5, so the star is slightly off-centre
                // horizontally.
                ctx.LineTo(new System.Windows.Point(left + d * .500, top + d * .000), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .610, top + d * .372), true, true);
            }
            visual.Freeze();
            dc.DrawGeometry(fill, pen, visual);
        }

        /// <summary>
        /// Adds the hexagram visual.
        /// </summary>
        /// <param name="x">The x pixel coordinate of the center.</param>
        /// <param name="y">The y pixel coordinate of the center.</param>
        /// <param name="dc">The DrawingContext for rendering the marker.</param>
        /// <param name="pen">The outline of the marker.</param>
        /// <param name="radius">The distance from the center to the middle of the pen.</param>
        /// <param name="fill">The fill brush for the marker.</param>
        public static void AddHexagramVisual(double x, double y, DrawingContext dc, Pen pen, double radius, Brush fill)
        {
            // Unlike the other shapes this one is public, so callers can draw a hexagram directly
            // without going through AddMarkerVisual.
            double d = radius * 2;
            double left = x - radius;
            double top = y - radius;

            var visual = new StreamGeometry();
            using (var ctx = visual.Open())
            {
                // Twelve vertices alternate outer tip and inner corner; tips at 0.933 and 0.067 of
                // the width and at the top and bottom edges form a six-pointed star.
                ctx.BeginFigure(new System.Windows.Point(left + d * .933, top + d * .250), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .730, top + d * .500), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .933, top + d * .750), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .615, top + d * .700), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .500, top + d * 1.0), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .385, top + d * .700), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .067, top + d * .750), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .270, top + d * .500), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .067, top + d * .250), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .385, top + d * .300), true, true);
                // The top tip is at top + 0, and the bottom tip at top + d is its mirror, so the
                // star spans exactly the 2 * radius height.
                ctx.LineTo(new System.Windows.Point(left + d * .500, top + d * .000), true, true);
                ctx.LineTo(new System.Windows.Point(left + d * .615, top + d * .300), true, true);
            }
            visual.Freeze();
            dc.DrawGeometry(fill, pen, visual);
        }

        /// <summary>
        /// This creates a drawingVisual as a static UIElement to the existing markers
        /// </summary>
        /// <param name="marker">MarkerType enum</param>
        /// <param name="pen">The pen.</param>
        /// <param name="brush">The brush.</param>
        /// <param name="width">The width.</param>
        /// <returns>a DrawingVisual representing the marker</returns>
        public static DrawingVisual CreateDrawingVisualRectangle(MarkerType marker, Pen pen, Brush brush, int width)
        {
            // Integer division drops the remainder, so an odd width loses one pixel; width 15
            // gives centre (7, 7) and radius 7, filling 0 to 14.
            int wOver2 = width / 2;

            DrawingVisual drawingVisual = new DrawingVisual();
            // Drawing commands only take effect once the context is closed, so Close must run
            // before the visual is returned or used.
            DrawingContext dc = drawingVisual.RenderOpen();

            // Centre and radius are the same value, so the marker's bounding box starts at (0, 0);
            // the pen outline still extends half its thickness past the box on every side, into
            // negative coordinates.
            MarkerHelper.AddMarkerVisual(marker, wOver2, wOver2, dc, pen, wOver2, brush);

            // An exception from AddMarkerVisual skips this call and leaves the context open.
            dc.Close();

            return drawingVisual;
        }
        #endregion

    }
}
