using Velroren.Ocean.Geometry;

namespace Velroren.Ocean.Coordinates
{
    /// <summary>An area of use of a coordinate reference system or transform.</summary>
    public interface IArea
    {
        string Name { get; }
        string Description { get; }
        AuthorityCode AuthorityCode { get; }
        SphericalBox2 BoundingBox { get; }
        ICoordinateReferenceSystem CoordinateReferenceSystem { get; }
        bool EqualsInBehavior(IArea other);
    }
}
