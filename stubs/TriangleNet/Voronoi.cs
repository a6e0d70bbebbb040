// Stand-in for the Triangle.NET triangulation library (namespace TriangleNet), which no registry
// here serves: the Voronoi cells of a mesh's vertices. Each cell is the part of a bounding
// polygon nearer to its vertex than to any other; the bounded diagram bounds it by the points'
// convex hull, the plain one by a box twice the points' extent.
using System;
using System.Collections.Generic;
using System.Linq;
using TriangleNet.Geometry;

namespace TriangleNet.Tools
{
    public interface IVoronoi
    {
        Point[] Points { get; }

        List<VoronoiRegion> Regions { get; }
    }

    /// <summary>The cell of one mesh vertex, as the corners of a convex polygon.</summary>
    public class VoronoiRegion
    {
        public VoronoiRegion(Point generator, List<Point> vertices)
        {
            Generator = generator;
            Vertices = vertices;
        }

        public Point Generator { get; }

        public ICollection<Point> Vertices { get; }
    }

    public class Voronoi : IVoronoi
    {
        public Voronoi(Mesh mesh)
            : this(mesh, false)
        {
        }

        protected Voronoi(Mesh mesh, bool bounded)
        {
            var sites = mesh.Vertices.ToList();
            var corners = new Dictionary<Tuple<long, long>, Point>();
            if (sites.Count == 0)
            {
                Points = new Point[0];
                return;
            }

            var bound = bounded ? Hull(sites) : Box(sites);
            foreach (var site in sites)
            {
                var cell = bound;
                foreach (var other in sites)
                {
                    if (other.ID != site.ID && (other.X != site.X || other.Y != site.Y))
                    {
                        cell = Clip(cell, site, other);
                    }
                }

                if (cell.Count < 3)
                {
                    continue;
                }

                // Corners that several cells share are one point with one ID.
                var vertices = cell.Select(c =>
                {
                    var key = Tuple.Create((long)Math.Round(c[0] * 1e6), (long)Math.Round(c[1] * 1e6));
                    if (!corners.TryGetValue(key, out var point))
                    {
                        point = new Point(c[0], c[1]) { ID = corners.Count };
                        corners.Add(key, point);
                    }

                    return point;
                }).ToList();
                Regions.Add(new VoronoiRegion(site, vertices));
            }

            Points = corners.Values.OrderBy(p => p.ID).ToArray();
        }

        public Point[] Points { get; }

        public List<VoronoiRegion> Regions { get; } = new List<VoronoiRegion>();

        /// <summary>The part of the convex polygon nearer to the site than to the other point.</summary>
        private static List<double[]> Clip(List<double[]> polygon, Point site, Point other)
        {
            // Inside: (p - m) . (other - site) <= 0, with m the midpoint.
            var nx = other.X - site.X;
            var ny = other.Y - site.Y;
            var mx = (other.X + site.X) / 2;
            var my = (other.Y + site.Y) / 2;
            Func<double[], double> side = p => (p[0] - mx) * nx + (p[1] - my) * ny;
            var result = new List<double[]>();
            for (var i = 0; i < polygon.Count; i++)
            {
                var a = polygon[i];
                var b = polygon[(i + 1) % polygon.Count];
                var sa = side(a);
                var sb = side(b);
                if (sa <= 0)
                {
                    result.Add(a);
                }

                if ((sa < 0 && sb > 0) || (sa > 0 && sb < 0))
                {
                    var t = sa / (sa - sb);
                    result.Add(new[] { a[0] + t * (b[0] - a[0]), a[1] + t * (b[1] - a[1]) });
                }
            }

            return result;
        }

        private static List<double[]> Box(List<Data.Vertex> sites)
        {
            var minX = sites.Min(s => s.X);
            var maxX = sites.Max(s => s.X);
            var minY = sites.Min(s => s.Y);
            var maxY = sites.Max(s => s.Y);
            var dx = Math.Max(maxX - minX, 1e-9) / 2;
            var dy = Math.Max(maxY - minY, 1e-9) / 2;
            return new List<double[]>
            {
                new[] { minX - dx, minY - dy }, new[] { maxX + dx, minY - dy },
                new[] { maxX + dx, maxY + dy }, new[] { minX - dx, maxY + dy }
            };
        }

        /// <summary>The convex hull, counter-clockwise (monotone chain).</summary>
        private static List<double[]> Hull(List<Data.Vertex> sites)
        {
            var points = sites.Select(s => new[] { s.X, s.Y }).OrderBy(p => p[0]).ThenBy(p => p[1]).ToList();
            Func<double[], double[], double[], double> cross = (o, a, b) => (a[0] - o[0]) * (b[1] - o[1]) - (a[1] - o[1]) * (b[0] - o[0]);
            var hull = new List<double[]>();
            for (var pass = 0; pass < 2; pass++)
            {
                var start = hull.Count;
                foreach (var p in pass == 0 ? points : Enumerable.Reverse(points))
                {
                    while (hull.Count >= start + 2 && cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
                    {
                        hull.RemoveAt(hull.Count - 1);
                    }

                    hull.Add(p);
                }

                hull.RemoveAt(hull.Count - 1);
            }

            return hull;
        }
    }

    /// <summary>The Voronoi cells bounded by the convex hull of the mesh.</summary>
    public class BoundedVoronoi : Voronoi
    {
        public BoundedVoronoi(Mesh mesh)
            : base(mesh, true)
        {
        }
    }
}
