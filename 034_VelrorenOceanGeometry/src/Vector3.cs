using System;
using Velroren.Ocean.Basics;
using Velroren.Ocean.Core;
using Velroren.Ocean.Geometry.Internal;

namespace Velroren.Ocean.Geometry
{
    /// <summary>
    /// Represents a 3D vector of doubles.
    /// </summary>
    /// <remarks>
    /// <para>The implicit coordinate units are pure numerical values with no unit of measure; algebraic operations
    /// are defined on the structure.</para>
    /// </remarks>
    [Serializable()]
    public sealed class Vector3
    {
        /// <summary>
        /// Vector (0, 0, 0).
        /// </summary>
        public static readonly Vector3 Zero = new Vector3(Xyz.Zero);

        /// <summary>
        /// Vector (double.MinValue, double.MinValue, double.MinValue).
        /// </summary>
        public static readonly Vector3 MinValue = new Vector3(Xyz.MinValue);

        /// <summary>
        /// Vector (double.MaxValue, double.MaxValue, double.MaxValue).
        /// </summary>
        public static readonly Vector3 MaxValue = new Vector3(Xyz.MaxValue);

        /// <summary>
        /// Null Vector3 (Double.NaN, Double.NaN, Double.NaN).
        /// </summary>
        public static readonly Vector3 Null = new Vector3(Xyz.Null);

        /// <summary>
        /// The data is readonly, so every operation returns a new vector.
        /// </summary>
        private readonly Xyz data_;

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> class from three values.
        /// </summary>
        /// <param name="x">X value.</param>
        /// <param name="y">Y value.</param>
        /// <param name="z">Z value.</param>
        public Vector3(double x, double y, double z)
            : this(new Xyz(x, y, z))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> class from another <see cref="Vector3"/>.
        /// </summary>
        /// <param name="input">
        /// An existing <see cref="Vector3"/>.
        /// </param>
        public Vector3(Vector3 input)
            : this(input.data_)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> class from a <see cref="Segment3"/>.
        /// </summary>
        /// <param name="segment">A <see cref="Segment3"/>.</param>
        /// <remarks>
        /// This is mathematically equivalent to subtracting the two points of a <see cref="Segment3"/>. Thus, the
        /// resulting vector depends on the <see cref="Segment3"/>'s seg_begin and seg_end.
        /// </remarks>
        public Vector3(Segment3 segment)
            : this(segment.End - segment.Begin)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> class from a <see cref="Ray3"/>.
        /// </summary>
        /// <param name="ray">A <see cref="Ray3"/>.</param>
        public Vector3(Ray3 ray)
            : this(ray.Direction.Data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> class from a <see cref="Line3"/>.
        /// </summary>
        /// <param name="line">A <see cref="Line3"/>.</param>
        public Vector3(Line3 line)
            : this(line.LineDirection.Data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector3"/> class.
        /// </summary>
        /// <param name="dip">
        /// A direction angle.
        /// </param>
        /// <param name="azimuth">
        /// An <see cref="Angle"/>.
        /// </param>
        /// <remarks>
        /// The resulting vector measures the amount rotated about the Z axis (the azimuth) as well as the amount tilted away from
        /// the Z axis (the dip) starting from the vector Z = (0, 0, 1).  It is the responsibility of the caller to conserve the
        /// relative rotation order and use the same frame of reference.
        /// </remarks>
        public Vector3(Angle dip, Angle azimuth)
        {
            ArgumentValidation.CheckForNullReference(dip, "dip");
            ArgumentValidation.CheckForNullReference(azimuth, "azimuth");
            double sinDip = dip.Sin;
            // Dip tilts away from +Z and azimuth turns in the XY plane from +X. Dip 0 gives (0, 0,
            // 1), and dip 90° with azimuth 0 gives (1, 0, 0). The result has unit length because
            // sin² + cos² = 1.
            double x = sinDip * azimuth.Cos;
            double y = sinDip * azimuth.Sin;
            double z = dip.Cos;
            this.data_ = new Xyz(x, y, z);
        }

        internal Vector3(Xyz data)
        {
            this.data_ = data;
        }

        /// <summary>
        /// Gets the X value.
        /// </summary>
        public double X
        {
            get { return this.data_.X; }
        }

        /// <summary>
        /// Gets the Y value.
        /// </summary>
        public double Y
        {
            get { return this.data_.Y; }
        }

        /// <summary>
        /// Gets the Z value.
        /// </summary>
        public double Z
        {
            get { return this.data_.Z; }
        }

        internal Xyz Data
        {
            get { return this.data_; }
        }

        /// <summary>
        /// Normalizes the vector (treats it as a <see cref="Direction3"/>).
        /// </summary>
        public Direction3 Direction
        {
            get { return new Direction3(this.data_); }
        }

		/// <summary>
		/// Tests whether two <see cref="Vector3"/> objects are equal.
		/// </summary>
		/// <param name="lhs">The first <see cref="Vector3"/> to be tested.</param>
		/// <param name="rhs">The second <see cref="Vector3"/> to be tested.</param>
		/// <remarks>
		/// Both floating point numbers must be mathematically equal.
		/// </remarks>
		/// <returns>True if obj1 and obj2 are considered mathematically equal.</returns>
		public static bool operator ==(Vector3 lhs, Vector3 rhs)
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

			// object.Equals reaches Equals(object), so == is exact comparison with zero epsilon,
			// and a null rhs gives false.
			return Equals(lhs, rhs);
		}

		/// <summary>
		/// Tests whether two <see cref="Vector3"/> objects are unequal.
		/// </summary>
		/// <param name="lhs">The first <see cref="Vector3"/> to be tested.</param>
		/// <param name="rhs">The second <see cref="Vector3"/> to be tested.</param>
		/// <remarks>
		/// Both floating point numbers must be mathematically equal.
		/// </remarks>
		/// <returns>True if obj1 and obj2 are considered mathematically unequal.</returns>
		public static bool operator !=(Vector3 lhs, Vector3 rhs)
		{
			return !(lhs == rhs);
		}

		/// <summary>
		/// Unary minus operator.
		/// </summary>
		/// <param name="arg">
        /// The vector whose sign is to be changed.
        /// </param>
        /// <returns>
        /// A copy of the vector with the opposite direction.
        /// </returns>
        public static Vector3 operator -(Vector3 arg)
        {
            // This reads the field directly, so a null argument throws a NullReferenceException.
            return new Vector3(-arg.data_);
        }

        /// <summary>
        /// Binary plus operator.
        /// </summary>
        /// <param name="lhs">
        /// The first vector.
        /// </param>
        /// <param name="rhs">
        /// The second vector.
        /// </param>
        /// <returns>
        /// The sum of the two vectors.
        /// </returns>
        public static Vector3 operator +(Vector3 lhs, Vector3 rhs)
        {
            // Through GetData a null reference operand acts as Null, so the sum is built from
            // Xyz.Null instead of throwing.
            return new Vector3(GetData(lhs) + GetData(rhs));
        }

        /// <summary>
        /// Binary minus operator.
        /// </summary>
        /// <param name="lhs">
        /// The first vector.
        /// </param>
        /// <param name="rhs">
        /// The second vector.
        /// </param>
        /// <returns>
        /// The difference between the two vectors.
        /// </returns>
        public static Vector3 operator -(Vector3 lhs, Vector3 rhs)
        {
            return new Vector3(GetData(lhs) - GetData(rhs));
        }

        /// <summary>
        /// Multiplication operator with a <see cref="Double" /> (v *= n).
        /// </summary>
        /// <param name="lhs">
        /// The vector.
        /// </param>
        /// <param name="rhs">
        /// The <see cref="Double" />.
        /// </param>
        /// <returns>
        /// The product of <paramref name="lhs"/> and <paramref name="rhs"/>.
        /// </returns>
        public static Vector3 operator *(Vector3 lhs, double rhs)
        {
            return new Vector3(GetData(lhs) * rhs);
        }

        /// <summary>
        /// Multiplication operator with a <see cref="Double" /> (n *= v).
        /// </summary>
        /// <param name="lhs">
        /// The <see cref="Double" />.
        /// </param>
        /// <param name="rhs">
        /// The vector.
        /// </param>
        /// <returns>
        /// The product of <paramref name="lhs"/> and <paramref name="rhs"/>.
        /// </returns>
        public static Vector3 operator *(double lhs, Vector3 rhs)
        {
            return new Vector3(lhs * GetData(rhs));
        }

        /// <summary>
        /// Division operator with a <see cref="Double" /> (/ v *= n).
        /// </summary>
        /// <param name="lhs">
        /// The vector.
        /// </param>
        /// <param name="rhs">
        /// The <see cref="Double" />.
        /// </param>
        /// <returns>
        /// The quotient of <paramref name="lhs"/> and <paramref name="rhs"/>.
        /// </returns>
        public static Vector3 operator /(Vector3 lhs, double rhs)
        {
            return new Vector3(GetData(lhs) / rhs);
        }

        /// <summary>
        /// Negates a vector.
        /// </summary>
        /// <param name="arg">
        /// The vector.
        /// </param>
        /// <returns>
        /// The negation of the vector.
        /// </returns>
        public static Vector3 Negate(Vector3 arg)
        {
            return -arg;
        }

        /// <summary>
        /// Gets the sum of two vectors.
        /// </summary>
        /// <param name="lhs">
        /// The first vector.
        /// </param>
        /// <param name="rhs">
        /// The second vector.
        /// </param>
        /// <returns>
        /// The sum of the two vectors.
        /// </returns>
        public static Vector3 Add(Vector3 lhs, Vector3 rhs)
        {
            return lhs + rhs;
        }

        /// <summary>
        /// Gets the difference between two vectors.
        /// </summary>
        /// <param name="lhs">
        /// The first vector.
        /// </param>
        /// <param name="rhs">
        /// The second vector.
        /// </param>
        /// <returns>
        /// The difference between the two vectors.
        /// </returns>
        public static Vector3 Subtract(Vector3 lhs, Vector3 rhs)
        {
            return lhs - rhs;
        }

        /// <summary>
        /// Gets the product of a vector with a <see cref="Double" />.
        /// </summary>
        /// <param name="lhs">
        /// The vector.
        /// </param>
        /// <param name="rhs">
        /// The <see cref="Double" />.
        /// </param>
        /// <returns>
        /// The product of <paramref name="lhs"/> and <paramref name="rhs"/>.
        /// </returns>
        public static Vector3 Multiply(Vector3 lhs, double rhs)
        {
            return lhs * rhs;
        }

        /// <summary>
        /// Gets the product of a <see cref="Double" /> with a vector.
        /// </summary>
        /// <param name="lhs">
        /// The <see cref="Double" />.
        /// </param>
        /// <param name="rhs">
        /// The vector.
        /// </param>
        /// <returns>
        /// The product of <paramref name="lhs"/> and <paramref name="rhs"/>.
        /// </returns>
        public static Vector3 Multiply(double lhs, Vector3 rhs)
        {
            return lhs * rhs;
        }

        /// <summary>
        /// Gets the quotient of a vector by a <see cref="Double" />.
        /// </summary>
        /// <param name="lhs">
        /// The vector.
        /// </param>
        /// <param name="rhs">
        /// The <see cref="Double" />.
        /// </param>
        /// <returns>
        /// The quotient of <paramref name="lhs"/> by <paramref name="rhs"/>.
        /// </returns>
        public static Vector3 Divide(Vector3 lhs, double rhs)
        {
            return lhs / rhs;
        }

        /// <summary>
        /// Maps null references and Null vectors to Xyz.Null. This lets the binary operators, Cross
        /// and Dot accept a null operand without throwing.
        /// </summary>
        private static Xyz GetData(Vector3 vector)
        {
            if (IsNull(vector))
            {
                return Xyz.Null;
            }
            else
            {
                return vector.Data;
            }
        }

        /// <summary>
        /// Vector to array converter.
        /// </summary>
        /// <param name="arg">A <see cref="Vector3"/>.</param>
        /// <returns>The coordinates of the vector as an array.</returns>
        public static implicit operator double[](Vector3 arg)
        {
            return (double[])arg.data_;
        }

        /// <summary>
        /// Array to vector converter.
        /// </summary>
        /// <param name="arg">
        /// The array of <see cref="Double" />.
        /// </param>
        /// <returns>
        /// The converted <see cref="Vector3" />.
        /// </returns>
        public static explicit operator Vector3(double[] arg)
        {
            return new Vector3((Xyz)arg);
        }

        /// <summary>
        /// Gets the cross product of two vectors.
        /// </summary>
        /// <param name="lhs">
        /// The first vector.
        /// </param>
        /// <param name="rhs">
        /// The second vector.
        /// </param>
        /// <returns>
        /// The cross product of the two vectors.
        /// </returns>
        public static Vector3 Cross(Vector3 lhs, Vector3 rhs)
        {
            // Null operands enter as Xyz.Null, so the cross product is built from Null data.
            Xyz cross = Xyz.Cross(GetData(lhs), GetData(rhs));
            return new Vector3(cross);
        }

        /// <summary>
        /// Gets the dot product of two vectors.
        /// </summary>
        /// <param name="lhs">
        /// The first vector.
        /// </param>
        /// <param name="rhs">
        /// The second vector.
        /// </param>
        /// <returns>
        /// The dot product of the two vectors.
        /// </returns>
        public static double Dot(Vector3 lhs, Vector3 rhs)
        {
            return Xyz.Dot(GetData(lhs), GetData(rhs));
        }

        /// <summary>
        /// Returns a normalized copy of the vector.
        /// </summary>
        /// <returns>
        /// Normalized unit vector if its norm is not zero, otherwise the zero vector.
        /// </returns>
        public Vector3 ToNormalized()
        {
            double rhs = this.Norm;
            // This is an exact zero test. A zero vector returns Zero instead of NaN components,
            // while a Null vector keeps its NaN norm and stays NaN.
            if (rhs != 0)
            {
                return this / rhs;
            }
            else
            {
                return Vector3.Zero;
            }
        }

        /// <summary>
        /// Norm of the vector.
        /// </summary>
        public double Norm
        {
            get
            {
                // Squares overflow to infinity once a component exceeds about 1.34e154, so the
                // norm of MaxValue is infinity.
                return System.Math.Sqrt(Vector3.Dot(this, this));
            }
        }

        /// <summary>
        /// Gets the dip of the vector (conventional vertical positive-down inclination in radians).
        /// </summary>
        public Angle Dip
        {
            get
            {
                // A vertical vector has dip 0 whether it points up or down. Only the zero vector
                // has no dip.
                if (Algorithm.AlmostEqual(this.X, 0) && Algorithm.AlmostEqual(this.Y, 0))
                {
                    if (!Algorithm.AlmostEqual(this.Z, 0))
                    {
                        return new Angle(0);
                    }
                    else
                    {
                        return Angle.Null;
                    }
                }
                else
                {
                    if (!Algorithm.AlmostEqual(this.Z, 0))
                    {
                        // Using |Z| gives upward and downward vectors of the same tilt the same
                        // dip.
                        return new Angle(Algorithm.Hypotenuse(this.X, this.Y), System.Math.Abs(this.Z));
                    }
                    else
                    {
                        // A vector with horizontal extent and Z near zero is horizontal, so its
                        // dip is a right angle.
                        return new Angle(System.Math.PI / 2.0); // Horizontal
                    }
                }
            }
        }

        /// <summary>
        /// Gets the azimuth of the vector (conventional horizontal clockwise rotation from north).
        /// </summary>
        public Angle Azimuth
        {
            get
            {
                if (Algorithm.AlmostEqual(this.X, 0) && Algorithm.AlmostEqual(this.Y, 0))
                {
                    // The zero vector has no azimuth. A vertical vector has no horizontal
                    // direction either, and it gets 0 by convention.
                    if (Algorithm.AlmostEqual(this.Z, 0))
                    {
                        return Angle.Null;
                    }
                    else
                    {
                        return new Angle(0);
                    }
                }
                else
                {
                    if (this.Z < 0)
                    {
                        // Because Dip ignores the sign of Z, a downward vector is described
                        // through its opposite, upward vector. This half turn swings the azimuth
                        // to match. For (1, 0, -1) the result is the XY angle of (1, 0) plus 180°.
                        Angle angle = new Angle(this.Y, this.X) + new Angle(System.Math.PI);
                        return angle;
                    }
                    else
                    {
                        return new Angle(this.Y, this.X);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the specified <code>Object</code> is equal to the current <code>Vector3</code>.
        /// </summary>
        /// <param name="obj">An <see cref="Object"/>.</param>
        /// <returns><see langword="true"/> if the specified object is equal to the current
        /// <see cref="Object"/>; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            if (obj is Vector3 lhs)
            {
                // Zero epsilon keeps this consistent with GetHashCode.
                return Equals(lhs, 0);
            }

            // Objects that are not vectors fall back to reference equality and compare unequal.
            return base.Equals(obj);
        }

        /// <summary>
        /// Determines the Hash code of the current Object.
        /// </summary>
        /// <returns>Returns an Hash-value calculated by the underlying object.</returns>
        public override int GetHashCode()
        {
            // The hash follows exact equality only. Vectors equal within a positive epsilon may
            // hash differently.
            return this.data_.GetHashCode();
        }

        /// <summary>
        /// Returns a <code>String</code> that represents the current <code>Object</code>.
        /// </summary>
        /// <returns>A <code>String</code> with the underlying coordinates.</returns>
        public override string ToString()
        {
            return this.data_.ToString();
        }

        /// <summary>
        /// Determines whether the specified <code>Vector3</code> is Null.
        /// </summary>
        /// <param name="obj">An <code>Object</code> to test for Null.</param>
        /// <remarks>An object is considered Null if it is a <code>null</code> reference
        /// (as in 'object is null'), or the underlying Xyz is null.</remarks>
        /// <returns>True if the input is Null.</returns>
        public static bool IsNull(Vector3 obj)
        {
            // A vector is Null if it is a null reference or its underlying triple is Null.
            return (obj is null || Xyz.IsNull(obj.data_));
        }

        /// <summary>
        /// Determines whether the specified <code>Vector3</code> is equal to the current <code>Object</code>.
        /// </summary>
        /// <param name="other">The <code>Vector3</code> to compare with the current <code>Object</code>.</param>
        /// <param name="epsilon">The epsilon size.</param>
        /// <returns><code>True</code> if the specified <code>Vector3</code> is equal to the current
        /// <code>Object</code>; otherwise, <code>False</code>.</returns>
        public bool Equals(Vector3 other, double epsilon)
        {
            // Only null objects may truly be equal
            if (other is null)
            {
                // base.Equals(null) is false, so a vector never equals a null reference.
                return base.Equals(other);
            }

            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // NaN tests
            if (
                double.IsNaN(this.X) && double.IsNaN(this.Y) && double.IsNaN(this.Z) &&
                double.IsNaN(other.X) && double.IsNaN(other.Y) && double.IsNaN(other.Z))
            {
                // Two fully NaN vectors, such as Null, compare equal.
                return true;
            }

            if (double.IsNaN(this.X) || double.IsNaN(this.Y) || double.IsNaN(this.Z)
                || double.IsNaN(other.X) || double.IsNaN(other.Y) || double.IsNaN(other.Z))
            {
                // Vectors with only some NaN components equal nothing, themselves included.
                return false;
            }

            return
                Algorithm.AlmostEqual(this.X, other.X, epsilon) &&
                Algorithm.AlmostEqual(this.Y, other.Y, epsilon) &&
                Algorithm.AlmostEqual(this.Z, other.Z, epsilon);
        }

        /// <summary>
        /// Determines whether the <code>Vector3</code> IsAlmostDegenerate from the given epsilon.
        /// </summary>
        /// <param name="epsilon">An epsilon size.</param>
        /// <returns>
        /// <code>true</code> if the specified epsilon is almost <see cref="Box2.IsDegenerate">degenerate</see> with a zero size; otherwise, <code>false</code>.
        /// </returns>
        public bool IsAlmostDegenerate(double epsilon)
        {
            if (double.IsNaN(epsilon))
            {
                throw new ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            // The degeneracy test is left entirely to the coordinate triple.
            return this.data_.IsAlmostDegenerate(epsilon);
        }
    }
}
