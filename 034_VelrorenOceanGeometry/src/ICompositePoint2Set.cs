using System.Collections.Generic;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by serializers of geometries, which points sets
    /// are made of a sequential collection of point2 sets.
    /// </summary>
    public interface ICompositePoint2Set : IPoint2Set, IEnumerable<Point2>
    {
        /// <summary>
        /// The point sets collection.
        /// </summary>
        IEnumerable<IPoint2Set> PointSets { get; }
    }
}
