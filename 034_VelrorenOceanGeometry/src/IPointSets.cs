using System.Collections.Generic;

namespace Velroren.Ocean.Geometry
{
    /// <summary>A set of points in the plane.</summary>
    public interface IPoint2Set : IEnumerable<Point2>
    {
    }

    /// <summary>A set of points in 3D space.</summary>
    public interface IPoint3Set : IEnumerable<Point3>
    {
    }

    /// <summary>A set of polylines in the plane.</summary>
    public interface IPolyline2Set : IEnumerable<IPolyline2>
    {
    }

    /// <summary>A set of polylines in 3D space.</summary>
    public interface IPolyline3Set : IEnumerable<IPolyline3>
    {
    }
}
