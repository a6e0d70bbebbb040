using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Interface to be implemented by object exposing access onto the corners of the
    /// unit square, in world coordinates and in annotations.
    /// </summary>
    public interface IGeometryUnitCorners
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
        /// Unit in I.
        /// </summary>
        int SizeI { get; }

        /// <summary>
        /// Unit in J.
        /// </summary>
        int SizeJ { get; }

        /// <summary>
        /// Grid points world coordinates.
        /// </summary>
        Point2[] GetWorldUnit();

        /// <summary>
        /// Grid points world coordinates.
        /// </summary>
        double[] GetWorldUnitX();

        /// <summary>
        /// Grid points coordinates in world coordinates.
        /// </summary>
        double[] GetWorldUnitY();

        /// <summary>
        /// Grid points coordinates in annotations.
        /// </summary>
        Point2[] GetAnnotationUnit();

        /// <summary>
        /// Grid points coordinates in annotations.
        /// </summary>
        float[] GetAnnotUnitI();

        /// <summary>
        /// Grid points coordinates in annotations.
        /// </summary>
        float[] GetAnnotUnitC();
    }
}
