using System;
using Velroren.Ocean.Core;
using Velroren.Ocean.Coordinates.Internal;
using Velroren.Ocean.Geometry;
using Velroren.Ocean.Units;

namespace Velroren.Ocean.Coordinates
{
    public class LocalTransform
    {
        private Matrix4 m_Matrix;
        private string m_Name = string.Empty;
        private IUnit m_SurfaceUnit;
        private IUnit m_VerticalUnit;

        public LocalTransform()
        {
            m_Matrix = new Matrix4();
        }

        /// <summary>
        /// Utility function to create a <see cref="LocalTransform"/>.
        /// </summary>
        /// <param name="origin">The center of the created system, often an arbitrary point in ECEF.</param>
        /// <param name="longitude">The longitude angle of the center of the created system. in radians.</param>
        /// <param name="latitude">The latitude angle of the center of the created system. in radians.</param>
        /// <returns>A new <see cref="LocalTransform"/>.</returns>
        public static LocalTransform CreateEcefToLocalHorizontal(Point3 origin, double longitude, double latitude)
        {
            Ocean.Core.ArgumentValidation.CheckForNullReference(origin, "origin");
            // initialize the new LocalTransform instance
            LocalTransform lt = new LocalTransform();
            Matrix4 m = lt.Matrix;
            // translate the origin to its final destination (blue)
            m.Translate(-origin.X, -origin.Y, -origin.Z);

            // apply the rotation matrix (red+green)
            // ref. http://mathworld.wolfram.com/EulerAngles.html, combination algorithm
            double alpha = longitude;
            double beta = latitude;
            double sa = Math.Sin(alpha);
            double ca = Math.Cos(alpha);
            double sb = Math.Sin(beta);
            double cb = Math.Cos(beta);

            // http://en.wikipedia.org/wiki/Coordinate_rotations#General_rotations
            Matrix4 rotationEulerZY = new Matrix4();
            // Indices 0, 4 and 8 form the east row (-sin lon, cos lon, 0). The north and up rows
            // follow, using the same index pattern.
            rotationEulerZY[0] = -sa;
            rotationEulerZY[4] = ca;
            rotationEulerZY[8] = 0.0;

            rotationEulerZY[1] = -sb * ca;
            rotationEulerZY[5] = -sb * sa;
            rotationEulerZY[9] = cb;

            rotationEulerZY[2] = cb * ca;
            rotationEulerZY[6] = cb * sa;
            rotationEulerZY[10] = sb;

            m.Multiply(rotationEulerZY);

            // we are done
            return lt;
        }

        /// <summary>
        /// Builds the inverse of CreateEcefToLocalHorizontal: the transposed rotation, with the
        /// origin placed in the translation slots 12 to 14.
        /// </summary>
        public static LocalTransform CreateLocalHorizontalToEcef(Point3 origin, double longitude, double latitude)
        {
            Ocean.Core.ArgumentValidation.CheckForNullReference(origin, "origin");

            // initialize the new LocalTransform instance
            LocalTransform lt = new LocalTransform();
            Matrix4 m = lt.Matrix;

            // apply the rotation matrix (red+green)
            // ref. http://mathworld.wolfram.com/EulerAngles.html, combination algorithm
            double alpha = longitude;
            double beta = latitude;
            double sa = Math.Sin(alpha);
            double ca = Math.Cos(alpha);
            double sb = Math.Sin(beta);
            double cb = Math.Cos(beta);

            // http://en.wikipedia.org/wiki/Coordinate_rotations#General_rotations
            m[0] = -sa;
            m[4] = -sb * ca;
            m[8] = cb * ca;

            m[1] = ca;
            m[5] = -sb * sa;
            m[9] = cb * sa;

            m[2] = 0.0;
            m[6] = cb;
            m[10] = sb;

            // translate the origin to its final destination (blue)
            m[12] = origin.X;
            m[13] = origin.Y;
            m[14] = origin.Z;

            // we are done
            return lt;
        }

        public Matrix4 Matrix
        {
            get { return m_Matrix; }
            set { m_Matrix = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Gets or sets the surface unit.
        /// </summary>
        /// <value>
        /// The surface unit.
        /// </value>
        /// <returns>
        /// In what unit the Matrix expects the surface (XY) coordinates.
        /// If not set, il will be automatically filled in by the IEngine when adding it as CRS

        /// </returns>
        public IUnit SurfaceUnit
        {
            get { return m_SurfaceUnit; }
            set { m_SurfaceUnit = value; }
        }

        /// <summary>
        /// Gets or sets the vertical unit.
        /// </summary>
        /// <value>
        /// The vertical unit.
        /// </value>
        /// <returns>
        /// In what unit the Matrix expects the vertical (Z) coordinate.
        /// If not set, il will be automatically filled in by the IEngine when adding it as CRS
        /// </returns>
        public IUnit VerticalUnit
        {
            get { return m_VerticalUnit; }
            set { m_VerticalUnit = value; }
        }
        public ICoordinateOperation ForwardConverter(PrePostUnitConversions prePost)
        {
            return CoordinateOperationImpl.CreateCoordinateOperationImpl(Matrix, prePost, this);
        }

        public ICoordinateOperation InverseConverter(PrePostUnitConversions prePost)
        {
            // The matrix is cloned so that inverting it does not change this transform's forward
            // matrix.
            Matrix4 m = (Matrix4)this.Matrix.Clone();
            m.Invert();

            ICoordinateOperation co = CoordinateOperationImpl.CreateCoordinateOperationImpl(m, prePost, this);
            return co;
        }
    }
}
