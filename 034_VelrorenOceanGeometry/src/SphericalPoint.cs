using System;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
    /// <summary>Represents a 3D spherical point assumed to be situated on the Earth.</summary>
    /// <remarks>
    /// Coordinates are stored in spherical form: <c>0 &lt;= theta &lt;= 360(D/G)</c> and
    /// <c>-90(D/G) &lt;= phi &lt;= 90(D/G)</c> and _rho is distance from 0.
    /// theta is averagely like longitude and phi is averagely like latitude.
    /// </remarks>
    [Serializable()]
    public sealed class SphericalPoint
    {
        /// <summary>
        /// Consider SphericalPoint(0,0,0) as origin
        /// </summary>
        public static readonly SphericalPoint Zero = new SphericalPoint((Angle)0, (Angle)0, 0);

        /// <summary>
        /// Null SphericalPoint
        /// </summary>
        public static readonly SphericalPoint Null = new SphericalPoint(Angle.Null, Angle.Null, double.NaN);

        /// <summary>
        /// Theta is measured in the XY plane from +X, phi is the elevation from the XY plane, and
        /// rho is the distance from the origin.
        /// </summary>
        private readonly Angle theta_;

        private readonly Angle phi_;

        private readonly double rho_;

        /// <summary>
        /// Initializes a new instance of the <see cref="SphericalPoint"/> class from three values.
        /// </summary>
        /// <param name="theta">Theta angle.</param>
        /// <param name="phi">Phi angle.</param>
        /// <param name="rho">Rho distance.</param>
        /// <remarks>
        /// Initializes a new instance of the <see cref="SphericalPoint"/> class from three values.
        /// If <paramref name="rho"/> is zero both underlying <paramref name="theta"/> and <paramref name="phi"/> angles are set to zero.
        /// Otherwise they are set with the <paramref name="theta"/> and <paramref name="phi"/> parameters.
        /// </remarks>
        public SphericalPoint(Angle theta, Angle phi, double rho)
        {
            // Negative rho throws. NaN passes both this test and the zero test, which is how Null
            // keeps its angles.
            if (rho < 0)
                throw new ArgumentOutOfRangeException("rho", rho, Resources.RhoMustNotBeNegative);
            
            // At the origin the angles carry no meaning. Dropping them lets equality and hashing
            // treat every zero-rho point alike.
            if (rho == 0)
            {
                // Force equality with new SphericalPoint(Angle.Zero, Angle.Zero, 0.0)
                theta_ = new Angle(0);
                phi_ = new Angle(0);
            }
            else
            {
                theta_ = theta;
                phi_ = phi;
            }

            rho_ = rho;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SphericalPoint"/> class from another <see cref="SphericalPoint"/>.
        /// </summary>
        /// <param name="input">
        /// An existing <see cref="SphericalPoint"/>.
        /// </param>
        public SphericalPoint(SphericalPoint input)
            : this(input.theta_, input.phi_, input.rho_)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SphericalPoint"/> class from a <see cref="Point3"/>.
        /// </summary>
        /// <param name="input">A <see cref="Point3"/>.</param>
        public SphericalPoint(Point3 input)
        {
            Core.ArgumentValidation.CheckForNullReference(input, "input");

            double x = input.X;
            double y = input.Y;
            double z = input.Z;

            // On the Z axis theta is undefined, so it is set to 0. Phi becomes plus or minus 90°
            // by the sign of z, and rho becomes |z|.
            if (x == 0 && y == 0 && z != 0)
            {// Z-axis 
                theta_ = new Angle(0);
                phi_ = (z > 0) ? new Angle(Math.PI / 2) : new Angle(-Math.PI / 2);
                rho_ = Math.Abs(z);
            }
            else 
            if (x != 0 || y != 0 || z != 0)
            {// default case: generic point
                theta_ = new Angle(y, x);
                phi_ = new Angle(z, Math.Sqrt(x * x + y * y));

                // Squaring double.MaxValue overflows to infinity. A component at exactly MaxValue
                // therefore pins rho to MaxValue instead.
                if (x == double.MaxValue || y == double.MaxValue || z == double.MaxValue)
                {
                    rho_ = double.MaxValue;
                }
                else
                {
                    // Rho is derived from z and the elevation phi. For (3, 0, 4), sin phi is 0.8,
                    // so rho = 4 / 0.8 = 5. When phi is zero the point lies in the XY plane and
                    // its horizontal distance is rho.
                    rho_ = (phi_.Radians == 0) ? Math.Sqrt(x * x + y * y) : Math.Abs(z / phi_.Sin);
                }
            }
            else
            {// null case: default value of ctor
                // All-zero input gets the same state as a zero-rho construction, so it equals
                // Zero.
                theta_ = new Angle(0);
                phi_ = new Angle(0);
                rho_ = 0;
            }
        }       

        /// <summary>
        /// Gets the <c>Theta</c> angle from the positive X axis measured in the XY plane.
        /// </summary>
        public Angle Theta { get { return theta_; } }

        /// <summary>
        /// Gets the <c>Phi</c> angle measured from the XY plane.
        /// </summary>
        public Angle Phi { get { return phi_; } }

        /// <summary>
        /// Gets the <c>Rho</c> distance from the origin.
        /// </summary>
        public double Rho { get { return rho_; } }

        /// <summary>
        /// Tests whether two <see cref="SphericalPoint"/> objects are equal.
        /// </summary>
        /// <param name="lhs">The first <see cref="SphericalPoint"/> to be tested.</param>
        /// <param name="rhs">The second <see cref="SphericalPoint"/> to be tested.</param>
        /// <returns>True if obj1 and obj2 are considered mathematically equal.</returns>
        public static bool operator ==(SphericalPoint lhs, SphericalPoint rhs)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (lhs is null)
            {
                return false;
            }

            // Static object.Equals dispatches to Equals(object), so == is exact comparison with
            // zero epsilon.
            return Equals(lhs, rhs);
        }

        /// <summary>
        /// Tests whether two <see cref="SphericalPoint"/> objects are unequal.
        /// </summary>
        /// <param name="lhs">The first <see cref="SphericalPoint"/> to be tested.</param>
        /// <param name="rhs">The second <see cref="SphericalPoint"/> to be tested.</param>
        /// <returns>True if obj1 and obj2 are considered mathematically unequal.</returns>
        public static bool operator !=(SphericalPoint lhs, SphericalPoint rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Casts (reinterprets) a <see cref="Point3"/> as a <c>SphericalPoint</c>.
        /// </summary>
        /// <param name="arg">The <see cref="Point3"/> with cartesian coordinates.</param>
        /// <returns>A <c>SphericalPoint</c> with converted coordinates.</returns>
        public static explicit operator SphericalPoint(Point3 arg)
        {
            return new SphericalPoint(arg);
        }

        /// <summary>Determines whether the specified Object is equal to the current Object.</summary>
        /// <param name="obj">The Object to compare with the current Object.</param>
        /// <returns>
        /// True if the specified Object is equal to the current Object;
        /// otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is SphericalPoint lhs)
            {
                return Equals(lhs, 0);
            }

            return base.Equals(obj);
        }

        /// <summary>Determines whether the specified SphericalPoint is equal to the current Object.</summary>
        /// <param name="other">The SphericalPoint to compare with the current Object.</param>
        /// <param name="epsilon">The epsilon size for comparison.</param>
        /// <returns>
        /// True if the specified SphericalPoint is equal to the current Object;
        /// otherwise, false.
        /// </returns>
        public bool Equals(SphericalPoint other, double epsilon)
        {
            // Only null objects may truly be equal
            if (other is null)
            {
                // base.Equals(null) is false, so a point never equals a null reference.
                return base.Equals(other);
            }

            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // NaN tests
            if (
                double.IsNaN(phi_.Radians) && double.IsNaN(rho_) && double.IsNaN(theta_.Radians) &&
                double.IsNaN(other.phi_.Radians) && double.IsNaN(other.rho_) && double.IsNaN(other.theta_.Radians))
            {
                return true;
            }

            if (double.IsNaN(phi_.Radians) || double.IsNaN(rho_) || double.IsNaN(theta_.Radians)
                || double.IsNaN(other.phi_.Radians) || double.IsNaN(other.rho_) || double.IsNaN(other.theta_.Radians))
            {
                // Points with only some NaN parts equal nothing, themselves included.
                return false;
            }

            // One epsilon serves both angles and the distance rho.
            return
                this.theta_.Equals(other.theta_, epsilon) &&
                this.phi_.Equals(other.phi_, epsilon) &&
                Algorithm.AlmostEqual(rho_, other.rho_, epsilon);
        }

        /// <summary>Determines the Hash code of the current Object.</summary>
        /// <returns>Returns a Hash-value calculated by the underlying objects.</returns>
        public override int GetHashCode()
        {
            // The hash follows exact equality. Points equal only within a positive epsilon may
            // hash differently.
            return Algorithm.Hasher(new [] { theta_.GetHashCode(), phi_.GetHashCode(), rho_.GetHashCode() });
        }

        /// <summary>Returns a String that represents the current Object.</summary>
        /// <returns>Returns a String with underlying coordinates in (elements separated by white space, not depending on culture SEPARATOR).</returns>
        public override string ToString()
        {
            // Rho uses the invariant culture so the decimal separator does not change with the
            // thread culture.
            return Misc.Stringer(new[] { theta_.ToString(), phi_.ToString(), rho_.ToString(System.Globalization.CultureInfo.InvariantCulture) });
        }

        /// <summary>Converts this object to a three-coordinate value.</summary>
        /// <returns>Returns a Point3 containing the three coordinates that this object provides.</returns>
        public Point3 ToPoint3()
        {
            return new Point3(this);
        }

        /// <summary>
        /// Determines whether the specified <see cref="SphericalPoint"/> is Null.
        /// </summary>
        /// <param name="obj">An <see cref="Object"/> to test for Null.</param>
        /// <returns>True if the input is Null.</returns>
        public static bool IsNull(SphericalPoint obj)
        {
            // A point is Null if it is a null reference, either angle is Null, or rho is NaN.
            return obj is null || Angle.IsNull(obj.theta_) || Angle.IsNull(obj.phi_) || double.IsNaN(obj.rho_);
        }
    }
}
