using System;
using System.Windows;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    /// <summary>
    /// Represents a geomteric line segment.
    /// </summary>
    internal sealed class LineSegment
    {
        readonly Vector _offset;
        readonly Vector _vector;

        /// <summary>
        /// Initializes a new instance of the <see cref="LineSegment"/> class.
        /// </summary>
        /// <param name="firstPoint">The first point on a two-dimensional line segment.</param>
        /// <param name="secondPoint">The second point on a two-dimensional line segment.</param>
        public LineSegment(Coordinates2D<ModelCT> firstPoint, Coordinates2D<ModelCT> secondPoint)
        {
            // The segment is stored as a start offset plus a direction vector; the target is
            // derived from them.
            var vector = secondPoint - firstPoint;
            _offset = new Vector(firstPoint.X, firstPoint.Y);
            _vector = new Vector(vector.X, vector.Y);
        }

        /// <summary>
        /// Used to build a perpendicular segment whose offset is the given point rather than a
        /// start point.
        /// </summary>
        LineSegment(Vector vector, Vector offset)
        {
            _vector = vector;
            _offset = offset;
        }

        /// <summary>
        /// Gets the length of the line segment.
        /// </summary>
        public double Length
        {
            get { return _vector.Length; }
        }

        /// <summary>
        /// Gets the source point of the line segment.
        /// </summary>
        public Coordinates2D<ModelCT> Source
        { 
            get { return new Coordinates2D<ModelCT>(_offset.X, _offset.Y); }
        }

        /// <summary>
        /// Gets the destination point of the line segment.
        /// </summary>
        public Coordinates2D<ModelCT> Target
        { 
            get 
            {
                // The target is offset plus vector; from (1,2) with vector (3,4), the result is
                // (4,6).
                var end = (Point)(_offset + _vector);
                return new Coordinates2D<ModelCT>(end.X, end.Y);
            }
        }

        /// <summary>
        /// Determines the semantic bounds of the line segment.
        /// </summary>
        /// <returns>The bounds describing the distance between the start and end of a two-dimensional line segment.</returns>
        public IBounds<Coordinates2D<ModelCT>> GetBounds()
        {
            var source = Source;
            var target = Target;
            var minX = Math.Min(source.X, target.X);
            // The maximum is the sum minus the minimum; with X values 5 and 2, minX is 2 and maxX
            // is 5.
            var maxX = source.X + target.X - minX;
            var minY = Math.Min(source.Y, target.Y);
            var maxY = source.Y + target.Y - minY;
            return new Bounds<Coordinates2D<ModelCT>>(new Coordinates2D<ModelCT>(minX, minY), new Coordinates2D<ModelCT>(maxX, maxY));
        }

        /// <summary>
        /// Gets the one-dimensional segment perpendicular to the line starting from the specified point.
        /// </summary>
        /// <param name="point">The point for the beginning of the subordinate vector.</param>
        /// <returns>A vector segment containing the offset of the beginning of the subordinate vector and the subordinate vector from the given point.</returns>
        public LineSegment GetPerpendicular(Coordinates2D<ModelCT> point)
        {
            // The offset is the queried point, so the result runs from the point toward the line.
            return new LineSegment(GetPerpendicularVector(point), new Vector(point.X, point.Y));
        }

        Vector GetPerpendicularVector(Coordinates2D<ModelCT> point)
        {
            var vector = _vector;
            // Measures from the segment's end to the point; any point on the line gives the same
            // rejection.
            var offset = (_offset + _vector) - new Vector(point.X, point.Y);
            // Projects the offset onto the segment direction; a zero-length segment divides by
            // zero and yields NaN components.
            var proj = (((vector.X * offset.X) + (vector.Y * offset.Y)) / vector.LengthSquared) * vector;
            // The rejection is the offset minus its projection; its length is the distance from
            // the endpoint to the line through the segment.
            return (offset - proj);
        }
    }
}
