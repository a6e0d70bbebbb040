using System.Collections.Generic;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by serializers of geometries, which points sets
    /// are made of a sequential collection of point3 sets.
    /// </summary>
    public interface ICompositePoint3Set : IPoint3Set, IEnumerable<Point3>
    {
        /// <summary>
        /// The point sets collection.
        /// </summary>
        IEnumerable<IPoint3Set> PointSets { get; }
    }
}
