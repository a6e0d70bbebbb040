namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by all classes that know and provide access onto an IIndexedTriangleMesh.
    /// </summary>
    public interface IIndexedTriangleMeshSource
    {
        /// <summary>
        /// The IIndexedTriangleMesh that is hold by this class.
        /// </summary>
        IIndexedTriangleMesh IndexedTriangleMesh { get; }
    }
}
