using System.Collections.Generic;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by serializers of geometries, which points sets
    /// are made of a sequential collection of point2 sets; closed or open.
    /// </summary>
    public interface IPolyline2 : IPoint2Set, IEnumerable<Point2>
    {
        /// <summary>
        /// Whether the point set should be closed or not.
        /// </summary>
        bool IsClosed { get; }
    }
}
