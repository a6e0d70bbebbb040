// Stand-in for the Triangle.NET triangulation library (namespace TriangleNet), which no registry
// here serves: the Delaunay triangulation of a point set (Bowyer-Watson), which covers the
// points' convex hull, so hull segments given as constraints are edges of it already.
using System;
using System.Collections.Generic;
using System.Linq;
using TriangleNet.Data;
using TriangleNet.Geometry;

namespace TriangleNet
{
    /// <summary>The switches of a triangulation run.</summary>
    public class Behavior
    {
        public bool Poly { get; set; }

        public bool ConformingDelaunay { get; set; }

        public bool Convex { get; set; }
    }

    /// <summary>A triangulated mesh: its vertices (the input points, by index) and triangles.</summary>
    public class Mesh
    {
        private readonly List<Vertex> vertices = new List<Vertex>();
        private readonly List<Triangle> triangles = new List<Triangle>();

        public Behavior Behavior { get; } = new Behavior();

        public IEnumerable<Vertex> Vertices => vertices;

        public IEnumerable<Triangle> Triangles => triangles;

        /// <summary>True when the mesh was made from segments as well as points.</summary>
        public bool IsPolygon { get; private set; }

        public void Triangulate(InputGeometry input)
        {
            vertices.Clear();
            triangles.Clear();
            foreach (var point in input.Points)
            {
                vertices.Add(new Vertex(point.X, point.Y) { ID = vertices.Count, Attributes = point.Attributes });
            }

            IsPolygon = Behavior.Poly && input.Segments.Count > 0;
            if (vertices.Count < 3)
            {
                return;
            }

            // A super triangle around all points; its corners get the indexes n, n+1 and n+2.
            var n = vertices.Count;
            var minX = vertices.Min(v => v.X);
            var minY = vertices.Min(v => v.Y);
            var size = Math.Max(Math.Max(vertices.Max(v => v.X) - minX, vertices.Max(v => v.Y) - minY), 1e-9);
            var midX = minX + size / 2;
            var midY = minY + size / 2;
            var xs = vertices.Select(v => v.X).Concat(new[] { midX - 20 * size, midX, midX + 20 * size }).ToArray();
            var ys = vertices.Select(v => v.Y).Concat(new[] { midY - 10 * size, midY + 20 * size, midY - 10 * size }).ToArray();

            var work = new List<int[]> { new[] { n, n + 1, n + 2 } };
            for (var p = 0; p < n; p++)
            {
                var bad = work.Where(t => InCircumcircle(xs, ys, t, xs[p], ys[p])).ToList();
                if (bad.Count == 0)
                {
                    continue; // a repeated point
                }

                // The edges of the cavity are those that only one bad triangle has.
                var edges = new Dictionary<Tuple<int, int>, int[]>();
                foreach (var t in bad)
                {
                    for (var i = 0; i < 3; i++)
                    {
                        var a = t[i];
                        var b = t[(i + 1) % 3];
                        var key = Tuple.Create(Math.Min(a, b), Math.Max(a, b));
                        if (edges.ContainsKey(key))
                        {
                            edges[key] = null;
                        }
                        else
                        {
                            edges[key] = new[] { a, b };
                        }
                    }
                }

                work.RemoveAll(bad.Contains);
                foreach (var edge in edges.Values.Where(e => e != null))
                {
                    work.Add(new[] { edge[0], edge[1], p });
                }
            }

            foreach (var t in work.Where(t => t.All(i => i < n)))
            {
                // Counter-clockwise order.
                var cross = (xs[t[1]] - xs[t[0]]) * (ys[t[2]] - ys[t[0]]) - (ys[t[1]] - ys[t[0]]) * (xs[t[2]] - xs[t[0]]);
                if (Math.Abs(cross) <= 1e-12 * size * size)
                {
                    continue; // degenerate
                }

                triangles.Add(cross > 0
                    ? new Triangle(triangles.Count, t[0], t[1], t[2])
                    : new Triangle(triangles.Count, t[0], t[2], t[1]));
            }
        }

        private static bool InCircumcircle(double[] xs, double[] ys, int[] t, double x, double y)
        {
            double ax = xs[t[0]] - x, ay = ys[t[0]] - y;
            double bx = xs[t[1]] - x, by = ys[t[1]] - y;
            double cx = xs[t[2]] - x, cy = ys[t[2]] - y;
            var det = (ax * ax + ay * ay) * (bx * cy - cx * by)
                      - (bx * bx + by * by) * (ax * cy - cx * ay)
                      + (cx * cx + cy * cy) * (ax * by - bx * ay);
            var orientation = (xs[t[1]] - xs[t[0]]) * (ys[t[2]] - ys[t[0]]) - (ys[t[1]] - ys[t[0]]) * (xs[t[2]] - xs[t[0]]);
            return orientation > 0 ? det > 0 : det < 0;
        }
    }
}

namespace TriangleNet.Data
{
    /// <summary>A vertex of the mesh: an input point under the same index.</summary>
    public class Vertex : Point
    {
        public Vertex(double x, double y)
            : base(x, y)
        {
        }
    }

    /// <summary>A triangle of the mesh: the indexes of its three vertices, counter-clockwise.</summary>
    public class Triangle
    {
        public Triangle(int id, int p0, int p1, int p2)
        {
            ID = id;
            P0 = p0;
            P1 = p1;
            P2 = p2;
        }

        public int ID { get; }

        public int P0 { get; }

        public int P1 { get; }

        public int P2 { get; }
    }
}
