using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;


namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Corner accessors describe the geometry of a heightfield.
    /// </summary>
    public interface IGeometryCorners
    {
        /// <summary>
        /// Size of grid in both dimensions (I and J)
        /// </summary>
        int Size(int which);

        /// <summary>
        /// Layout in I, J
        /// </summary>
        Index2 SizeIJ { get; }

        /// <summary>
        /// Indicates whether geometry is annotated
        /// </summary>
        bool AnnotationValid { get; }

        /// <summary>
        /// Corner of the grid in world coordinates.
        /// </summary>
        Point2 World(int which);

        /// <summary>
        /// Corner of the grid in annotations.
        /// </summary>
        Point2 Annotation(int which);

        /// <summary>
        /// World x-coordinate of a corner of the grid.
        /// </summary>
        double WorldX(int which);

        /// <summary>
        /// World y-coordinate of a corner of the grid.
        /// </summary>
        double WorldY(int which);

        /// <summary>
        /// Inline annotation of a corner of the grid.
        /// </summary>
        float AnnotInline(int which);

        /// <summary>
        /// Crossline annotation of a corner of the grid.
        /// </summary>
        float AnnotCrossline(int which);
    }
}
