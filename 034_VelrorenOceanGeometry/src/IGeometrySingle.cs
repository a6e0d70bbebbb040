using System;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Single-valued geometry descriptor for a grid (lattice).
    /// </summary>
    public interface IGeometrySingle
    {
        /// <summary>
        /// Size of grid in I dimension.
        /// </summary>
        int SizeI { get; }

        /// <summary>
        /// Size of grid in J dimension.
        /// </summary>
        int SizeJ { get; }

        /// <summary>
        /// Layout in i,j of grid vertices.
        /// </summary>
        Index2 SizeIJ { get; }

        /// <summary>
        /// Indicator that geometry is annotated.
        /// </summary>
        bool AnnotationValid { get; }

        /// <summary>
        /// World x-coordinate of local origin.
        /// </summary>
        double OriginX { get; }

        /// <summary>
        /// World y-coordinate of local origin.
        /// </summary>
        double OriginY { get; }

        /// <summary>
        /// Origin in world coordinates.
        /// </summary>
        Point2 OriginWorld { get; }

        /// <summary>
        /// Distance in units (length) between points in world x and y direction.
        /// </summary>
        Vector2 SpacingWorld { get; }

        /// <summary>
        /// Distance in world units between points in i direction.
        /// </summary>
        double SpacingI { get; }

        /// <summary>
        /// Distance between points in j direction.
        /// </summary>
        double SpacingJ { get; }

        /// <summary>
        /// Angle of i axis away from X
        /// </summary>
        Angle AxisIAngle { get; }

        /// <summary>
        /// Angle of j axis away from X
        /// </summary>
        Angle AxisJAngle { get; }

        /// <summary>
        /// Rotation angle of i-order grid lines from horizontal (x)
        /// </summary>
        double RotationI { get; }

        /// <summary>
        /// Rotation angle of j-order grid lines from horizontal (x).
        /// </summary>
        double RotationJ { get; }

        /// <summary>
        /// Indicates if this grid is orthogonal (sharing one right angle).
        /// </summary>
        bool IsOrthogonal { get; }
        /// <summary>
        /// Indicates if direction of rotation of grid in world coordinates is clockwise.
        /// </summary>
        bool IsClockwise { get; }

        /// <summary>
        /// Indicates if direction of rotation of grid in annotations is clockwise.
        /// </summary>
        bool AnnotClockwise { get; }

        /// <summary>
        /// Coordinates in annotations of the local origin.
        /// </summary>
        Point2 OriginAnnotation { get; }

        /// <summary>
        /// Distance in annotations between points in i and j directions.
        /// </summary>
        Vector2 SpacingAnnotation { get; }

        /// <summary>
        /// Inline annotation of the local origin.
        /// </summary>
        float OriginInline { get; }

        /// <summary>
        /// Crossline annotation of the local origin.
        /// </summary>
        float OriginCrossline { get; }

        /// <summary>
        /// Distance in annotation line and trace between points on the grid in inline and crossline direction.
        /// </summary>
        float SpacingInline { get; }

        /// <summary>
        /// Distance in annotation line and trace between points on the grid in inline and crossline direction.
        /// </summary>
        float SpacingCrossline { get; }
    }
}
