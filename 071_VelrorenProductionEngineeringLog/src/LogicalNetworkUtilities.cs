using System;
using System.Drawing;
using System.Linq;

namespace Velroren.Production.Engineering.LogicalNetwork
{
    /// <summary>The geometry of the diagram's links: angles, distances and the symbols drawn along them.</summary>
    internal static class LogicalNetworkUtilities
    {
        /// <summary>The angle from p1 to p2, in degrees clockwise from the x axis (y grows downward).</summary>
        public static float AngleInDegreesFromEndpoints(PointF p1, PointF p2)
        {
            return (float)(Math.Atan2(p2.Y - p1.Y, p2.X - p1.X) * 180 / Math.PI);
        }

        public static float CalcDistanceSquared(PointF p1, PointF p2)
        {
            var dx = p2.X - p1.X;
            var dy = p2.Y - p1.Y;
            return dx * dx + dy * dy;
        }

        public static PointF GetCenter(RectangleF r) => new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);

        /// <summary>The corners of the rectangle around the line start-end, distance away on both sides.</summary>
        public static void CalcValidationRect(PointF start, PointF end, float distance, out PointF topLeft, out PointF topRight, out PointF bottomLeft, out PointF bottomRight)
        {
            var normal = UnitNormal(start, end);
            var dx = normal.X * distance;
            var dy = normal.Y * distance;
            topLeft = new PointF(start.X + dx, start.Y + dy);
            topRight = new PointF(end.X + dx, end.Y + dy);
            bottomLeft = new PointF(start.X - dx, start.Y - dy);
            bottomRight = new PointF(end.X - dx, end.Y - dy);
        }

        /// <summary>
        /// The profile direction symbol of a link: a dot of the given radius at the middle of the
        /// line, and a triangle inside it that points from start to end.
        /// </summary>
        public static void CalcProfileSymbolPoints(PointF start, PointF end, float radius, out PointF centre, out PointF[] triangle)
        {
            var middle = new PointF((start.X + end.X) / 2, (start.Y + end.Y) / 2);
            var angle = AngleInDegreesFromEndpoints(start, end);
            var size = radius * 0.6f;
            triangle = new[]
            {
                new PointF(middle.X + size, middle.Y),
                new PointF(middle.X - size / 2, middle.Y - size),
                new PointF(middle.X - size / 2, middle.Y + size),
            }.Select(p => RotationHelper.RotatePoint(p, middle, angle)).ToArray();
            centre = middle;
        }

        private static PointF UnitNormal(PointF start, PointF end)
        {
            var length = (float)Math.Sqrt(CalcDistanceSquared(start, end));
            return length > 0 ? new PointF(-(end.Y - start.Y) / length, (end.X - start.X) / length) : new PointF(0, 1);
        }
    }

    /// <summary>Rotation of points and rectangles about a centre, in degrees clockwise (y grows downward).</summary>
    internal static class RotationHelper
    {
        public static PointF RotatePoint(PointF point, PointF centre, float angle)
        {
            var radians = angle * Math.PI / 180;
            var cos = Math.Cos(radians);
            var sin = Math.Sin(radians);
            var dx = point.X - centre.X;
            var dy = point.Y - centre.Y;
            return new PointF((float)(centre.X + dx * cos - dy * sin), (float)(centre.Y + dx * sin + dy * cos));
        }

        public static PointF[] RotateRectanglePoints(RectangleF r, PointF centre, float angle)
        {
            return new[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) }
                .Select(p => RotatePoint(p, centre, angle)).ToArray();
        }

        /// <summary>The bounds of the rectangle rotated about its centre.</summary>
        public static RectangleF GetRotatedBounds(RectangleF r, float angle)
        {
            var points = RotateRectanglePoints(r, LogicalNetworkUtilities.GetCenter(r), angle);
            var minX = points.Min(p => p.X);
            var minY = points.Min(p => p.Y);
            return new RectangleF(minX, minY, points.Max(p => p.X) - minX, points.Max(p => p.Y) - minY);
        }

        /// <summary>True when the point lies in the rectangle rotated about its centre.</summary>
        public static bool RotatedRectangleContainsPoint(RectangleF r, float angle, PointF p)
        {
            var unrotated = RotatePoint(p, LogicalNetworkUtilities.GetCenter(r), -angle);
            return r.Contains(unrotated);
        }

        /// <summary>True when the rectangle rotated about its centre lies wholly inside the other rectangle.</summary>
        public static bool RotatedRectangleContainedByRectangle(RectangleF r, float angle, RectangleF other)
        {
            return RotateRectanglePoints(r, LogicalNetworkUtilities.GetCenter(r), angle).All(p => other.Contains(p));
        }
    }

    internal static class FloatExtensions
    {
        public static bool AlmostEqual(this float x, float y) => Math.Abs(x - y) < 1e-6f;
    }

    internal static class PointExtensions
    {
        /// <summary>True when both coordinates are numbers.</summary>
        public static bool IsValid(this System.Windows.Point point) => !double.IsNaN(point.X) && !double.IsNaN(point.Y) && !double.IsInfinity(point.X) && !double.IsInfinity(point.Y);
    }
}
