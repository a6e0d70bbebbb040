// Stand-in for the Triangle.NET triangulation library (namespace TriangleNet), which no registry
// here serves: the input of a triangulation (points with attributes, and segments between them).
using System.Collections.Generic;

namespace TriangleNet.Geometry
{
    /// <summary>A point of a triangulation, with its index and attribute values.</summary>
    public class Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public int ID { get; internal set; }

        public double X { get; }

        public double Y { get; }

        /// <summary>The values that ride along with the point (null when it has none).</summary>
        public double[] Attributes { get; internal set; }
    }

    /// <summary>A segment between two input points, by their indexes.</summary>
    public class Edge
    {
        public Edge(int p0, int p1)
        {
            P0 = p0;
            P1 = p1;
        }

        public int P0 { get; }

        public int P1 { get; }
    }

    /// <summary>The points and segments to triangulate.</summary>
    public class InputGeometry
    {
        private readonly List<Point> points = new List<Point>();

        public IEnumerable<Point> Points => points;

        public List<Edge> Segments { get; } = new List<Edge>();

        public void AddPoint(double x, double y)
        {
            points.Add(new Point(x, y) { ID = points.Count });
        }

        /// <summary>Adds a point with a boundary mark (unused here) and one attribute value.</summary>
        public void AddPoint(double x, double y, int boundary, double attribute)
        {
            points.Add(new Point(x, y) { ID = points.Count, Attributes = new[] { attribute } });
        }
    }
}
