using System.Collections.Generic;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by classes that contains triangle meshes.
    /// </summary>
    public interface IIndexedTriangleMeshesSource
    {
        /// <summary>
        /// Collection of IIndexedTriangleMesh, where mesh is described.
        /// </summary>
        IEnumerable<IIndexedTriangleMesh> IndexedTriangleMeshes { get; }

        /// <summary>
        /// The number of IIndexedTriangleMesh that are held.
        /// </summary>
        int IndexedTriangleMeshCount { get; }
    }
}
