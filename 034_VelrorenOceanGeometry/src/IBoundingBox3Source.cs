namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by classes that expose a bounding box.
    /// </summary>
    public interface IBoundingBox3Source
    {
        /// <summary>
        /// The bounding box.
        /// </summary>
        Box3 BoundingBox { get; }
    }
}
