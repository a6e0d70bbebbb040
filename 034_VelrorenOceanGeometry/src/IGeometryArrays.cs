using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Array accessors describe the geometry of a heightfield.
    /// </summary>
    public interface IGeometryArrays
    {
        /// <summary>
        /// Layout in i, j of grid vertices.
        /// </summary>
        Index2 SizeIJ { get; }

        /// <summary>
        /// Indicates whether geometry is annotated.
        /// </summary>
        bool AnnotationValid { get; }

        /// <summary>
        /// Arrays of all locations in world coordinates.
        /// </summary>
        double[] GetWorldXArray();

        /// <summary>
        /// Array of all locations in world coordinates.
        /// </summary>
        double[] GetWorldYArray();

        /// <summary>
        /// Array of all locations in world coordinates.
        /// </summary>
        Point2[] GetWorldArray();

        /// <summary>
        /// Array of all locations in annotations.
        /// </summary>
        float[] GetAnnotIArray();

        /// <summary>
        /// Arrays of all locations in annotations.
        /// </summary>
        float[] GetAnnotCArray();

        /// <summary>
        /// Array of all locations in annotations.
        /// </summary>
        Point2[] GetAnnotationArray();

        /// <summary>
        /// Array of dimensions along the two axes.
        /// </summary>
        int[] GetSizeArray();
    }
}
