using System;
using Velroren.Ocean.Geometry.Internal;
using Velroren.Ocean.Core;
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{    
    /// <summary>
    /// Represents a 2D vector of doubles.
    /// </summary>
    /// <remarks>
    /// The implicit coordinate units are pure numerical values with no unit of measure; algebraic operations
    /// are defined on the structure.
    /// </remarks>
    [Serializable()]
    public sealed class Vector2
    {
        /// <summary>
        /// Vector (0, 0).
        /// </summary>
        public static readonly Vector2 Zero = new Vector2(Xy.Zero);

        /// <summary>
        /// Vector (double.MinValue, double.MinValue)
        /// </summary>
        public static readonly Vector2 MinValue = new Vector2(Xy.MinValue);

        /// <summary>
        /// Vector (double.MaxValue, double.MaxValue)
        /// </summary>
        public static readonly Vector2 MaxValue = new Vector2(Xy.MaxValue);

        /// <summary>
        /// Null Vector (Double.NaN, Double.NaN)
        /// </summary>
        public static readonly Vector2 Null = new Vector2(Xy.Null);

        /// <summary>
        /// The data is readonly, so every operation returns a new vector.
        /// </summary>
        private readonly Xy data_;

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/> class from two values.
        /// </summary>
        /// <param name="x">X value.</param>
        /// <param name="y">Y value.</param>
        public Vector2(double x, double y)
            : this(new Xy(x, y))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/> class from another <see cref="Vector2"/>.
        /// </summary>
        /// <param name="input">
        /// An existing <see cref="Vector2"/>.
        /// </param>
        public Vector2(Vector2 input)
            : this(input.data_)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/> class from a <see cref="Segment2"/>.
        /// </summary>
        /// <param name="segment">A <see cref="Segment2"/>.</param>
        /// <remarks>
        /// This is mathematically equivalent to subtracting the two points of a <see cref="Segment2"/>. Thus, the
        /// resulting vector depends on the <see cref="Segment2"/>'s seg_begin and seg_end.
        /// </remarks>
        public Vector2(Segment2 segment)
            : this(segment.End - segment.Begin)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/> class from a <see cref="Ray2"/>.
        /// </summary>
        /// <param name="ray">A <see cref="Ray2"/>.</param>
        public Vector2(Ray2 ray)
            : this(ray.Direction.Data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/> class from a <see cref="Line2"/>.
        /// </summary>
        /// <param name="line">A <see cref="Line2"/>.</param>
        public Vector2(Line2 line)
            : this(line.LineDirection.Data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/> class from an <see cref="Angle"/>.
        /// </summary>
        /// <param name="angle">
        /// An <see cref="Angle"/>.
        /// </param>
        /// <remarks>
        /// The resulting vector measures the amount rotated along the X axis measured in the XY plane.
        /// </remarks>
        public Vector2(Angle angle)
        {
            ArgumentValidation.CheckForNullReference(angle, "angle");
            // This gives a unit vector on the circle: angle 0 gives (1, 0) and 90° gives (0, 1).
            double x = angle.Cos;
            double y = angle.Sin;
            this.data_ = new Xy(x, y);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2"/>.
        /// </summary>
        /// <param name="data">2D data.</param>
        internal Vector2(Xy data)
        {
            // The pair is stored without checks. An all-NaN pair makes a Null vector.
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

        internal Xy Data
        {
            get { return this.data_; }
        }

        /// <summary>
        /// Normalizes the vector (treats it as a <see cref="Direction2"/>).
        /// </summary>
        public Direction2 Direction
        {
            get { return new Direction2(this.data_); }
        }

		/// <summary>
		/// Tests whether two <see cref="Vector2"/> objects are equal.
		/// </summary>
		/// <param name="lhs">The first <see cref="Vector2"/> to be tested.</param>
		/// <param name="rhs">The second <see cref="Vector2"/> to be tested.</param>
		/// <remarks>
		/// Both floating point numbers must be mathematically equal.
		/// </remarks>
		/// <returns>True if obj1 and obj2 are considered mathematically equal.</returns>
		public static bool operator ==(Vector2 lhs, Vector2 rhs)
		{
			// If both are null, or both are same instance, return true.
			if (object.ReferenceEquals(lhs, rhs))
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
		/// Tests whether two <see cref="Vector2"/> objects are unequal.
		/// </summary>
		/// <param name="lhs">The first <see cref="Vector2"/> to be tested.</param>
		/// <param name="rhs">The second <see cref="Vector2"/> to be tested.</param>
		/// <remarks>
		/// Both floating point numbers must be mathematically equal.
		/// </remarks>
		/// <returns>True if obj1 and obj2 are considered mathematically unequal.</returns>
		public static bool operator !=(Vector2 lhs, Vector2 rhs)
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
        public static Vector2 operator -(Vector2 arg)
        {
            return new Vector2(-arg.data_);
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
        public static Vector2 operator +(Vector2 lhs, Vector2 rhs)
        {
            // Operands are dereferenced directly, so a null reference throws rather than producing
            // Null.
            return new Vector2(lhs.data_ + rhs.data_);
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
        public static Vector2 operator -(Vector2 lhs, Vector2 rhs)
        {
            return new Vector2(lhs.data_ - rhs.data_);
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
        public static Vector2 operator *(Vector2 lhs, double rhs)
        {
            return new Vector2(lhs.data_ * rhs);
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
        public static Vector2 operator *(double lhs, Vector2 rhs)
        {
            return new Vector2(lhs * rhs.data_);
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
        public static Vector2 operator /(Vector2 lhs, double rhs)
        {
            return new Vector2(lhs.data_ / rhs);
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
        public static Vector2 Negate(Vector2 arg)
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
        public static Vector2 Add(Vector2 lhs, Vector2 rhs)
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
        public static Vector2 Subtract(Vector2 lhs, Vector2 rhs)
        {
            return lhs - rhs;
        }

        /// <summary>
        /// Gets the product of a vector with a <see cref="double" />.
        /// </summary>
        /// <param name="lhs">
        /// The vector.
        /// </param>
        /// <param name="rhs">
        /// The <see cref="double" />.
        /// </param>
        /// <returns>
        /// The product of <paramref name="lhs"/> and <paramref name="rhs"/>.
        /// </returns>
        public static Vector2 Multiply(Vector2 lhs, double rhs)
        {
            return lhs * rhs;
        }

        /// <summary>
        /// Gets the product of a <see cref="double" /> with a vector.
        /// </summary>
        /// <param name="lhs">
        /// The <see cref="double" />.
        /// </param>
        /// <param name="rhs">
        /// The vector.
        /// </param>
        /// <returns>
        /// The product of <paramref name="lhs"/> and <paramref name="rhs"/>.
        /// </returns>
        public static Vector2 Multiply(double lhs, Vector2 rhs)
        {
            return lhs * rhs;
        }

        /// <summary>
        /// Gets the quotient of a vector by a <see cref="double" />.
        /// </summary>
        /// <param name="lhs">
        /// The vector.
        /// </param>
        /// <param name="rhs">
        /// The <see cref="double" />.
        /// </param>
        /// <returns>
        /// The quotient of <paramref name="lhs"/> by <paramref name="rhs"/>.
        /// </returns>
        public static Vector2 Divide(Vector2 lhs, double rhs)
        {
            return lhs / rhs;
        }

        /// <summary>
        /// Returns the vector that is the result of rotating the current vector by the specified angle.
        /// </summary>
        /// <param name="angle">The angle of rotation.</param>
        /// <returns>The 2D vector that is the result of rotating the current vector by the specified angle.</returns>
        public Vector2 Rotate(Angle angle)
        {
            // A Null angle is rejected before any trigonometry.
            if (Angle.IsNull(angle))
            {
                throw new ArgumentNullException("The input angle cannot be null.");
            }

            // The locals are named opposite to what they hold: this first value is the new X and
            // is passed first below. The result is a counterclockwise rotation, so (1, 0) turned
            // by 90° gives (0, 1).
            double y = (this.X * angle.Cos) - (this.Y * angle.Sin);
            double x = (this.X * angle.Sin) + (this.Y * angle.Cos);
            return new Vector2(y, x);
        }

        /// <summary>
        /// Computes the determinant of the vector with the input vector.
        /// </summary>
        /// <param name="vector">The input vector.</param>
        /// <returns>Returns the determinant.</returns>
        public double Determinant(Vector2 vector)
        {
            if (IsNull(vector))
            {
                throw new System.ArgumentNullException("vector");
            }

            // The signed area of the parallelogram the two vectors span. It is positive when the
            // argument lies counterclockwise of this vector, zero when they are parallel. For
            // example, (1, 0) with (0, 1) gives 1.
            return (this.X * vector.Y) - (this.Y * vector.X);
        }

        /// <summary>
        /// Vector to array converter.
        /// </summary>
        /// <param name="arg">A <see cref="Vector2"/>.</param>
        /// <returns>The coordinates of the vector as an array.</returns>
        public static implicit operator double[](Vector2 arg)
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
        /// The converted <see cref="Vector2" />.
        /// </returns>
        public static explicit operator Vector2(double[] arg)
        {
            return new Vector2((Xy)arg);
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
        public static double Dot(Vector2 lhs, Vector2 rhs)
        {
            return Xy.Dot(lhs.data_, rhs.data_);
        }

        /// <summary>
        /// Returns a normalized copy of the vector.
        /// </summary>
        /// <returns>
        /// Normalized unit vector if its norm is not zero, otherwise the zero vector.
        /// </returns>
        public Vector2 ToNormalized()
        {
            double rhs = this.Norm;
            // This is an exact zero test. A zero vector returns Zero instead of dividing 0 by 0
            // into NaN. A Null vector has a NaN norm, passes the test and stays NaN. For example,
            // (3, 4) has norm 5 and becomes (0.6, 0.8).
            if (rhs != 0)
            {
                return this / rhs;
            }
            else
            {
                return Vector2.Zero;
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
                return System.Math.Sqrt(Vector2.Dot(this, this));
            }
        }

        /// <summary>
        /// Gets as an angle the angular direction of the vector.
        /// </summary>
        public Angle Angle
        {
            get
            {
                // A vector of near-zero length has no direction, so Null is returned. The
                // tolerance is the default of AlmostEqual.
                if (!Algorithm.AlmostEqual(Algorithm.Hypotenuse(this.X, this.Y), 0))
                {
                    return new Angle(this.Y, this.X);
                }
                else
                {
                    return Angle.Null;
                }
            }
        }

        /// <summary>
        /// Determines whether the specified <code>Object</code> is equal to the current <code>Vector2</code>.
        /// </summary>
        /// <param name="obj">An <see cref="Object"/>.</param>
        /// <returns><see langword="true"/> if the specified object is equal to the current
        /// <see cref="Object"/>; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            if (obj is Vector2 lhs)
            {
                // Zero epsilon keeps this consistent with GetHashCode.
                return Equals(lhs, 0);
            }

            // Objects that are not vectors fall back to reference equality and compare unequal.
            return base.Equals(obj);
        }

        /// <summary>
        /// Determines whether the specified <code>Vector2</code> is equal to the current <code>Object</code>.
        /// </summary>
        /// <param name="other">The <code>Vector2</code> to compare with the current <code>Object</code>.</param>
        /// <param name="epsilon">The epsilon size.</param>
        /// <returns><code>True</code> if the specified <code>Vector2</code> is equal to the current
        /// <code>Object</code>; otherwise, <code>False</code>.</returns>
        public bool Equals(Vector2 other, double epsilon)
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
                double.IsNaN(this.X) && double.IsNaN(this.Y) &&
                double.IsNaN(other.X) && double.IsNaN(other.Y))
            {
                // Two fully NaN vectors, such as Null, compare equal.
                return true;
            }

            if (double.IsNaN(this.X) || double.IsNaN(this.Y)
                || double.IsNaN(other.X) || double.IsNaN(other.Y))
            {
                // Vectors with only some NaN components equal nothing, themselves included.
                return false;
            }

            return
                Algorithm.AlmostEqual(this.X, other.X, epsilon) &&
                Algorithm.AlmostEqual(this.Y, other.Y, epsilon);
        }

        /// <summary>
        /// Determines the Hash code of the current Object.
        /// </summary>
        /// <returns>Returns an Hash-value calculated by the underlying object.</returns>
        public override int GetHashCode()
        {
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
        /// Determines whether the specified <code>Vector2</code> is Null.
        /// </summary>
        /// <param name="obj">An <code>Object</code> to test for Null.</param>
        /// <remarks>An object is considered Null if it is a <code>null</code> reference
        /// (as in 'object is null'), or the underlying Xy is null.</remarks>
        /// <returns>True if the input is Null.</returns>
        public static bool IsNull(Vector2 obj)
        {
            // A vector is Null if it is a null reference or its underlying pair is Null.
            return obj is null || Xy.IsNull(obj.data_);
        }
    }
}
