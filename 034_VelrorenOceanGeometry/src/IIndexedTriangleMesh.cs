using System.Collections.Generic;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by all classes that implement indexed triangle when iterating over its triangles.
    /// The vertices of those triangles are support by a list, and cannot be accessed individually. The index that is iterated
    /// over on triangles is used to build a given triangle, by selecting the three vertices that compose it in the vertices
    /// list.
    /// </summary>
    public interface IIndexedTriangleMesh
    {
        /// <summary>
        /// The collection of IndexedTriangle that compose this mesh.
        /// </summary>
        IEnumerable<IndexedTriangle> Triangles { get; }

        /// <summary>
        /// The number of triangles that compose this mesh.
        /// </summary>
        int TriangleCount { get; }

        /// <summary>
        /// The collection of points support by this mesh.
        /// </summary>
        IEnumerable<Point3> Vertices { get; }

        /// <summary>
        /// The number of point in the vertices collection.
        /// </summary>
        int VertexCount { get; }

        /// <summary>
        /// The collection of Direction3 that compose the mesh normal vectors. For a given indexed triangle, the normal vector that is
        /// associated with it is selected via an index computed from the triangle index.
        /// </summary>
        IEnumerable<Direction3> Normals { get; }
    }
}
