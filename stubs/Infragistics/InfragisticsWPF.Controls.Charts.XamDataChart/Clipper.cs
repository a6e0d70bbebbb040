// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the geometry helpers of the shape series. Clipper cuts a ring (closed) or a line (open) to a
// rectangle, point by point into its Target (Sutherland-Hodgman for rings; for lines the parts
// inside, joined); the flattener keeps the points that the vertex reduction kept.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    public partial class Clipper
    {
        private readonly Rect clip;
        private readonly bool isClosed;
        private readonly List<Point> input = new List<Point>();
        private IList<Point> target;

        public Clipper(double left, double bottom, double right, double top, bool isClosed)
        {
            clip = new Rect(new Point(left, top), new Point(right, bottom));
            this.isClosed = isClosed;
        }

        /// <summary>Where the clipped points go; setting it (or null) ends the previous shape.</summary>
        public IList<Point> Target
        {
            get { return target; }
            set
            {
                Flush();
                target = value;
            }
        }

        public void Add(Point point)
        {
            input.Add(point);
        }

        private void Flush()
        {
            if (target != null && input.Count > 0)
            {
                var result = isClosed ? ClipRing(input) : input.Where(clip.Contains).ToList();
                foreach (var point in result)
                {
                    target.Add(point);
                }
            }

            input.Clear();
        }

        private List<Point> ClipRing(List<Point> ring)
        {
            var output = ring;
            output = ClipEdge(output, p => p.X >= clip.Left, (a, b) => Cross(a, b, clip.Left, true));
            output = ClipEdge(output, p => p.X <= clip.Right, (a, b) => Cross(a, b, clip.Right, true));
            output = ClipEdge(output, p => p.Y >= clip.Top, (a, b) => Cross(a, b, clip.Top, false));
            output = ClipEdge(output, p => p.Y <= clip.Bottom, (a, b) => Cross(a, b, clip.Bottom, false));
            return output;
        }

        private static List<Point> ClipEdge(List<Point> points, Func<Point, bool> inside, Func<Point, Point, Point> cross)
        {
            var result = new List<Point>();
            for (int i = 0; i < points.Count; i++)
            {
                var current = points[i];
                var previous = points[(i + points.Count - 1) % points.Count];
                if (inside(current))
                {
                    if (!inside(previous))
                    {
                        result.Add(cross(previous, current));
                    }

                    result.Add(current);
                }
                else if (inside(previous))
                {
                    result.Add(cross(previous, current));
                }
            }

            return result;
        }

        private static Point Cross(Point a, Point b, double edge, bool vertical)
        {
            if (vertical)
            {
                var t = (edge - a.X) / (b.X - a.X);
                return new Point(edge, a.Y + t * (b.Y - a.Y));
            }

            var s = (edge - a.Y) / (b.Y - a.Y);
            return new Point(a.X + s * (b.X - a.X), edge);
        }
    }

    /// <summary>A shape's points on screen with its bounds (clipped, and before clipping).</summary>
    public partial class FlattenedShape
    {
        public List<Point> Shape { get; set; }

        public Rect Bounds { get; set; }

        public Rect FullBounds { get; set; }
    }

    public static partial class PointCollectionUtil
    {
        public static Rect GetBounds(IEnumerable<Point> points)
        {
            var list = points.ToList();
            if (list.Count == 0)
            {
                return Rect.Empty;
            }

            var left = list.Min(p => p.X);
            var top = list.Min(p => p.Y);
            return new Rect(left, top, list.Max(p => p.X) - left, list.Max(p => p.Y) - top);
        }

        public static Rect GetBounds(IEnumerable<IEnumerable<Point>> shapes)
        {
            return GetBounds(shapes.SelectMany(points => points));
        }

        public static List<Point> ToPointList(IEnumerable<Point> points)
        {
            return points.ToList();
        }
    }

    public static partial class PolySimplification
    {
        /// <summary>
        /// The indexes of the points to keep: the first, then each point at least the tolerance
        /// away from the last kept one, and the last.
        /// </summary>
        public static List<int> VertexReduction(Tuple<double[], double[]> points, double tolerance)
        {
            var xs = points.Item1;
            var ys = points.Item2;
            var kept = new List<int>();
            for (int i = 0; i < xs.Length; i++)
            {
                if (kept.Count == 0 || i == xs.Length - 1)
                {
                    kept.Add(i);
                    continue;
                }

                var last = kept[kept.Count - 1];
                var dx = xs[i] - xs[last];
                var dy = ys[i] - ys[last];
                if (dx * dx + dy * dy >= tolerance * tolerance)
                {
                    kept.Add(i);
                }
            }

            return kept;
        }
    }

    public partial class DefaultFlattener
    {
        public List<Point> FastFlatten(double[] xs, double[] ys, List<int> indexes, double resolution)
        {
            return indexes.Select(i => new Point(xs[i], ys[i])).ToList();
        }
    }

    public static partial class RectUtil
    {
        public static Rect Inflate(Rect rect, double amount)
        {
            if (rect.IsEmpty)
            {
                return rect;
            }

            rect.Inflate(amount, amount);
            return rect;
        }

        public static Rect Inflate(Rect rect, Thickness thickness)
        {
            if (rect.IsEmpty)
            {
                return rect;
            }

            return new Rect(rect.Left - thickness.Left, rect.Top - thickness.Top,
                rect.Width + thickness.Left + thickness.Right, rect.Height + thickness.Top + thickness.Bottom);
        }

        public static Point GetCenter(Rect rect)
        {
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }
    }

    public static partial class FrameworkElementExtensions
    {
        /// <summary>Takes the element out of the panel that holds it, if any.</summary>
        public static void Detach(this FrameworkElement element)
        {
            (element.Parent as Panel)?.Children.Remove(element);
        }
    }
}
