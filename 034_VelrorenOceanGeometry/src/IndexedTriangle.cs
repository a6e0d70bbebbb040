using System;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// A triangle of a mesh, given by the indices of its three vertices in the mesh's vertices.
    /// </summary>
    [Serializable]
    public struct IndexedTriangle
    {
        public IndexedTriangle(int vertex0, int vertex1, int vertex2)
        {
            Vertex0 = vertex0;
            Vertex1 = vertex1;
            Vertex2 = vertex2;
        }

        public int Vertex0 { get; }
        public int Vertex1 { get; }
        public int Vertex2 { get; }
    }
}
