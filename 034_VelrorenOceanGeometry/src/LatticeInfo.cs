using System;
using System.ComponentModel;

using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// A class used to construct an instance of the <c>ILattice</c> interface.
    /// </summary>
    [TypeConverter(typeof(LatticeInfoTypeConverter))]
    public class LatticeInfo : ILattice, IGeometryCorners, IGeometrySingle, IGeometryUnitCorners, IGeometryArrays, IGeometryOperations
    {
        #region Private impl

        #region Construction

        /// <summary>
        /// Never reassigned after construction; every query reads from it.
        /// </summary>
        private readonly LatticeData data;

        // IMPORTANT! this is a private empty-data constructor.
        // DO NOT make this public or make it leave members other than "data" default-initialized
        // This private ctor exists solely to initialize the Null instance
        private LatticeInfo(LatticeData data)
        {
            this.data = data;
        }

        #endregion

        #region Validation

        /// <summary>
        /// Runs after data is assigned, because the spacing and inline checks read through data.
        /// Only an exact zero spacing is rejected. SpacingI and SpacingJ return 1.0 for a size of
        /// 1, so a single row or column passes the spacing test.
        /// </summary>
        private void CheckConsistency(int sizeI, int sizeJ)
        {
            if (sizeI <= 0 || sizeJ <= 0)
            {
                throw new ArgumentOutOfRangeException(Resources.ZeroOrNegativeSize);
            }

            var that = (IGeometrySingle)this;
            if ((sizeI >= 2 && that.SpacingI == 0.0) || (sizeJ >= 2 && that.SpacingJ == 0.0))
            {
                throw new ArgumentOutOfRangeException(Resources.ZeroSpacing);
            }

            // Applies whether or not annotations are valid, so every public constructor either
            // yields AnnotInlineIsI == true or throws.
            if (!InlineIsIDirection)
            {
                throw new LatticeMustHaveInlineIsIException();
            }
        }

        #endregion

        #region Math helpers

        // local utility function
        private static double Hypot(double a, double b)
        {
            return Math.Sqrt(a * a + b * b);
        }

        // local utility function
        private static bool PointLeftOfVector(
            double px, double py,
            double ax, double ay,
            double bx, double by)
        {
            // Sign of the 2D cross product of (b - a) and (p - a); it is positive when p lies left
            // of a to b in a Y-up frame. The comparison is strict, so a collinear p returns false.
            return (bx - ax) * (py - ay) > (px - ax) * (by - ay);
        }

        // local utility function
        private static double Normalize(double angle)
        {
            // Brings an angle into [0, 2π). Atan2 results lie in (-π, π], and the quarter-turn
            // offsets used by the callers stay within one turn, so one pass of a loop is enough
            // here. Example: -π/2 becomes 3π/2.
            while (angle < 0)
            {
                angle += 2 * Math.PI;
            }
            while (angle >= 2 * Math.PI)
            {
                angle -= 2 * Math.PI;
            }
            return angle;
        }

        #endregion

        #region Index conversion methods

        /// <summary>
        /// Maps each point (X[i], Y[i]) in place from frame A to frame B. The frames are fixed by
        /// three matching points: A0 goes to B0, A1 to B1 and A2 to B2. The mapping is affine, so
        /// rows and columns stay straight and evenly spaced. X and Y are overwritten and must not
        /// be null, and Y must be at least as long as X.
        /// </summary>
        private static void Transform(double AX0, double AY0, double AX1, double AY1, double AX2, double AY2,
            double BX0, double BY0, double BX1, double BY1, double BX2, double BY2, double[] X, double[] Y)
        {
            AX1 -= AX0;
            AY1 -= AY0;
            AX2 -= AX0;
            AY2 -= AY0;

            BX1 -= BX0;
            BY1 -= BY0;
            BX2 -= BX0;
            BY2 -= BY0;

            //	out = AB {B}
            //	in = AA {A}

            double D = AX1 * AY2 - AX2 * AY1;

            // D is the cross product of the two A edge vectors. When it is near zero, A0, A1 and
            // A2 are collinear and the 2x2 system has no unique solution. The threshold is
            // absolute, in squared A units. In index space D equals (SizeI - 1) * (SizeJ - 1), so
            // a lattice with a single row or column throws here, even when the arrays are empty.
            if (Math.Abs(D) < 1e-6)
            {
                throw new LatticeIsDegenerateException();
            }

            for (int it = 0; it < X.Length; it++)
            {
                double x = X[it] - AX0;
                double y = Y[it] - AY0;

                // uses Cramer's rule, 2x2 locally
                // solve     { x - AX0 = a * AX1 + b * AX2 }
                // for a,b   { y - AY0 = a * AY1 + b * AY2 }

                double a = (x * AY2 - AX2 * y) / D;
                double b = (AX1 * y - x * AY1) / D;

                // Example: A corners (100,200), (120,200), (100,240) and B corners (0,0), (2,0),
                // (0,4) for a 3 by 5 lattice. For point (110,220), D = 20 * 40 = 800, a = 10 * 40
                // / 800 = 0.5 and b = 20 * 20 / 800 = 0.5, which gives index (1, 2). Points
                // outside the corners are extrapolated, not clamped.
                X[it] = BX0 + a * BX1 + b * BX2;
                Y[it] = BY0 + a * BY1 + b * BY2;
            }
        }

        #endregion

        #region Compare methods

        private static double WorldDistanceInternal(LatticeInfo one, LatticeInfo two)
        {
            double dist = 0.0;
            var od = one.data;
            var td = two.data;
            dist = Math.Max(dist, Math.Abs(od.WorldX_i0j0   - td.WorldX_i0j0  ));
            dist = Math.Max(dist, Math.Abs(od.WorldX_iNj0   - td.WorldX_iNj0  ));
            dist = Math.Max(dist, Math.Abs(od.WorldX_iNjN   - td.WorldX_iNjN  ));
            dist = Math.Max(dist, Math.Abs(od.WorldX_i0jN   - td.WorldX_i0jN  ));
            dist = Math.Max(dist, Math.Abs(od.WorldY_i0j0   - td.WorldY_i0j0  ));
            dist = Math.Max(dist, Math.Abs(od.WorldY_iNj0   - td.WorldY_iNj0  ));
            dist = Math.Max(dist, Math.Abs(od.WorldY_iNjN   - td.WorldY_iNjN  ));
            dist = Math.Max(dist, Math.Abs(od.WorldY_i0jN   - td.WorldY_i0jN  ));
            return dist;
        }

        /// <summary>
        /// Reads corners 0 to 3 through the public API, in I0J0, InJ0, InJn, I0Jn order.
        /// </summary>
        private static double WorldDistanceExternal(ILattice one, ILattice two)
        {
            double dist = 0.0;
            var o = one.Corners;
            var t = two.Corners;
            for (int it = 0; it < 4; it++)
            {
                dist = Math.Max(dist, Math.Abs(o.WorldX(it) - t.WorldX(it)));
                dist = Math.Max(dist, Math.Abs(o.WorldY(it) - t.WorldY(it)));
            }
            return dist;
        }

        /// <summary>
        /// Uses the same largest-difference measure as the world distance, in float.
        /// </summary>
        private static float AnnotDistanceInternal(LatticeInfo one, LatticeInfo two)
        {
            float dist = 0.0F;
            var od = one.data;
            var td = two.data;
            dist = System.Math.Max(dist, Math.Abs(od.AnnotI_i0j0   - td.AnnotI_i0j0  ));
            dist = System.Math.Max(dist, Math.Abs(od.AnnotI_iNj0   - td.AnnotI_iNj0  ));
            dist = System.Math.Max(dist, Math.Abs(od.AnnotI_iNjN   - td.AnnotI_iNjN  ));
            dist = System.Math.Max(dist, Math.Abs(od.AnnotI_i0jN   - td.AnnotI_i0jN  ));
            dist = System.Math.Max(dist, Math.Abs(od.AnnotC_i0j0   - td.AnnotC_i0j0  ));
            dist = System.Math.Max(dist, Math.Abs(od.AnnotC_iNj0   - td.AnnotC_iNj0  ));
            dist = System.Math.Max(dist, Math.Abs(od.AnnotC_iNjN   - td.AnnotC_iNjN  ));
            dist = System.Math.Max(dist, Math.Abs(od.AnnotC_i0jN   - td.AnnotC_i0jN  ));
            return dist;
        }

        private static float AnnotDistanceExternal(ILattice one, ILattice two)
        {
            float dist = 0.0F;
            var o = one.Corners;
            var t = two.Corners;
            for (int it = 0; it < 4; it++)
            {
                dist = System.Math.Max(dist, Math.Abs(o.AnnotInline(it) - t.AnnotInline(it)));
                dist = System.Math.Max(dist, Math.Abs(o.AnnotCrossline(it) - t.AnnotCrossline(it)));
            }
            return dist;
        }

        #endregion

        #region Private-implementation helper fields

        private bool InlineIsIDirection { get { return data.AnnotInlineIsI; } }

        #endregion

        #region IGeometryCorners (private-impl)

        private bool sharedAnnotationValidImpl
        {
            get { return data.AnnotValid; }
        }

        #endregion

        #region IGeometrySingle (private-impl)

        // all ILattice interfaces use the same base implementation
        private int sharedSizeIImpl
        {
            get { return data.SizeI; }
        }

        // all ILattice interfaces use the same base implementation
        private int sharedSizeJImpl
        {
            get { return data.SizeJ; }
        }
        #endregion

        #endregion

        #region public interface

        /// <summary>
        /// Corner index of the grid node at I == 0, J == 0.
        /// </summary>
        public const int I0J0 = 0;

        /// <summary>
        /// Corner index of the grid node at I == N, J == 0.
        /// </summary>
        public const int InJ0 = 1;

        /// <summary>
        /// Corner index of the grid node at I == N, J == N.
        /// </summary>
        public const int InJn = 2;

        /// <summary>
        /// Corner index of the grid node at I == 0, J == N.
        /// </summary>
        public const int I0Jn = 3;

        /// <summary>
        /// A static instance representing a null (empty, default) lattice.
        /// </summary>
        /// <remarks>
        /// <para>
        /// You cannot create another null instance; the constructors will throw exceptions on invalid arguments.
        /// </para>
        /// </remarks>
        public static readonly LatticeInfo Null = new LatticeInfo(new LatticeData());

        /// <summary>
        /// Create a null-instance check for an object.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>
        /// <c>true</c>, if this object is a reference to the static null instance.
        /// </returns>
        /// <remarks>
        /// <para>
        /// This returns <c>true</c> if the object is either a null reference or a reference to <c>LatticeInfo.Null</c> static object.
        /// </para>
        /// </remarks>
        public static bool IsNull(LatticeInfo obj)
        {
            // Also true for any instance whose data LatticeData.IsNull reports, not only the Null
            // reference itself.
            return (obj == null || LatticeData.IsNull(obj.data));
        }

        /// <summary>
        /// Construct a <c>LatticeInfo</c> from individual I/J points.
        /// </summary>
        /// <param name="sizeI">Number of grid points in the I,J dimension.</param>
        /// <param name="sizeJ">Number of grid points in the I,J dimension.</param>
        /// <param name="xWorld_i0j0">X world coordinates at grid corners.</param>
        /// <param name="yWorld_i0j0">Y world coordinates at grid corners.</param>
        /// <param name="xWorld_iNj0">X world coordinates at grid corners.</param>
        /// <param name="yWorld_iNj0">Y world coordinates at grid corners.</param>
        /// <param name="xWorld_i0jN">X world coordinates at grid corners.</param>
        /// <param name="yWorld_i0jN">Y world coordinates at grid corners.</param>
        /// <param name="iAnnot_i0j0">I annotation at grid corners.</param>
        /// <param name="cAnnot_i0j0">C annotation at grid corners.</param>
        /// <param name="iAnnot_iNjN">I annotation at grid corners.</param>
        /// <param name="cAnnot_iNjN">C annotation at grid corners.</param>
        /// <param name="annotationValid">Whether or not the annotations are valid.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if either size (I or J) is zero or negative.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the world coordinates define a
        /// grid that has zero spacing in the I or J direction.
        /// </exception>
        /// <exception cref="LatticeMustHaveInlineIsIException">
        /// Thrown if the constructor cannot fix the "inline = I" requirement of LatticeInfo.
        /// </exception>
        public LatticeInfo(
            int sizeI, int sizeJ,
            double xWorld_i0j0, double yWorld_i0j0,
            double xWorld_iNj0, double yWorld_iNj0,
            double xWorld_i0jN, double yWorld_i0jN,
            float iAnnot_i0j0, float cAnnot_i0j0,
            float iAnnot_iNjN, float cAnnot_iNjN,
            bool annotationValid)
        {
            // The fourth world corner and the other two annotation corners are not given here;
            // they are read back later from LatticeData. CheckConsistency must follow this
            // assignment.
            data = new LatticeData(
                sizeI, sizeJ,
                xWorld_i0j0, yWorld_i0j0,
                xWorld_iNj0, yWorld_iNj0,
                xWorld_i0jN, yWorld_i0jN,
                iAnnot_i0j0, cAnnot_i0j0,
                iAnnot_iNjN, cAnnot_iNjN,
                annotationValid, true);

            CheckConsistency(sizeI, sizeJ);
        }

        /// <summary>
        /// Construct a <c>LatticeInfo</c> from arrays of I/J points.
        /// </summary>
        /// <param name="sizeI">Number of grid points in the I,J dimension.</param>
        /// <param name="sizeJ">Number of grid points in the I,J dimension.</param>
        /// <param name="xWorld">Array of X world coordinates at grid corners.</param>
        /// <param name="yWorld">Array of Y world coordinates at grid corners.</param>
        /// <param name="iAnnot">Array of I annotation at grid corners.</param>
        /// <param name="cAnnot">Array of C annotation at grid corners.</param>
        /// <param name="annotationValid">Whether or not the annotations are valid.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if either size (I or J) is zero or negative.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the world coordinates define a
        /// grid that has zero spacing in the I or J direction.
        /// </exception>
        /// <exception cref="LatticeMustHaveInlineIsIException">
        /// Thrown if the constructor cannot fix the "inline = I" requirement of LatticeInfo.
        /// </exception>
        /// <remarks>
        /// <para>
        /// This is a convenience constructor to match the ILattice methods.
        /// </para>
        /// <para>
        /// For optimal performance use the other construction mechanisms, rather than this one.
        /// </para>
        /// </remarks>
        public LatticeInfo(
            int sizeI, int sizeJ,
            double[] xWorld, double[] yWorld,
            float[] iAnnot, float[] cAnnot,
            bool annotationValid)
            : this(sizeI, sizeJ,
            xWorld[0], yWorld[0],
            xWorld[1], yWorld[1],
            xWorld[3], yWorld[3],
            iAnnot[0], cAnnot[0],
            iAnnot[2], cAnnot[2],
            annotationValid)
        { }


        /// <summary>
        /// Construct a <c>LatticeInfo</c> from an origin and spacing vectors.
        /// </summary>
        /// <param name="originX">X grid origin coordinate.</param>
        /// <param name="originY">Y grid origin coordinate.</param>
        /// <param name="spacingI">I grid spacing.</param>
        /// <param name="spacingJ">J grid spacing.</param>
        /// <param name="rotation">Axis I angle relative to X axis.</param>
        /// <param name="clockwise">
        /// Whether or not J axis goes clockwise from I.
        /// </param>
        /// <param name="sizeI">Number of grid points in the I,J dimension.</param>
        /// <param name="sizeJ">Number of grid points in the I,J dimension.</param>
        /// <param name="annotValid">Whether or not the annotations are valid.</param>
        /// <param name="originI">I annotation grid origin coordinate.</param>
        /// <param name="originC">C annotation grid origin coordinate.</param>
        /// <param name="aSpacingI">I annotation grid spacing.</param>
        /// <param name="aSpacingC">C annotation grid spacing.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if either size (I or J) is zero or negative.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the world coordinates define a
        /// grid that has zero spacing in the I or J direction.
        /// </exception>
        /// <exception cref="LatticeMustHaveInlineIsIException">
        /// Thrown if the constructor cannot fix the "inline = I" requirement of LatticeInfo.
        /// </exception>
        public LatticeInfo(
            double originX, double originY,
            double spacingI, double spacingJ,
            double rotation, bool clockwise,
            int sizeI, int sizeJ,
            bool annotValid,
            float originI, float originC,
            float aSpacingI, float aSpacingC)
        {
            // Sizes below 1 are clamped to 1 rather than rejected, so the size check in
            // CheckConsistency never fires for this constructor. A size of 1 puts that far corner
            // on the origin.
            if (sizeI < 1)
            {
                sizeI = 1;
            }
            if (sizeJ < 1)
            {
                sizeJ = 1;
            }
            var sign = (clockwise ? 1 : -1);

            double X_i0j0 = originX;
            double Y_i0j0 = originY;
            double X_iNj0 = originX + Math.Cos(rotation) * (sizeI - 1) * spacingI;
            double Y_iNj0 = originY + Math.Sin(rotation) * (sizeI - 1) * spacingI;
            double X_i0jN = originX + sign * Math.Sin(rotation) * (sizeJ - 1) * spacingJ;
            double Y_i0jN = originY - sign * Math.Cos(rotation) * (sizeJ - 1) * spacingJ;

            float I_i0j0 = originI;
            float C_i0j0 = originC;
            float I_iNjN = originI + aSpacingI * (sizeI - 1);
            float C_iNjN = originC + aSpacingC * (sizeJ - 1);

            data = new LatticeData(
                sizeI, sizeJ,
                X_i0j0, Y_i0j0, X_iNj0, Y_iNj0, X_i0jN, Y_i0jN,
                I_i0j0, C_i0j0, I_iNjN, C_iNjN,
                annotValid, true);

            CheckConsistency(sizeI, sizeJ);
        }

        /// <summary>
        /// Construct a <c>LatticeInfo</c> from individual I/J points.
        /// </summary>
        /// <param name="sizeIJ">Lattice size in I and J dimensions.</param>
        /// <param name="world_i0j0">World at grid corner.</param>
        /// <param name="world_iNj0">World at grid corner.</param>
        /// <param name="world_i0jN">World at grid corner.</param>
        /// <param name="annotation_i0j0">Annotation at grid corner.</param>
        /// <param name="annotation_iNjN">Annotation at grid corner.</param>
        /// <param name="annotationValid">Whether or not the annotations are valid.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if either size (I or J) is zero or negative.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the world coordinates define a
        /// grid that has zero spacing in the I or J direction.
        /// </exception>
        /// <exception cref="LatticeMustHaveInlineIsIException">
        /// Thrown if the constructor cannot fix the "inline = I" requirement of LatticeInfo.
        /// </exception>
        public LatticeInfo(
            Index2 sizeIJ,
            Point2 world_i0j0, Point2 world_iNj0, Point2 world_i0jN,
            Point2 annotation_i0j0, Point2 annotation_iNjN,
            bool annotationValid)
        {
            ArgumentValidation.CheckForNullReference(sizeIJ, "sizeIJ");
            ArgumentValidation.CheckForNullReference(world_i0j0, "world_i0j0");
            ArgumentValidation.CheckForNullReference(world_iNj0, "world_iNj0");
            ArgumentValidation.CheckForNullReference(world_i0jN, "world_i0jN");
            ArgumentValidation.CheckForNullReference(annotation_i0j0, "annotation_i0j0");
            ArgumentValidation.CheckForNullReference(annotation_iNjN, "annotation_iNjN");

            // Annotation points carry inline in X and crossline in Y, and are narrowed to float,
            // so large line numbers can lose precision. Sizes are not clamped, so zero or negative
            // sizes reach CheckConsistency and throw.
            data = new LatticeData(
                sizeIJ.I, sizeIJ.J,
                world_i0j0.X, world_i0j0.Y,
                world_iNj0.X, world_iNj0.Y,
                world_i0jN.X, world_i0jN.Y,
                (float)annotation_i0j0.X, (float)annotation_i0j0.Y,
                (float)annotation_iNjN.X, (float)annotation_iNjN.Y,
                annotationValid, true);

            CheckConsistency(sizeIJ.I, sizeIJ.J);
        }

        /// <summary>
        /// Construct a <c>LatticeInfo</c> from an origin and spacing vectors.
        /// </summary>
        /// <param name="sizeIJ">Lattice size in I and J dimensions.</param>
        /// <param name="worldOrigin">World coordinate of the grid node at I == 0 &amp;&amp; J == 0.</param>
        /// <param name="worldSpacing">Grid spacing for I and J directions.</param>
        /// <param name="rotation">Angle of the I axis relative to the horizontal axis of a map.</param>
        /// <param name="axisOrientationClockwise">
        /// Whether or not J axis goes clockwise from I.
        /// </param>
        /// <param name="annotationOrigin">Annotation at <paramref name="worldOrigin"/>.</param>
        /// <param name="annotationSpacing">Annotation spacing that corresponds to <paramref name="worldSpacing"/>.</param>
        /// <param name="annotationValid">Whether or not the annotations are valid.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if either size (I or J) is zero or negative.
        /// </exception>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown if the world coordinates define a
        /// grid that has zero spacing in the I or J direction.
        /// </exception>
        /// <exception cref="LatticeMustHaveInlineIsIException">
        /// Thrown if the constructor cannot fix the "inline = I" requirement of LatticeInfo.
        /// </exception>
        public LatticeInfo(
            Index2 sizeIJ,
            Point2 worldOrigin, Vector2 worldSpacing, Angle rotation, bool axisOrientationClockwise,
            Point2 annotationOrigin, Vector2 annotationSpacing, bool annotationValid)
        {
            ArgumentValidation.CheckForNullReference(sizeIJ, "sizeIJ");
            ArgumentValidation.CheckForNullReference(worldOrigin, "worldOrigin");
            ArgumentValidation.CheckForNullReference(worldSpacing, "worldSpacing");
            ArgumentValidation.CheckForNullReference(rotation, "rotation");
            ArgumentValidation.CheckForNullReference(annotationOrigin, "annotationOrigin");
            ArgumentValidation.CheckForNullReference(annotationSpacing, "annotationSpacing");

            // Sizes below 1 become 1 here, as in the scalar form. The Point2 corner constructor
            // passes sizes through instead and lets CheckConsistency reject them.
            int isize = (sizeIJ.I > 0 ? sizeIJ.I : 1);
            int jsize = (sizeIJ.J > 0 ? sizeIJ.J : 1);
            var sign = (axisOrientationClockwise ? 1 : -1);

            double X_iNj0 = worldOrigin.X + rotation.Cos * (isize - 1) * worldSpacing.X;
            double Y_iNj0 = worldOrigin.Y + rotation.Sin * (isize - 1) * worldSpacing.X;
            double X_i0jN = worldOrigin.X + sign * rotation.Sin * (jsize - 1) * worldSpacing.Y;
            double Y_i0jN = worldOrigin.Y - sign * rotation.Cos * (jsize - 1) * worldSpacing.Y;

            float I_iNjN = (float)(annotationOrigin.X + annotationSpacing.X * (isize - 1));
            float C_iNjN = (float)(annotationOrigin.Y + annotationSpacing.Y * (jsize - 1));

            data = new LatticeData(
                isize, jsize,
                worldOrigin.X, worldOrigin.Y, X_iNj0, Y_iNj0, X_i0jN, Y_i0jN,
                (float)annotationOrigin.X, (float)annotationOrigin.Y, I_iNjN, C_iNjN,
                annotationValid, true);

            CheckConsistency(isize, jsize);
        }

        /// <summary>
        /// The grid corners -- the <c>IGeometryCorners</c> API.
        /// </summary>
        public IGeometryCorners Corners
        {
            // Every view returns this same object, so all views share data.
            get { return this; }
        }

        /// <summary>
        /// The grid geometric properties -- the <c>IGeometrySingle</c> API.
        /// </summary>
        public IGeometrySingle Single
        {
            get { return this; }
        }

        /// <summary>
        /// The grid mapping operations -- unit corners API.
        /// </summary>
        public IGeometryUnitCorners UnitCorners
        {
            get { return this; }
        }

        /// <summary>
        /// The grid array operations -- array-based API.
        /// </summary>
        public IGeometryArrays Arrays
        {
            get { return this; }
        }

        /// <summary>
        /// The external method operations interface.
        /// </summary>
        public IGeometryOperations Operations
        {
            get { return this; }
        }

        #endregion

        #region IGeometryCorners

        /// <summary>
        /// The number of records in the I or J direction. IMPORTANT! 0 == I, 1 == J.
        /// </summary>
        /// <param name="which">Must be a 0 (I index) or 1 (J index) value.</param>
        int IGeometryCorners.Size(int which)
        {
            // Only parity is tested. Odd values, including -1, give SizeJ; even values give SizeI.
            if ((which % 2) != 0)
            {
                return data.SizeJ;
            }
            else
            {
                return data.SizeI;
            }
        }

        // all ILattice interfaces use the same base implementation
        double IGeometryCorners.WorldX(int which)
        {
            // Only the low two bits count: 0 gives i0j0, 1 gives iNj0, 2 gives iNjN and 3 gives
            // i0jN, matching I0J0, InJ0, InJn and I0Jn. Other values wrap, so 4 acts as 0 and -1
            // acts as 3.
            if ((which & 1) != 0)
            {
                if ((which & 2) != 0)
                {
                    return data.WorldX_i0jN;
                }
                else
                {
                    return data.WorldX_iNj0;
                }
            }
            else
            {
                if ((which & 2) != 0)
                {
                    return data.WorldX_iNjN;
                }
                else
                {
                    return data.WorldX_i0j0;
                }
            }
        }

        // all ILattice interfaces use the same base implementation
        double IGeometryCorners.WorldY(int which)
        {
            // Same two-bit corner selection as WorldX.
            if ((which & 1) != 0)
            {
                if ((which & 2) != 0)
                {
                    return data.WorldY_i0jN;
                }
                else
                {
                    return data.WorldY_iNj0;
                }
            }
            else
            {
                if ((which & 2) != 0)
                {
                    return data.WorldY_iNjN;
                }
                else
                {
                    return data.WorldY_i0j0;
                }
            }
        }

        // all ILattice interfaces use the same base implementation
        float IGeometryCorners.AnnotInline(int which)
        {
            // Same two-bit corner selection as WorldX.
            if ((which & 1) != 0)
            {
                if ((which & 2) != 0)
                {
                    return data.AnnotI_i0jN;
                }
                else
                {
                    return data.AnnotI_iNj0;
                }
            }
            else
            {
                if ((which & 2) != 0)
                {
                    return data.AnnotI_iNjN;
                }
                else
                {
                    return data.AnnotI_i0j0;
                }
            }
        }

        // all ILattice interfaces use the same base implementation
        float IGeometryCorners.AnnotCrossline(int which)
        {
            // Same two-bit corner selection as WorldX.
            if ((which & 1) != 0)
            {
                if ((which & 2) != 0)
                {
                    return data.AnnotC_i0jN;
                }
                else
                {
                    return data.AnnotC_iNj0;
                }
            }
            else
            {
                if ((which & 2) != 0)
                {
                    return data.AnnotC_iNjN;
                }
                else
                {
                    return data.AnnotC_i0j0;
                }
            }
        }

        bool IGeometryCorners.AnnotationValid
        {
            get { return sharedAnnotationValidImpl; }
        }

        Index2 IGeometryCorners.SizeIJ
        {
            get { return new Index2(data.SizeI, data.SizeJ); }
        }

        Point2 IGeometryCorners.World(int which)
        {
            return new Point2(Corners.WorldX(which), Corners.WorldY(which));
        }

        Point2 IGeometryCorners.Annotation(int which)
        {
            return new Point2(Corners.AnnotInline(which), Corners.AnnotCrossline(which));
        }

        #endregion

        #region IGeometrySingle

        // all ILattice interfaces use the same base implementation
        int IGeometrySingle.SizeI
        {
            get { return sharedSizeIImpl; }
        }

        // all ILattice interfaces use the same base implementation
        int IGeometrySingle.SizeJ
        {
            get { return sharedSizeJImpl; }
        }

        // all ILattice interfaces use the same base implementation
        double IGeometrySingle.OriginX
        {
            get { return data.WorldX_i0j0; }
        }

        // all ILattice interfaces use the same base implementation
        double IGeometrySingle.OriginY
        {
            get { return data.WorldY_i0j0; }
        }

        // all ILattice interfaces use the same base implementation
        double IGeometrySingle.SpacingI
        {
            get
            {
                if (data.SizeI > 1)
                {
                    return Hypot(data.WorldX_i0j0 - data.WorldX_iNj0, data.WorldY_i0j0 - data.WorldY_iNj0) / (data.SizeI - 1);
                }
                else
                {
                    return 1.0;
                }
            }
        }

        // all ILattice interfaces use the same base implementation
        double IGeometrySingle.SpacingJ
        {
            get
            {
                if (data.SizeJ > 1)
                {
                    // Same as SpacingI, along the i0j0 to i0jN edge.
                    return Hypot(data.WorldX_i0j0 - data.WorldX_i0jN, data.WorldY_i0j0 - data.WorldY_i0jN) / (data.SizeJ - 1);
                }
                else
                {
                    return 1.0;
                }
            }
        }

        // all ILattice interfaces use the same base implementation
        double IGeometrySingle.RotationI
        {
            get
            {
                if (data.SizeI > 1)
                {
                    return Normalize(Math.Atan2(data.WorldY_iNj0 - data.WorldY_i0j0, data.WorldX_iNj0 - data.WorldX_i0j0));
                }
                else if (data.SizeJ > 1)
                {
                    return Normalize(Single.RotationJ - Math.PI / 2);
                }
                else
                {
                    return 0.0; // 1x1 grid, rotation is limitless, so return an arbitrary value
                }
            }
        }

        // all ILattice interfaces use the same base implementation
        double IGeometrySingle.RotationJ
        {
            get
            {
                // Measured along the iNj0 to iNjN edge, which is parallel to i0j0 to i0jN in a
                // parallelogram. A 1 by 1 lattice gets 0 from RotationI plus π/2, so the result is
                // π/2.
                if (data.SizeJ > 1)
                {
                    return Normalize(Math.Atan2(data.WorldY_iNjN - data.WorldY_iNj0, data.WorldX_iNjN - data.WorldX_iNj0));
                }
                else
                {
                    return Normalize(Single.RotationI + Math.PI / 2);
                }
            }
        }

        // all ILattice interfaces use the same base implementation
        float IGeometrySingle.OriginInline
        {
            get { return data.AnnotI_i0j0; }
        }

        // all ILattice interfaces use the same base implementation
        float IGeometrySingle.OriginCrossline
        {
            get { return data.AnnotC_i0j0; }
        }

        // all ILattice interfaces use the same base implementation
        float IGeometrySingle.SpacingInline
        {
            get
            {
                // Divides by the size of whichever axis the inline numbers run along. Example:
                // inline 10 at i0j0 and 18 at iNjN over 5 nodes gives 2. Decreasing line numbers
                // give a negative spacing.
                int isize = data.AnnotInlineIsI ? data.SizeI : data.SizeJ;
                if (isize > 1)
                {
                    return (data.AnnotI_iNjN - data.AnnotI_i0j0) / (isize - 1);
                }
                else
                {
                    return 1.0F;
                }
            }
        }

        // all ILattice interfaces use the same base implementation
        float IGeometrySingle.SpacingCrossline
        {
            get
            {
                // Crossline uses the opposite axis from SpacingInline.
                int jsize = data.AnnotInlineIsI ? data.SizeJ : data.SizeI;

                if (jsize > 1)
                {
                    return (data.AnnotC_iNjN - data.AnnotC_i0j0) / (jsize - 1);
                }
                else
                {
                    return 1.0F;
                }
            }
        }

        // all ILattice interfaces use the same base implementation
        bool IGeometrySingle.IsOrthogonal
        {
            get
            {
                // Compares the two diagonal lengths; in a parallelogram they are equal only when
                // the corners are right angles. The tolerance is WorldSlop, in world units.
                double hypotI = Hypot(data.WorldX_iNjN - data.WorldX_i0j0, data.WorldY_iNjN - data.WorldY_i0j0);
                double hypotJ = Hypot(data.WorldX_i0jN - data.WorldX_iNj0, data.WorldY_i0jN - data.WorldY_iNj0);
                return Math.Abs(hypotI - hypotJ) <= data.WorldSlop;
            }
        }

        // all ILattice interfaces use the same base implementation
        bool IGeometrySingle.IsClockwise
        {
            get
            {
                // The lattice counts as clockwise when i0jN is not left of the i0j0 to iNj0 edge.
                // A collinear i0jN also counts as clockwise.
                return !PointLeftOfVector(
                    data.WorldX_i0jN, data.WorldY_i0jN,
                    data.WorldX_i0j0, data.WorldY_i0j0,
                    data.WorldX_iNj0, data.WorldY_iNj0);
            }
        }

        bool IGeometrySingle.AnnotationValid
        {
            get { return sharedAnnotationValidImpl; }
        }

        // all ILattice interfaces use the same base implementation
        bool IGeometrySingle.AnnotClockwise
        {
            get
            {
                // Same test as IsClockwise, with inline as x and crossline as y.
                return !PointLeftOfVector(
                    data.AnnotI_i0jN, data.AnnotC_i0jN,
                    data.AnnotI_i0j0, data.AnnotC_i0j0,
                    data.AnnotI_iNj0, data.AnnotC_iNj0);
            }
        }

        Index2 IGeometrySingle.SizeIJ
        {
            get { return new Index2(data.SizeI, data.SizeJ); }
        }

        Point2 IGeometrySingle.OriginWorld
        {
            get { return new Point2(Single.OriginX, Single.OriginY); }
        }

        Vector2 IGeometrySingle.SpacingWorld
        {
            get { return new Vector2(Single.SpacingI, Single.SpacingJ); }
        }

        Angle IGeometrySingle.AxisIAngle
        {
            get { return new Angle(Single.RotationI); }
        }

        Angle IGeometrySingle.AxisJAngle
        {
            get { return new Angle(Single.RotationJ); }
        }

        Point2 IGeometrySingle.OriginAnnotation
        {
            get { return new Point2(Single.OriginInline, Single.OriginCrossline); }
        }

        Vector2 IGeometrySingle.SpacingAnnotation
        {
            get { return new Vector2(Single.SpacingInline, Single.SpacingCrossline); }
        }

        #endregion

        #region IGeometryUnitCorners

        int IGeometryUnitCorners.SizeI
        {
            get { return sharedSizeIImpl; }
        }

        int IGeometryUnitCorners.SizeJ
        {
            get { return sharedSizeJImpl; }
        }

        double[] IGeometryUnitCorners.GetWorldUnitX()
        {
            double[] rv = { data.WorldX_i0j0, data.WorldX_i0j0, data.WorldX_i0j0 };
            if (data.SizeI > 1)
            {
                rv[1] += (data.WorldX_iNj0 - data.WorldX_i0j0) / (data.SizeI - 1.0);
            }
            if (data.SizeJ > 1)
            {
                rv[2] += (data.WorldX_i0jN - data.WorldX_i0j0) / (data.SizeJ - 1.0);
            }
            return rv;
        }

        double[] IGeometryUnitCorners.GetWorldUnitY()
        {
            // Same layout as GetWorldUnitX, for Y.
            double[] rv = { data.WorldY_i0j0, data.WorldY_i0j0, data.WorldY_i0j0 };
            if (data.SizeI > 1)
            {
                rv[1] += (data.WorldY_iNj0 - data.WorldY_i0j0) / (data.SizeI - 1.0);
            }
            if (data.SizeJ > 1)
            {
                rv[2] += (data.WorldY_i0jN - data.WorldY_i0j0) / (data.SizeJ - 1.0);
            }
            return rv;
        }

        float[] IGeometryUnitCorners.GetAnnotUnitI()
        {
            // Same layout as GetWorldUnitX, applied to the annotation corners in float.
            float[] rv = { data.AnnotI_i0j0, data.AnnotI_i0j0, data.AnnotI_i0j0 };
            if (data.SizeI > 1)
            {
                rv[1] += (data.AnnotI_iNj0 - data.AnnotI_i0j0) / (data.SizeI - 1F);
            }
            if (data.SizeJ > 1)
            {
                rv[2] += (data.AnnotI_i0jN - data.AnnotI_i0j0) / (data.SizeJ - 1F);
            }
            return rv;
        }

        float[] IGeometryUnitCorners.GetAnnotUnitC()
        {
            float[] rv = { data.AnnotC_i0j0, data.AnnotC_i0j0, data.AnnotC_i0j0 };
            if (data.SizeI > 1)
            {
                rv[1] += (data.AnnotC_iNj0 - data.AnnotC_i0j0) / (data.SizeI - 1F);
            }
            if (data.SizeJ > 1)
            {
                rv[2] += (data.AnnotC_i0jN - data.AnnotC_i0j0) / (data.SizeJ - 1F);
            }
            return rv;
        }

        bool IGeometryUnitCorners.AnnotationValid
        {
            get { return sharedAnnotationValidImpl; }
        }

        Index2 IGeometryUnitCorners.SizeIJ
        {
            get { return new Index2(data.SizeI, data.SizeJ); }
        }

        Point2[] IGeometryUnitCorners.GetWorldUnit()
        {
            double[] x = UnitCorners.GetWorldUnitX();
            double[] y = UnitCorners.GetWorldUnitY();
            // Fills from the end. Both arrays have three entries, so every slot is paired.
            var len = Math.Min(x.Length, y.Length);
            var rv = new Point2[len];
            while (--len >= 0)
            {
                rv[len] = new Point2(x[len], y[len]);
            }
            return rv;
        }

        Point2[] IGeometryUnitCorners.GetAnnotationUnit()
        {
            float[] x = UnitCorners.GetAnnotUnitI();
            float[] y = UnitCorners.GetAnnotUnitC();
            var len = Math.Min(x.Length, y.Length);
            var rv = new Point2[len];
            while (--len >= 0)
            {
                rv[len] = new Point2(x[len], y[len]);
            }
            return rv;
        }

        #endregion

        #region IGeometryArrays

        int[] IGeometryArrays.GetSizeArray()
        {
            return new[] { data.SizeI, data.SizeJ };
        }

        double[] IGeometryArrays.GetWorldXArray()
        {
            return new[] {
                data.WorldX_i0j0,
                data.WorldX_iNj0,
                data.WorldX_iNjN,
                data.WorldX_i0jN
            };
        }

        double[] IGeometryArrays.GetWorldYArray()
        {
            return new[] {
                data.WorldY_i0j0,
                data.WorldY_iNj0,
                data.WorldY_iNjN,
                data.WorldY_i0jN
            };
        }

        float[] IGeometryArrays.GetAnnotIArray()
        {
            return new[] {
                data.AnnotI_i0j0,
                data.AnnotI_iNj0,
                data.AnnotI_iNjN,
                data.AnnotI_i0jN
            };
        }

        float[] IGeometryArrays.GetAnnotCArray()
        {
            return new[] {
                data.AnnotC_i0j0,
                data.AnnotC_iNj0,
                data.AnnotC_iNjN,
                data.AnnotC_i0jN
            };
        }

        bool IGeometryArrays.AnnotationValid
        {
            get { return sharedAnnotationValidImpl; }
        }

        Index2 IGeometryArrays.SizeIJ
        {
            get { return new Index2(data.SizeI, data.SizeJ); }
        }

        Point2[] IGeometryArrays.GetWorldArray()
        {
            return new[]
            {
                new Point2(data.WorldX_i0j0, data.WorldY_i0j0), 
                new Point2(data.WorldX_iNj0, data.WorldY_iNj0),
                new Point2(data.WorldX_iNjN, data.WorldY_iNjN),
                new Point2(data.WorldX_i0jN, data.WorldY_i0jN),
            };
        }

        Point2[] IGeometryArrays.GetAnnotationArray()
        {
            return new[]
            {
                new Point2(data.AnnotI_i0j0, data.AnnotC_i0j0), 
                new Point2(data.AnnotI_iNj0, data.AnnotC_iNj0),
                new Point2(data.AnnotI_iNjN, data.AnnotC_iNjN),
                new Point2(data.AnnotI_i0jN, data.AnnotC_i0jN),
            };
        }

        #endregion

        #region IGeometryOperations

        void IGeometryOperations.WorldToIndex(double[] x, double[] y)
        {
            // The index frame (0,0), (SizeI - 1, 0), (0, SizeJ - 1) is matched to i0j0, iNj0 and
            // i0jN. Results are fractional indices, and points off the lattice give indices
            // outside 0 to size - 1.
            Transform(
                data.WorldX_i0j0, data.WorldY_i0j0,
                data.WorldX_iNj0, data.WorldY_iNj0,
                data.WorldX_i0jN, data.WorldY_i0jN,
                0.0, 0.0, data.SizeI - 1, 0.0, 0.0, data.SizeJ - 1,
                x, y);
        }

        void IGeometryOperations.IndexToWorld(double[] x, double[] y)
        {
            // Inverse of WorldToIndex. Fractional indices interpolate between nodes.
            Transform(
                0.0, 0.0, data.SizeI - 1, 0.0, 0.0, data.SizeJ - 1,
                data.WorldX_i0j0, data.WorldY_i0j0,
                data.WorldX_iNj0, data.WorldY_iNj0,
                data.WorldX_i0jN, data.WorldY_i0jN,
                x, y);
        }

        void IGeometryOperations.AnnotToIndex(double[] x, double[] y)
        {
            // Annotation corners are float and widened to double. If they are collinear, for
            // example all equal, Transform throws LatticeIsDegenerateException.
            Transform(
                data.AnnotI_i0j0, data.AnnotC_i0j0,
                data.AnnotI_iNj0, data.AnnotC_iNj0,
                data.AnnotI_i0jN, data.AnnotC_i0jN,
                0.0, 0.0, data.SizeI - 1, 0.0, 0.0, data.SizeJ - 1,
                x, y);
        }

        void IGeometryOperations.IndexToAnnot(double[] x, double[] y)
        {
            Transform(
                0.0, 0.0, data.SizeI - 1, 0.0, 0.0, data.SizeJ - 1,
                data.AnnotI_i0j0, data.AnnotC_i0j0,
                data.AnnotI_iNj0, data.AnnotC_iNj0,
                data.AnnotI_i0jN, data.AnnotC_i0jN,
                x, y);
        }

        void IGeometryOperations.WorldToAnnot(double[] x, double[] y)
        {
            // Goes from world to annotation in one affine step, without passing through index
            // space.
            Transform(
               data.WorldX_i0j0, data.WorldY_i0j0,
               data.WorldX_iNj0, data.WorldY_iNj0,
               data.WorldX_i0jN, data.WorldY_i0jN,
               data.AnnotI_i0j0, data.AnnotC_i0j0,
               data.AnnotI_iNj0, data.AnnotC_iNj0,
               data.AnnotI_i0jN, data.AnnotC_i0jN,
               x, y);
        }

        void IGeometryOperations.AnnotToWorld(double[] x, double[] y)
        {
            Transform(
                data.AnnotI_i0j0, data.AnnotC_i0j0,
                data.AnnotI_iNj0, data.AnnotC_iNj0,
                data.AnnotI_i0jN, data.AnnotC_i0jN,
                data.WorldX_i0j0, data.WorldY_i0j0,
                data.WorldX_iNj0, data.WorldY_iNj0,
                data.WorldX_i0jN, data.WorldY_i0jN,
                x, y);
        }

        string IGeometryOperations.ToString()
        {
            return String.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                String.Format(
                    System.Globalization.CultureInfo.InvariantCulture,
                    Resources.SizeX,
                    GetType().Name, data.SizeI, data.SizeJ, data.AnnotValid ? Resources.WithAnnotation : ""));
        }

        bool IGeometryOperations.Equals(
            ILattice other)
        {
            // There are two paths. Against another LatticeInfo, the raw data of both sides is
            // compared using the smaller of the two tolerances. Against any other ILattice, only
            // this instance's tolerances apply and the other side is read through its public
            // corner API.
            var that = other as LatticeInfo;

            if (that != null)
            {
                // compare private impl to b

                double worldSlop = Math.Min(data.WorldSlop, that.data.WorldSlop);
                float annotSlop = Math.Min(data.AnnotSlop, that.data.AnnotSlop);

                if (!data.SizeI.Equals(that.data.SizeI))
                {
                    return false;
                }
                if (!data.SizeJ.Equals(that.data.SizeJ))
                {
                    return false;
                }
                if (data.AnnotValid != that.data.AnnotValid)
                {
                    return false;
                }
                // Inline orientation only matters when annotations are valid.
                if (data.AnnotValid)
                {
                    if (data.AnnotInlineIsI != that.data.AnnotInlineIsI)
                    {
                        return false;
                    }
                }

                // The distance is the largest single-coordinate difference over the four corners,
                // not a Euclidean length. Corners off by (0.3, 0.4) give 0.4, not 0.5.
                if (WorldDistanceInternal(this, that) > worldSlop)
                {
                    return false;
                }
                // At this point AnnotValid is the same on both sides, so annotation corners are
                // skipped when both mark them invalid.
                if (data.AnnotValid)
                {
                    if (AnnotDistanceInternal(this, that) > annotSlop)
                    {
                        return false;
                    }
                }
                return true;
            }
            else if (other != null)
            {
                // compare public methods to b

                var worldSlop = data.WorldSlop;
                var annotSlop = data.AnnotSlop;

                // This path has no inline-orientation check.
                if (!Single.SizeI.Equals(other.Single.SizeI))
                {
                    return false;
                }
                if (!Single.SizeJ.Equals(other.Single.SizeJ))
                {
                    return false;
                }
                if (Single.AnnotationValid != other.Single.AnnotationValid)
                {
                    return false;
                }

                if (WorldDistanceExternal(this, other) > worldSlop)
                {
                    return false;
                }
                if (Single.AnnotationValid)
                {
                    if (AnnotDistanceExternal(this, other) > annotSlop)
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                // A null other is never equal.
                return false;
            }
        }

        #endregion

        #region ILattice functions

        // all ILattice interfaces use the same base implementation
        public override bool Equals(object obj)
        {
            // An object that is not an ILattice becomes null through the as cast and compares
            // unequal.
            return ReferenceEquals(this, obj) || ((IGeometryOperations)this).Equals(obj as ILattice);
        }

        // all ILattice interfaces use the same base implementation
        public override int GetHashCode()
        {
            // Hashes the sizes only. Equals accepts corners within a tolerance, and equal objects
            // must hash alike, so coordinates cannot take part. Example: a 5 by 9 lattice gives 5
            // * 17 + 9 = 94.
            return (data.SizeI * 17 + data.SizeJ);
        }

        public override string ToString()
        {
            return ((IGeometryOperations)this).ToString();
        }

        #endregion
    }
}
