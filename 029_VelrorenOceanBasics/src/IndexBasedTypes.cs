#region Using

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.ComponentModel;
using Velroren.Ocean.Core;

#endregion

namespace Velroren.Ocean.Basics
{
  //--------------------------------------------------------------------------
  #region IndexDouble2

  /// <summary>
  /// Represents a 2 dimensional index position
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(IndexDouble2TypeConverter))]
  public sealed class IndexDouble2 : ICloneable
  {
    /// <summary>
    /// The components of the index position.
    /// </summary>
    private double i, j;

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexDouble2"/> class.
    /// </summary>
    /// <param name="i">The value of the index in the first dimension.</param>
    /// <param name="j">The value of the index in the second dimension.</param>
    public IndexDouble2( double i, double j )
    {
      this.i = i;
      this.j = j;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexDouble2"/> class.
    /// </summary>
    public IndexDouble2()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexDouble2"/> class.
    /// </summary>
    /// <param name="rhs">The value to copy.</param>
    public IndexDouble2( IndexDouble2 rhs )
    {
      // A null rhs throws NullReferenceException.
      this.i = rhs.i;
      this.j = rhs.j;
    }

    #region ICloneable Members
    /// <summary>
    /// Clones this instance.
    /// </summary>
    /// <returns>A clone of this instance.</returns>
    public Object Clone()
    {
      // The copy is independent, since the fields are plain doubles; changing the clone leaves
      // this instance untouched.
      return new IndexDouble2( this );
    }
    #endregion

    #region Operators ==, !=, +, -, *, /, Add, Subtract, Multiply, Divide
    /// <summary>
    /// Checks for equality of the two given instances of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The first instance to be checked.</param>
    /// <param name="p2">The second instance to be checked.</param>
    /// <returns><c>true</c> if equal;<c>false</c> otherwise.</returns>
    public static bool operator ==( IndexDouble2 p1, IndexDouble2 p2 )
    {
      // Component-wise equality; two nulls are equal, and null never equals a non-null instance.
      // If p1 is null, the result is true only when p2 is also null, so the private Equals is
      // never called on a null receiver.
      return ( object.ReferenceEquals( p1, null ) ? object.ReferenceEquals ( p1, p2 ) : p1.Equals( p2 ) );
    }

    /// <summary>
    /// Checks for unequality of the two given instances of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The first instance to be checked.</param>
    /// <param name="p2">The second instance to be checked.</param>
    /// <returns><c>true</c> if differnet;<c>false</c> otherwise.</returns>
    public static bool operator !=( IndexDouble2 p1, IndexDouble2 p2 )
    {
      // This mirrors operator == exactly, so a != b is always !(a == b), including when either
      // side is null.
      return ( !object.ReferenceEquals( p1, null ) ? !p1.Equals( p2 ) : !object.ReferenceEquals ( p1, p2 ) );
    }

    /// <summary>
    /// Adds the first instance to second instance
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="p2">The p2.</param>
    /// <returns></returns>
    public static IndexDouble2 operator +( IndexDouble2 p1, IndexDouble2 p2 )
    {
      // The operands must not be null; a null operand throws NullReferenceException. The same
      // holds for every arithmetic operator here.
      return new IndexDouble2( p1.i + p2.i, p1.j + p2.j );
    }

    /// <summary>
    /// Adds the first instance to a value
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="val">The val.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the sum of first instance and the value added to each component.</returns>
    public static IndexDouble2 operator +( IndexDouble2 p1, double val )
    {
      return new IndexDouble2( p1.i + val, p1.j + val );
    }

    /// <summary>
    /// Adds a value to a instance ofd<see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="val">The value.</param>
    /// <param name="p1">The instance of <see cref="IndexDouble2"/></param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the value added to every component</returns>
    public static IndexDouble2 operator +( double val, IndexDouble2 p1 )
    {
      return new IndexDouble2( val + p1.i, val + p1.j );
    }

    /// <summary>
    /// Subtracts the second instance to first instance
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="p2">The p2.</param>
    /// <returns> A new instance of <see cref="IndexDouble2"/> with the difference of it's components.</returns>
    public static IndexDouble2 operator -( IndexDouble2 p1, IndexDouble2 p2 )
    {
      return new IndexDouble2( p1.i - p2.i, p1.j - p2.j );
    }

    /// <summary>
    /// Subtracts a value to a instance ofd<see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="val">The val.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the value subtracted from every component</returns>
    public static IndexDouble2 operator -( IndexDouble2 p1, double val )
    {
      return new IndexDouble2( p1.i - val, p1.j - val );
    }

    /// <summary>
    /// Subtracts a value from a instance ofd<see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="val">The value.</param>
    /// <param name="p1">The p1.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the value subtracted from every component</returns>
    public static IndexDouble2 operator -( double val, IndexDouble2 p1 )
    {
      // The order matters: each component becomes val minus that component, so 10 - (1,2) gives
      // (9,8).
      return new IndexDouble2( val - p1.i, val - p1.j );
    }

    /// <summary>
    /// Negates the specified p1.
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with every component negated.</returns>
    public static IndexDouble2 operator -( IndexDouble2 p1 )
    {
      return new IndexDouble2( -p1.i, -p1.j );
    }

    /// <summary>
    /// Multiplies the specified instances of <see cref="IndexDouble2"/>.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance with the "product" of two instances</returns>
    public static IndexDouble2 operator *( IndexDouble2 p1, IndexDouble2 p2 )
    {
      // This is a component-wise product, not a dot or cross product; use Dot for the scalar
      // product. For example, (2,3)*(4,5) gives (8,15).
      return new IndexDouble2( p1.i * p2.i, p1.j * p2.j );
    }

    /// <summary>
    /// Multiplies the specified instance of <see cref="IndexDouble2"/> with a value.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value.</param>
    /// <returns>A new instance with value multiplied from every component</returns>
    public static IndexDouble2 operator *( IndexDouble2 p1, double val )
    {
      return new IndexDouble2( p1.i * val, p1.j * val );
    }

    /// <summary>
    /// Multiplies the specified instance of <see cref="IndexDouble2"/> with a value.
    /// </summary>
    /// <param name="val">The value</param>
    /// <param name="p1">The instance.</param>    
    /// <returns>A new instance with value multiplied from every component</returns>
    public static IndexDouble2 operator *( double val, IndexDouble2 p1 )
    {
      return new IndexDouble2( val * p1.i, val * p1.j );
    }

    /// <summary>
    /// Divides the first instance of <see cref="IndexDouble2"/> with the second.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance with the quotient of the two.</returns>
    public static IndexDouble2 operator /( IndexDouble2 p1, IndexDouble2 p2 )
    {
      // Division is per component and follows IEEE rules: a zero divisor gives infinity, or NaN
      // for 0/0, rather than an exception. For example, (1,0)/(2,0) gives (0.5, NaN).
      return new IndexDouble2( p1.i / p2.i, p1.j / p2.j );
    }

    /// <summary>
    /// Divides the instance of <see cref="IndexDouble2"/> with a value.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value.</param>
    /// <returns>A new instance with the value divided from every component</returns>
    public static IndexDouble2 operator /( IndexDouble2 p1, double val )
    {
      // A zero val gives infinite or NaN components rather than throwing.
      return new IndexDouble2( p1.i / val, p1.j / val );
    }

    /// <summary>
    /// Divides a value with instance of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="val">The value.</param>
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance with the value divided from every component</returns>
    public static IndexDouble2 operator /( double val, IndexDouble2 p1 )
    {
      // Each component of p1 is a divisor, so a zero component yields infinity or NaN in that
      // position.
      return new IndexDouble2( val / p1.i, val / p1.j );
    }

    /// <summary>
    /// A static method to add two instances of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the sum of the instances added.</returns>
    public static IndexDouble2 Add( IndexDouble2 p1, IndexDouble2 p2 )
    {
      return p1 + p2;
    }

    /// <summary>
    /// A static method to add the instance and a value of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The P1.</param>
    /// <param name="val">The val.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the sum of the instance and value added to each component.</returns>
    public static IndexDouble2 Add( IndexDouble2 p1, double val )
    {
      return p1 + val;
    }

    /// <summary>
    /// A static method to add the instance and a value of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="val">The val.</param>
    /// <param name="p1">The P1.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the sum of the instance and value added to each component.</returns>
    public static IndexDouble2 Add( double val, IndexDouble2 p1 )
    {
      return val + p1;
    }

    /// <summary>
    /// A static method to subtract two instances of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the difference of the instances.</returns>
    public static IndexDouble2 Subtract( IndexDouble2 p1, IndexDouble2 p2 )
    {
      return p1 - p2;
    }

    /// <summary>
    /// A static method to subtract the instance and a value of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the value subtracted from each component.</returns>
    public static IndexDouble2 Subtract( IndexDouble2 p1, double val )
    {
      return p1 - val;
    }

    /// <summary>
    /// A static method to subtract the instance and a value of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="val">The value</param>    
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with each component subtracted from the value.</returns>
    public static IndexDouble2 Subtract( double val, IndexDouble2 p1 )
    {
      return val - p1;
    }

    /// <summary>
    /// Negate the instance of <see cref="IndexDouble2"/>.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with every component negated.</returns>
    public static IndexDouble2 Negate( IndexDouble2 p1 )
    {
      return -p1;
    }

    /// <summary>
    /// A static method to multiply two instances of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the "product" of the instances.</returns>
    public static IndexDouble2 Multiply( IndexDouble2 p1, IndexDouble2 p2 )
    {
      return p1 * p2;
    }

    /// <summary>
    /// A static method to multiply the instance and a value of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value</param>    
    /// <returns>A new instance of <see cref="IndexDouble2"/> with each component multiplied by the value.</returns>
    public static IndexDouble2 Multiply( IndexDouble2 p1, double val )
    {
      return p1 * val;
    }

    /// <summary>
    /// A static method to multiply the instance of <see cref="IndexDouble2"/> and a value 
    /// </summary>
    /// <param name="val">The value.</param>    
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with each component multiplied by the value.</returns>
    public static IndexDouble2 Multiply( double val, IndexDouble2 p1 )
    {
      return val * p1;
    }

    /// <summary>
    /// A static method to divide a instance of <see cref="IndexDouble2"/> with another.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the quotient of the instances.</returns>
    public static IndexDouble2 Divide( IndexDouble2 p1, IndexDouble2 p2 )
    {
      return p1 / p2;
    }

    /// <summary>
    /// A static method to divide the instance and a value of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value</param>    
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the instance divided by the value on each component.</returns>
    public static IndexDouble2 Divide( IndexDouble2 p1, double val )
    {
      return p1 / val;
    }

    /// <summary>
    /// A static method to divide a value and a instance of <see cref="IndexDouble2"/>
    /// </summary>
    /// <param name="val">The value</param>
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with the value divided by the instance on each component.</returns>
    public static IndexDouble2 Divide( double val, IndexDouble2 p1 )
    {
      return val / p1;
    }
    #endregion

    #region Property Components
    /// <summary>
    /// Get/set the index in the provided dimension.
    /// </summary>
    public double this[ int pos ]
    {
      get
      {
        switch ( pos )
        {
          case 0:
            return i;
          case 1:
            return j;
        }
        // Only 0 and 1 are valid positions; any other value throws.
        throw new ArgumentOutOfRangeException( "pos" );
      }

      set
      {
        switch ( pos )
        {
          case 0:
            i = value;
            return;
          case 1:
            j = value;
            return;
        }
        // Only 0 and 1 are valid positions; nothing is written before the throw.
        throw new ArgumentOutOfRangeException( "pos" );
      }
    }

    /// <summary>
    /// Extracts the components of <see cref="IndexDouble2"/> into a double[].
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance of double[] containing the components of <see cref="IndexDouble2"/> </returns>
    public static implicit operator double[]( IndexDouble2 arg )
    {
      // This returns a new array, so writing to it does not change the instance. A null arg throws
      // NullReferenceException, because the conversion is implicit and may run unseen.
      return new double[] { arg.i, arg.j };
    }

    /// <summary>
    /// Creates an instance of <see cref="IndexDouble2"/> from an double[]
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The array.</param>
    /// <returns>A new instance of <see cref="IndexDouble2"/> created out of double[]</returns>
    public static explicit operator IndexDouble2( double[] arg )
    {
      // Only an array of exactly two elements converts; a null array throws NullReferenceException
      // from the Length access.
      if ( arg.Length != 2 )
        throw new InvalidCastException();
      return new IndexDouble2( arg[ 0 ], arg[ 1 ] );
    }

    /// <summary>
    /// Truncates a instance of <see cref="IndexDouble3"/> to a <see cref="IndexDouble2"/>
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance IndexDouble2 with the value of I and J from IndexDouble3</returns>
    public static explicit operator IndexDouble2( IndexDouble3 arg )
    {
      // This uses the overloaded null-safe != of IndexDouble3. Null maps to null, and K is
      // dropped.
      if ( arg != null )
        return new IndexDouble2( arg.I, arg.J );
      return null;
    }

    /// <summary>
    /// Truncates a instance of <see cref="IndexDouble4"/> to a <see cref="IndexDouble2"/>
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance IndexDouble2 with the value of I and J from IndexDouble4</returns>
    public static explicit operator IndexDouble2( IndexDouble4 arg )
    {
      // Null maps to null; K and L are dropped.
      if ( arg != null )
        return new IndexDouble2( arg.I, arg.J );
      return null;
    }

    /// <summary>
    /// Converts an instance of <see cref="Index2"/> to a <see cref="IndexDouble2"/>
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance IndexDouble2 with the value of I and J from Index2 after conversion to double</returns>
    public static explicit operator IndexDouble2( Index2 arg )
    {
      return ( arg == null ? null : arg.ToIndexDouble2() );
    }

    /// <summary>
    /// Gets or sets the index in the first dimension.
    /// </summary>
    /// <value>The index in the first dimension.</value>
    public double I
    {
      get { return i; }
      set { this.i = value; }
    }

    /// <summary>
    /// Gets or sets the index in the second dimension.
    /// </summary>
    /// <value>The index in the second dimension.</value>
    public double J
    {
      get { return j; }
      set { this.j = value; }
    }
    #endregion

    #region Component testing methods IsAllNegative, IsAllNonPositive, IsAllZero, IsAllNonNegative, IsAllPositive, IsAllNonZero
    /// <summary>
    /// Determines whether all the components of the instance are negative.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are negative; otherwise, <c>false</c>.</returns>
    public bool IsAllNegative()
    {
      // Any NaN component makes this and every other comparison-based test return false.
      return this.i < 0 && this.j < 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are zero or negative.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are zero or negative; otherwise, <c>false</c>.</returns>
    public bool IsAllNonPositive()
    {
      return this.i <= 0 && this.j <= 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are zero.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are zero; otherwise, <c>false</c>.</returns>
    public bool IsAllZero()
    {
      // -0.0 counts as zero here.
      return this.i == 0 && this.j == 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are zero or positive.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are zero or positive; otherwise, <c>false</c>.</returns>
    public bool IsAllNonNegative()
    {
      return this.i >= 0 && this.j >= 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are positive.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are positive; otherwise, <c>false</c>.</returns>
    public bool IsAllPositive()
    {
      return this.i > 0 && this.j > 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are non-zero.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are non-zero; otherwise, <c>false</c>.</returns>
    public bool IsAllNonZero()
    {
      // A NaN component counts as non-zero, because NaN != 0 is true.
      return this.i != 0 && this.j != 0;
    }

    /// <summary>
    /// Zeros this instance.
    /// </summary>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with every component 0.0</returns>
    public static IndexDouble2 Zero()
    {
      // A new instance is returned on each call, so callers may mutate it freely.
      return new IndexDouble2( 0.0, 0.0 );
    }

    /// <summary>
    /// Ones this instance.
    /// </summary>
    /// <returns>A new instance of <see cref="IndexDouble2"/> with every component 1.0</returns>
    public static IndexDouble2 One()
    {
      // A new instance is returned on each call, so callers may mutate it freely.
      return new IndexDouble2( 1.0, 1.0 );
    }
    #endregion

    #region Equals, ToString
    /// <summary>
    /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals( Object obj )
    {
      // A null obj, or one of another type, gives false without throwing.
      IndexDouble2 objIndex2 = obj as IndexDouble2;
      // compare the other components in a valid instance.
      return ( null != objIndex2 ) && this.Equals( objIndex2 );
    }

    /// <summary>
    /// Determines whether the specified <see cref="IndexDouble2"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="IndexDouble2"/> to compare with this instance.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="IndexDouble2"/> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    private bool Equals( IndexDouble2 obj )
    {
      // instance should not be null
      if ( object.ReferenceEquals( obj, null ) )
        return false;

      // The values are boxed and compared through Double.Equals(object). So NaN equals NaN here
      // even though NaN == NaN is false, and 0.0 equals -0.0. Any change to this comparison must
      // keep equal instances giving equal hash codes.
      return System.Double.Equals( obj.i, this.i ) &&
             System.Double.Equals( obj.j, this.j );
    }

    /// <summary>
    /// Calculates a hash code for the instance of <see cref="IndexDouble2"/>.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:IndexDouble2"></see>.
    /// </returns>
    public override int GetHashCode()
    {
      // The hash comes from the mutable components. An instance used as a dictionary key or set
      // member must not be changed through I, J or the indexer while it is stored, or it can no
      // longer be found.
      return Algorithm.Hasher(
        this.i.GetHashCode(),
        this.j.GetHashCode() );
    }

    /// <summary>
    /// Converts this instance to a string of format i:j
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"></see> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      // The invariant culture keeps "." as the decimal separator, so "1.5:2" does not depend on
      // the thread culture and ":" cannot clash with a decimal comma.
      return string.Format( CultureInfo.InvariantCulture, "{0}:{1}", this.i, this.j );
    }
    #endregion

    #region ToIndex2 Conversion methods
    /// <summary>
    /// Converts/rounds this instance to a Index2 instance.
    /// </summary>
    /// <returns>A new instance of <see cref="Index2"/></returns>
    public Index2 ToIndex2()
    {
      return ToIndex2( RoundingMethod.Nearest );
    }

    /// <summary>
    /// Converts the instance to <see cref="Index2"/>.
    /// </summary>
    /// <param name="rounding">The rounding method.</param>
    /// <returns>A new instance of <see cref="Index2"/> with each component rounded appropiately</returns>
    public Index2 ToIndex2( RoundingMethod rounding )
    {
      switch ( rounding )
      {
        case RoundingMethod.Floor:
          // Floor rounds toward negative infinity, so -0.5 becomes -1, not 0 as a plain (int) cast
          // would give. Values outside the int range or NaN do not produce a meaningful index.
          return new Index2( (int)Math.Floor( this.i ), (int)Math.Floor( this.j ) );
        case RoundingMethod.Ceiling:
          // Ceiling rounds toward positive infinity, so -1.5 becomes -1 and 1.2 becomes 2.
          return new Index2( (int)Math.Ceiling( this.i ), (int)Math.Ceiling( this.j ) );
        default: // include RoundingMethod.Nearest
          // Math.Round without a MidpointRounding argument rounds halves to the even neighbour, so
          // 2.5 becomes 2 and 3.5 becomes 4. Any RoundingMethod other than Floor and Ceiling lands
          // here.
          return new Index2( (int)Math.Round( this.i ), (int)Math.Round( this.j ) );
      }
    }
    #endregion

    #region Static Methods
    /// <summary>
    /// Returns the sum of i and j components of the instance
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <returns>A double with the sum of i and j component</returns>
    public static Double Sum( IndexDouble2 p1 )
    {
      // For example, (1.5,2) gives 3.5; a null p1 throws NullReferenceException.
      return p1.i + p1.j;
    }

    /// <summary>
    /// Returns the product of i and j components
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <returns>A double with the product of i and j component</returns>
    public static Double Product( IndexDouble2 p1 )
    {
      // For example, (3,4) gives 12. A zero component gives 0 unless another component is infinite
      // or NaN.
      return p1.i * p1.j;
    }

    /// <summary>
    /// Returns the dot product of the two given instances of <see cref="IndexDouble2"/>.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A double with the dot product of both elements of the two instances</returns>
    public static Double Dot( IndexDouble2 p1, IndexDouble2 p2 )
    {
      // For example, (1,2)·(3,4) = 3 + 8 = 11.
      return p1.i * p2.i + p1.j * p2.j;
    }


    /// <summary>
    /// Returns a instance of <see cref="IndexDouble2"/> with minimum of every component of 
    /// two instances of <see cref="IndexDouble2"/> given.
    /// </summary>    
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>    
    /// <returns>A new instance with the minimum of every dimension from given 
    /// instances of <see cref="IndexDouble2"/></returns>
    public static IndexDouble2 Min( IndexDouble2 p1, IndexDouble2 p2 )
    {
      ArgumentValidation.CheckForNullReference( p1, "p1" );
      ArgumentValidation.CheckForNullReference( p2, "p2" );
      // Math.Min returns NaN if either component is NaN. For example, Min((1,5),(3,2)) gives
      // (1,2).
      return new IndexDouble2( Math.Min( p1.I, p2.I ),
                         Math.Min( p1.J, p2.J ) );
    }


    /// <summary>
    /// Returns a instance of <see cref="IndexDouble2"/> with maximum of every component of 
    /// two instances of <see cref="IndexDouble2"/> given.
    /// </summary>    
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance with the maximum of every dimension from given 
    /// instances of <see cref="IndexDouble2"/></returns>
    public static IndexDouble2 Max( IndexDouble2 p1, IndexDouble2 p2 )
    {
      ArgumentValidation.CheckForNullReference( p1, "p1" );
      ArgumentValidation.CheckForNullReference( p2, "p2" );
      // Math.Max returns NaN if either component is NaN. For example, Max((1,5),(3,2)) gives
      // (3,5).
      return new IndexDouble2( Math.Max( p1.I, p2.I ),
                     Math.Max( p1.J, p2.J ) );
    }
    #endregion
  }
  #endregion IndexDouble2
  //--------------------------------------------------------------------------

  //--------------------------------------------------------------------------
  #region IndexDouble3

  /// <summary>
  /// Represents a 3 dimensional index position.
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(IndexDouble3TypeConverter))]
  public sealed class IndexDouble3 : ICloneable
  {
    /// <summary>
    /// The components of the index position.
    /// </summary>
    private double i, j, k;

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexDouble3"/> class.
    /// </summary>
    /// <param name="i">The index in first dimension.</param>
    /// <param name="j">The index in second dimension.</param>
    /// <param name="k">The index in third dimension.</param>
    public IndexDouble3( double i, double j, double k )
    {
      this.i = i;
      this.j = j;
      this.k = k;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexDouble3"/> class.
    /// </summary>
    public IndexDouble3()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexDouble3"/> class.
    /// </summary>
    /// <param name="rhs">The instance to copy.</param>
    public IndexDouble3( IndexDouble3 rhs )
    {
      this.i = rhs.i;
      this.j = rhs.j;
      this.k = rhs.k;
    }

    #region ICloneable Members
    /// <summary>
    /// Clones this instance.
    /// </summary>
    /// <returns>A clone of this instance.</returns>
    public Object Clone()
    {
      return new IndexDouble3( this );
    }
    #endregion

    #region Operators ==, !=, +, -, *, /, Add, Subtract, Multiply, Divide
    /// <summary>
    /// Checks for equality of the two given instances of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="p1">The first instance to be checked.</param>
    /// <param name="p2">The second instance to be checked.</param>
    /// <returns><c>true</c> if equal;<c>false</c> otherwise.</returns>
    public static bool operator ==( IndexDouble3 p1, IndexDouble3 p2 )
    {
      return ( object.ReferenceEquals( p1, null ) ? object.ReferenceEquals ( p1, p2 ) : p1.Equals( p2 ) );
    }

    /// <summary>
    /// Checks for unequality of the two given instances of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="p1">The first instance to be checked.</param>
    /// <param name="p2">The second instance to be checked.</param>
    /// <returns><c>true</c> if differnet;<c>false</c> otherwise.</returns>
    public static bool operator !=( IndexDouble3 p1, IndexDouble3 p2 )
    {
      return ( !object.ReferenceEquals( p1, null ) ? !p1.Equals( p2 ) : !object.ReferenceEquals ( p1, p2 ) );
    }

    /// <summary>
    /// Adds the first instance to second instance
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="p2">The p2.</param>
    /// <returns></returns>
    public static IndexDouble3 operator +( IndexDouble3 p1, IndexDouble3 p2 )
    {
      return new IndexDouble3( p1.i + p2.i, p1.j + p2.j, p1.k + p2.k );
    }

    /// <summary>
    /// Adds the first instance to a value.
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="val">The val.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the sum of first instance and the value added to each component.</returns>
    public static IndexDouble3 operator +( IndexDouble3 p1, double val )
    {
      return new IndexDouble3( p1.i + val, p1.j + val, p1.k + val );
    }

    /// <summary>
    /// Adds a value to a instance ofd<see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="val">The value.</param>
    /// <param name="p1">The instance of <see cref="IndexDouble3"/></param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the value added to every component</returns>
    public static IndexDouble3 operator +( double val, IndexDouble3 p1 )
    {
      return new IndexDouble3( val + p1.i, val + p1.j, val + p1.k );
    }

    /// <summary>
    /// Subtracts the second instance to first instance
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="p2">The p2.</param>
    /// <returns> A new instance of <see cref="IndexDouble3"/> with the difference of it's components.</returns>
    public static IndexDouble3 operator -( IndexDouble3 p1, IndexDouble3 p2 )
    {
      return new IndexDouble3( p1.i - p2.i, p1.j - p2.j, p1.k - p2.k );
    }

    /// <summary>
    /// Subtracts a value to a instance ofd<see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="val">The val.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the value subtracted from every component</returns>
    public static IndexDouble3 operator -( IndexDouble3 p1, double val )
    {
      return new IndexDouble3( p1.i - val, p1.j - val, p1.k - val );
    }

    /// <summary>
    /// Subtracts a value from a instance ofd<see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="val">The value.</param>
    /// <param name="p1">The p1.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the value subtracted from every component</returns>
    public static IndexDouble3 operator -( double val, IndexDouble3 p1 )
    {
      // Each component becomes val minus that component.
      return new IndexDouble3( val - p1.i, val - p1.j, val - p1.k );
    }

    /// <summary>
    /// Negates the specified p1.
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with every component negated.</returns>
    public static IndexDouble3 operator -( IndexDouble3 p1 )
    {
      return new IndexDouble3( -p1.i, -p1.j, -p1.k );
    }

    /// <summary>
    /// Multiplies two instances of <see cref="IndexDouble3"/>.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance with the "product" of two instances</returns>
    public static IndexDouble3 operator *( IndexDouble3 p1, IndexDouble3 p2 )
    {
      // This is a component-wise product; Dot gives the scalar product.
      return new IndexDouble3( p1.i * p2.i, p1.j * p2.j, p1.k * p2.k );
    }

    /// <summary>
    /// Multiplies the specified instance of <see cref="IndexDouble3"/> with a value.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value.</param>
    /// <returns>A new instance with value multiplied from every component</returns>
    public static IndexDouble3 operator *( IndexDouble3 p1, double val )
    {
      return new IndexDouble3( p1.i * val, p1.j * val, p1.k * val );
    }

    /// <summary>
    /// Multiplies the specified instance of <see cref="IndexDouble3"/> with a value.
    /// </summary>
    /// <param name="val">The value</param>
    /// <param name="p1">The instance.</param>    
    /// <returns>A new instance with value multiplied from every component</returns>
    public static IndexDouble3 operator *( double val, IndexDouble3 p1 )
    {
      return new IndexDouble3( val * p1.i, val * p1.j, val * p1.k );
    }

    /// <summary>
    /// Divides the first instance of <see cref="IndexDouble3"/> with the second.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance with the quotient of the two.</returns>
    public static IndexDouble3 operator /( IndexDouble3 p1, IndexDouble3 p2 )
    {
      // Division is per component; a zero divisor gives infinity or NaN, not an exception.
      return new IndexDouble3( p1.i / p2.i, p1.j / p2.j, p1.k / p2.k );
    }

    /// <summary>
    /// Divides the instance of <see cref="IndexDouble3"/> with a value.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value.</param>
    /// <returns>A new instance with the value divided from every component</returns>
    public static IndexDouble3 operator /( IndexDouble3 p1, double val )
    {
      return new IndexDouble3( p1.i / val, p1.j / val, p1.k / val );
    }

    /// <summary>
    /// Divides a value with instance of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="val">The value.</param>
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance with the value divided from every component</returns>
    public static IndexDouble3 operator /( double val, IndexDouble3 p1 )
    {
      return new IndexDouble3( val / p1.i, val / p1.j, val / p1.k );
    }

    /// <summary>
    /// A static method to add two instances of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the sum of the instances added.</returns>
    public static IndexDouble3 Add( IndexDouble3 p1, IndexDouble3 p2 )
    {
      return p1 + p2;
    }

    /// <summary>
    /// A static method to add the instance and a value of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="p1">The P1.</param>
    /// <param name="val">The val.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the sum of the instance and value added to each component.</returns>
    public static IndexDouble3 Add( IndexDouble3 p1, double val )
    {
      return p1 + val;
    }

    /// <summary>
    /// A static method to add the instance and a value of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="val">The val.</param>
    /// <param name="p1">The P1.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the sum of the instance and value added to each component.</returns>
    public static IndexDouble3 Add( double val, IndexDouble3 p1 )
    {
      return val + p1;
    }

    /// <summary>
    /// A static method to subtract two instances of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the difference of the instances.</returns>
    public static IndexDouble3 Subtract( IndexDouble3 p1, IndexDouble3 p2 )
    {
      return p1 - p2;
    }

    /// <summary>
    /// A static method to subtract the instance and a value of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the value subtracted from each component.</returns>
    public static IndexDouble3 Subtract( IndexDouble3 p1, double val )
    {
      return p1 - val;
    }

    /// <summary>
    /// A static method to subtract the instance and a value of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="val">The value</param>    
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with each component subtracted from the value.</returns>
    public static IndexDouble3 Subtract( double val, IndexDouble3 p1 )
    {
      return val - p1;
    }

    /// <summary>
    /// Negate the instance of <see cref="IndexDouble3"/>.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with every component negated.</returns>
    public static IndexDouble3 Negate( IndexDouble3 p1 )
    {
      return -p1;
    }

    /// <summary>
    /// A static method to multiply two instances of <see cref="IndexDouble3"/>.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the "product" of the instances.</returns>
    public static IndexDouble3 Multiply( IndexDouble3 p1, IndexDouble3 p2 )
    {
      return p1 * p2;
    }

    /// <summary>
    /// A static method to multiply the instance and a value of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value</param>    
    /// <returns>A new instance of <see cref="IndexDouble3"/> with each component multiplied by the value.</returns>
    public static IndexDouble3 Multiply( IndexDouble3 p1, double val )
    {
      return p1 * val;
    }

    /// <summary>
    /// A static method to multiply the instance of <see cref="IndexDouble3"/> and a value 
    /// </summary>
    /// <param name="val">The value.</param>    
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with each component multiplied by the value.</returns>
    public static IndexDouble3 Multiply( double val, IndexDouble3 p1 )
    {
      return val * p1;
    }

    /// <summary>
    /// A static method to divide two instances of <see cref="IndexDouble3"/>.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the quotient of the instances.</returns>
    public static IndexDouble3 Divide( IndexDouble3 p1, IndexDouble3 p2 )
    {
      return p1 / p2;
    }

    /// <summary>
    /// A static method to divide the instance and a value of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value</param>    
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the instance divided by the value on each component.</returns>
    public static IndexDouble3 Divide( IndexDouble3 p1, double val )
    {
      return p1 / val;
    }

    /// <summary>
    /// A static method to divide a value and a instance of <see cref="IndexDouble3"/>
    /// </summary>
    /// <param name="val">The value</param>
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the value divided by the instance on each component.</returns>
    public static IndexDouble3 Divide( double val, IndexDouble3 p1 )
    {
      return val / p1;
    }
    #endregion

    #region Property Components
    /// <summary>
    /// Get/set the index in the provided dimension.
    /// </summary>
    public double this[ int pos ]
    {
      get
      {
        switch ( pos )
        {
          case 0:
            return i;
          case 1:
            return j;
          case 2:
            return k;
        }
        // Only 0 to 2 are valid positions.
        throw new ArgumentOutOfRangeException( "pos" );
      }

      set
      {
        switch ( pos )
        {
          case 0:
            i = value;
            break;
          case 1:
            j = value;
            break;
          case 2:
            k = value;
            break;
          default:
            // Any other position throws without writing a component.
            throw new ArgumentOutOfRangeException( "pos" );
        }
      }
    }

    /// <summary>
    /// Extracts the components of <see cref="IndexDouble3"/> into a double[].
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance of double[] containing the components of <see cref="IndexDouble3"/> </returns>
    public static implicit operator double[]( IndexDouble3 arg )
    {
      // This returns a new array of I, J, K; a null arg throws NullReferenceException.
      return new double[] { arg.i, arg.j, arg.k };
    }

    /// <summary>
    /// Creates an instance of <see cref="IndexDouble3"/> from an double[]
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The array.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> created out of double[]</returns>
    public static explicit operator IndexDouble3( double[] arg )
    {
      // Only an array of exactly three elements converts; a null array throws
      // NullReferenceException.
      if ( arg.Length != 3 )
        throw new InvalidCastException();
      return new IndexDouble3( arg[ 0 ], arg[ 1 ], arg[ 2 ] );
    }

    /// <summary>
    /// Casts a instance of <see cref="IndexDouble2"/> to a instance of <see cref="IndexDouble3"/>
    /// with the third component of IndexDouble3 set to 0.0
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance of IndexDouble3 with the value of I and J from IndexDouble2</returns>
    public static explicit operator IndexDouble3( IndexDouble2 arg )
    {
      // Null maps to null; the missing K is filled with 0, so a round trip back to IndexDouble2 is
      // lossless.
      return ( arg == null ? null : new IndexDouble3( arg.I, arg.J, 0 ) );
    }

    /// <summary>
    /// Casts a instance of <see cref="IndexDouble4"/> to a instance of <see cref="IndexDouble3"/>
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance of IndexDouble3 with the value of I, J and K from IndexDouble4</returns>
    public static explicit operator IndexDouble3( IndexDouble4 arg )
    {
      // Null maps to null; L is dropped.
      return ( arg == null ? null : new IndexDouble3( arg.I, arg.J, arg.K ) );
    }

    /// <summary>
    /// Casts a instance of <see cref="Index3"/> to a instance of <see cref="IndexDouble3"/>
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with the components of <see cref="Index3"/> cast to double </returns>
    public static explicit operator IndexDouble3( Index3 arg )
    {
      return ( arg == null ? null : arg.ToIndexDouble3() );
    }

    /// <summary>
    /// Gets or sets the index in the first dimension.
    /// </summary>
    /// <value>The index in the first dimension.</value>
    public double I
    {
      get { return i; }
      set { this.i = value; }
    }

    /// <summary>
    /// Gets or sets the index in the second dimension.
    /// </summary>
    /// <value>The index in the second dimension.</value>
    public double J
    {
      get { return j; }
      set { this.j = value; }
    }

    /// <summary>
    /// Gets or sets the index in the third dimension.
    /// </summary>
    /// <value>The index in the third dimension.</value>
    public double K
    {
      get { return k; }
      set { this.k = value; }
    }
    #endregion

    #region Component testing methods IsAllNegative, IsAllNonPositive, IsAllZero, IsAllNonNegative, IsAllPositive, IsAllNonZero
    /// <summary>
    /// Determines whether all the components of the instance are negative.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are negative; otherwise, <c>false</c>.</returns>
    public bool IsAllNegative()
    {
      return this.i < 0 && this.j < 0 && this.k < 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are zero or negative.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are zero or negative; otherwise, <c>false</c>.</returns>
    public bool IsAllNonPositive()
    {
      return this.i <= 0 && this.j <= 0 && this.k <= 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are zero.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are zero; otherwise, <c>false</c>.</returns>
    public bool IsAllZero()
    {
      return this.i == 0 && this.j == 0 && this.k == 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are zero or positive.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are zero or positive; otherwise, <c>false</c>.</returns>
    public bool IsAllNonNegative()
    {
      return this.i >= 0 && this.j >= 0 && this.k >= 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are positive.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are positive; otherwise, <c>false</c>.</returns>
    public bool IsAllPositive()
    {
      return this.i > 0 && this.j > 0 && this.k > 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are non-zero.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are non-zero; otherwise, <c>false</c>.</returns>
    public bool IsAllNonZero()
    {
      return this.i != 0 && this.j != 0 && this.k != 0;
    }

    /// <summary>
    /// Zeros this instance.
    /// </summary>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with every component 0.0</returns>
    public static IndexDouble3 Zero()
    {
      return new IndexDouble3( 0.0, 0.0, 0.0 );
    }

    /// <summary>
    /// Ones this instance.
    /// </summary>
    /// <returns>A new instance of <see cref="IndexDouble3"/> with every component 1.0</returns>
    public static IndexDouble3 One()
    {
      return new IndexDouble3( 1.0, 1.0, 1.0 );
    }
    #endregion

    #region Equals, ToString
    /// <summary>
    /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals( Object obj )
    {
      // A null obj, or one of another type, gives false.
      IndexDouble3 objIndex3 = obj as IndexDouble3;
      // compare the other components in a valid instance.
      return ( null != objIndex3 ) && this.Equals( objIndex3 );
    }

    /// <summary>
    /// Determines whether the specified <see cref="IndexDouble3"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="IndexDouble3"/> to compare with this instance.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="IndexDouble3"/> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    private bool Equals( IndexDouble3 obj )
    {
      // instance should not be null
      if ( object.ReferenceEquals( obj, null ) )
        return false;

      return System.Double.Equals( obj.i, this.i ) &&
             System.Double.Equals( obj.j, this.j ) &&
             System.Double.Equals( obj.k, this.k );
    }

    /// <summary>
    /// Calculates a hash code for the instance of <see cref="IndexDouble3"/>.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:IndexDouble3"></see>.
    /// </returns>
    public override int GetHashCode()
    {
      return Algorithm.Hasher(
        this.i.GetHashCode(),
        this.j.GetHashCode(),
        this.k.GetHashCode() );
    }

    /// <summary>
    /// Converts this instance to a string of format i:j:k
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"></see> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      // The invariant culture makes the i:j:k text independent of the thread culture.
      return string.Format( CultureInfo.InvariantCulture, "{0}:{1}:{2}", this.i, this.j, this.k );
    }
    #endregion

    #region ToIndex3 Conversion methods
    /// <summary>
    /// Converts/rounds  this instance to a Index3 instance.
    /// </summary>
    /// <returns>A new instance of <see cref="Index3"/></returns>
    public Index3 ToIndex3()
    {
      return ToIndex3( RoundingMethod.Nearest );
    }

    /// <summary>
    /// Converts this instance to a new instance of <see cref="Index3"/>
    /// </summary>
    /// <param name="rounding">The rounding method.</param>
    /// <returns>A new instance of <see cref="Index3"/> with each component rounded appropiately.</returns>
    public Index3 ToIndex3( RoundingMethod rounding )
    {
      switch ( rounding )
      {
        case RoundingMethod.Floor:
          // Floor rounds toward negative infinity, so (-0.2, 1.7, 3.0) becomes (-1, 1, 3).
          return new Index3( (int)Math.Floor( this.i ), (int)Math.Floor( this.j ), (int)Math.Floor( this.k ) );
        case RoundingMethod.Ceiling:
          // Ceiling rounds toward positive infinity on each component.
          return new Index3( (int)Math.Ceiling( this.i ), (int)Math.Ceiling( this.j ), (int)Math.Ceiling( this.k ) );
        default: // include RoundingMethod.Nearest
          // Math.Round without a MidpointRounding argument rounds halves to the even neighbour, so
          // 0.5 becomes 0 and 1.5 becomes 2. Any RoundingMethod other than Floor and Ceiling lands
          // here.
          return new Index3( (int)Math.Round( this.i ), (int)Math.Round( this.j ), (int)Math.Round( this.k ) );
      }
    }
    #endregion

    #region Static Methods
    /// <summary>
    /// Returns the sum of i, j and k component
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <returns>A double with the sum of i, j and k component</returns>
    public static Double Sum( IndexDouble3 p1 )
    {
      return p1.i + p1.j + p1.k;
    }

    /// <summary>
    /// Returns the product of i, j and k components
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <returns>A double with the product of i,j and k component</returns>
    public static Double Product( IndexDouble3 p1 )
    {
      // For example, (2,3,4) gives 24.
      return p1.i * p1.j * p1.k;
    }

    /// <summary>
    /// Returns the dot product of the two given instances of <see cref="IndexDouble3"/>.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A double with the dot product of all 3 elements of the two instances</returns>
    public static Double Dot( IndexDouble3 p1, IndexDouble3 p2 )
    {
      // For example, (1,2,3)·(4,5,6) = 4 + 10 + 18 = 32.
      return p1.i * p2.i + p1.j * p2.j + p1.k * p2.k;
    }

    /// <summary>
    /// Returns a instance of <see cref="IndexDouble3"/> with minimum of every component of 
    /// two instances of <see cref="IndexDouble3"/> given.
    /// </summary>    
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>    
    /// <returns>A new instance with the minimum of every dimension from given 
    /// instances of <see cref="IndexDouble3"/></returns>
    public static IndexDouble3 Min( IndexDouble3 p1, IndexDouble3 p2 )
    {
      ArgumentValidation.CheckForNullReference( p1, "p1" );
      ArgumentValidation.CheckForNullReference( p2, "p2" );
      // Each dimension is taken separately, so the result may match neither input.
      return new IndexDouble3( Math.Min( p1.I, p2.I ),
                               Math.Min( p1.J, p2.J ),
                               Math.Min( p1.K, p2.K ) );
    }


    /// <summary>
    /// Returns a instance of <see cref="IndexDouble3"/> with maximum of every component of 
    /// two instances of <see cref="IndexDouble3"/> given.
    /// </summary>    
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance with the maximum of every dimension from given 
    /// instances of <see cref="IndexDouble3"/></returns>
    public static IndexDouble3 Max( IndexDouble3 p1, IndexDouble3 p2 )
    {
      ArgumentValidation.CheckForNullReference( p1, "p1" );
      ArgumentValidation.CheckForNullReference( p2, "p2" );
      return new IndexDouble3( Math.Max( p1.I, p2.I ),
                               Math.Max( p1.J, p2.J ),
                               Math.Max( p1.K, p2.K ) );
    }
    #endregion
  }
  #endregion IndexDouble3
  //--------------------------------------------------------------------------

  //--------------------------------------------------------------------------
  #region IndexDouble4

  /// <summary>
  /// Represents a 4 dimensional index position
  /// </summary>
  [Serializable]
  [TypeConverter(typeof(IndexDouble4TypeConverter))]
  public sealed class IndexDouble4 : ICloneable
  {
    /// <summary>
    /// The components of the index position.
    /// </summary>
    private double i, j, k, l;

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexDouble4"/> class.
    /// </summary>
    /// <param name="i">The index in first dimension.</param>
    /// <param name="j">The index in second dimension.</param>
    /// <param name="k">The index in third dimension.</param>
    /// <param name="l">The index in fourth dimension.</param>
    public IndexDouble4( double i, double j, double k, double l )
    {
      this.i = i;
      this.j = j;
      this.k = k;
      this.l = l;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexDouble4"/> class.
    /// </summary>
    public IndexDouble4()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IndexDouble4"/> class.
    /// </summary>
    /// <param name="rhs">The instance to copy.</param>
    public IndexDouble4( IndexDouble4 rhs )
    {
      this.i = rhs.i;
      this.j = rhs.j;
      this.k = rhs.k;
      this.l = rhs.l;
    }

    #region ICloneable Members
    /// <summary>
    /// Clones this instance.
    /// </summary>
    /// <returns>A clone of this instance.</returns>
    public Object Clone()
    {
      return new IndexDouble4( this );
    }
    #endregion

    #region Operators ==, !=, +, -, *, /, Add, Subtract, Multiply, Divide
    /// <summary>
    /// Checks for equality of the two given instances of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="p1">The first instance to be checked.</param>
    /// <param name="p2">The second instance to be checked.</param>
    /// <returns><c>true</c> if equal;<c>false</c> otherwise.</returns>
    public static bool operator ==( IndexDouble4 p1, IndexDouble4 p2 )
    {
      return ( object.ReferenceEquals( p1, null ) ? object.ReferenceEquals ( p1, p2 ) : p1.Equals( p2 ) );
    }

    /// <summary>
    /// Checks for unequality of the two given instances of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="p1">The first instance to be checked.</param>
    /// <param name="p2">The second instance to be checked.</param>
    /// <returns><c>true</c> if differnet;<c>false</c> otherwise.</returns>
    public static bool operator !=( IndexDouble4 p1, IndexDouble4 p2 )
    {
      return ( !object.ReferenceEquals( p1, null ) ? !p1.Equals( p2 ) : !object.ReferenceEquals ( p1, p2 ) );
    }

    /// <summary>
    /// Adds the first instance to second instance
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="p2">The p2.</param>
    /// <returns></returns>
    public static IndexDouble4 operator +( IndexDouble4 p1, IndexDouble4 p2 )
    {
      return new IndexDouble4( p1.i + p2.i, p1.j + p2.j, p1.k + p2.k, p1.l + p2.l );
    }

    /// <summary>
    /// Adds the first instance to a value
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="val">The val.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the sum of first instance and the value added to each component.</returns>
    public static IndexDouble4 operator +( IndexDouble4 p1, double val )
    {
      return new IndexDouble4( p1.i + val, p1.j + val, p1.k + val, p1.l + val );
    }

    /// <summary>
    /// Adds a value to a instance ofd<see cref="IndexDouble4"/>.
    /// </summary>
    /// <param name="val">The value.</param>
    /// <param name="p1">The instance of <see cref="IndexDouble4"/></param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the value added to every component</returns>
    public static IndexDouble4 operator +( double val, IndexDouble4 p1 )
    {
      return new IndexDouble4( val + p1.i, val + p1.j, val + p1.k, val + p1.l );
    }

    /// <summary>
    /// Subtracts the second instance to first instance.
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="p2">The p2.</param>
    /// <returns> A new instance of <see cref="IndexDouble4"/> with the difference of it's components.</returns>
    public static IndexDouble4 operator -( IndexDouble4 p1, IndexDouble4 p2 )
    {
      return new IndexDouble4( p1.i - p2.i, p1.j - p2.j, p1.k - p2.k, p1.l - p2.l );
    }

    /// <summary>
    /// Subtracts a value to a instance ofd<see cref="IndexDouble4"/>.
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <param name="val">The val.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the value substracted from every component</returns>
    public static IndexDouble4 operator -( IndexDouble4 p1, double val )
    {
      return new IndexDouble4( p1.i - val, p1.j - val, p1.k - val, p1.l - val );
    }

    /// <summary>
    /// Subtracts a value from a instance ofd<see cref="IndexDouble4"/>.
    /// </summary>
    /// <param name="val">The value.</param>
    /// <param name="p1">The p1.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the value substracted from every component</returns>
    public static IndexDouble4 operator -( double val, IndexDouble4 p1 )
    {
      // Each component becomes val minus that component.
      return new IndexDouble4( val - p1.i, val - p1.j, val - p1.k, val - p1.l );
    }

    /// <summary>
    /// Negates the specified p1.
    /// </summary>
    /// <param name="p1">The p1.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with every component negated.</returns>
    public static IndexDouble4 operator -( IndexDouble4 p1 )
    {
      return new IndexDouble4( -p1.i, -p1.j, -p1.k, -p1.l );
    }

    /// <summary>
    /// Multiplies two instances of <see cref="IndexDouble4"/>.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance with the "product" of two instances</returns>
    public static IndexDouble4 operator *( IndexDouble4 p1, IndexDouble4 p2 )
    {
      // This is a component-wise product; Dot gives the scalar product.
      return new IndexDouble4( p1.i * p2.i, p1.j * p2.j, p1.k * p2.k, p1.l * p2.l );
    }

    /// <summary>
    /// Multiplies the specified instance of <see cref="IndexDouble4"/> with a value.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value.</param>
    /// <returns>A new instance with value multiplied from every component.</returns>
    public static IndexDouble4 operator *( IndexDouble4 p1, double val )
    {
      return new IndexDouble4( p1.i * val, p1.j * val, p1.k * val, p1.l * val );
    }

    /// <summary>
    /// Multiplies the specified instance of <see cref="IndexDouble4"/> with a value.
    /// </summary>
    /// <param name="val">The value.</param>    
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance with value multiplied from every component.</returns>
    public static IndexDouble4 operator *( double val, IndexDouble4 p1 )
    {
      return new IndexDouble4( val * p1.i, val * p1.j, val * p1.k, val * p1.l );
    }

    /// <summary>
    /// Divides the first instance of <see cref="IndexDouble4"/> with the second.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance with the quotient of the two.</returns>
    public static IndexDouble4 operator /( IndexDouble4 p1, IndexDouble4 p2 )
    {
      // Division is per component; a zero divisor gives infinity or NaN, not an exception.
      return new IndexDouble4( p1.i / p2.i, p1.j / p2.j, p1.k / p2.k, p1.l / p2.l );
    }

    /// <summary>
    /// Divides the instance of <see cref="IndexDouble4"/> with a value.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value.</param>
    /// <returns>A new instance with the value divided from every component</returns>
    public static IndexDouble4 operator /( IndexDouble4 p1, double val )
    {
      return new IndexDouble4( p1.i / val, p1.j / val, p1.k / val, p1.l / val );
    }

    /// <summary>
    /// Divides a value with instance of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="val">The value.</param>
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance with the value divided from every component</returns>
    public static IndexDouble4 operator /( double val, IndexDouble4 p1 )
    {
      return new IndexDouble4( val / p1.i, val / p1.j, val / p1.k, val / p1.l );
    }

    /// <summary>
    /// A static method to add two instances of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the sum of the instances added.</returns>
    public static IndexDouble4 Add( IndexDouble4 p1, IndexDouble4 p2 )
    {
      return p1 + p2;
    }

    /// <summary>
    /// A static method to add the instance and a value of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="p1">The P1.</param>
    /// <param name="val">The val.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the sum of the instance and value added to each component.</returns>
    public static IndexDouble4 Add( IndexDouble4 p1, double val )
    {
      return p1 + val;
    }

    /// <summary>
    /// A static method to add the instance and a value of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="val">The val.</param>
    /// <param name="p1">The P1.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the sum of the instance and value added to each component.</returns>
    public static IndexDouble4 Add( double val, IndexDouble4 p1 )
    {
      return val + p1;
    }

    /// <summary>
    /// A static method to subtract two instances of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the difference of the instances.</returns>
    public static IndexDouble4 Subtract( IndexDouble4 p1, IndexDouble4 p2 )
    {
      return p1 - p2;
    }

    /// <summary>
    /// A static method to subtract the instance and a value of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the value subtracted from each component.</returns>
    public static IndexDouble4 Subtract( IndexDouble4 p1, double val )
    {
      return p1 - val;
    }

    /// <summary>
    /// A static method to subtract the instance and a value of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="val">The value</param>    
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with each component subtracted from the value.</returns>
    public static IndexDouble4 Subtract( double val, IndexDouble4 p1 )
    {
      return val - p1;
    }

    /// <summary>
    /// Negate the instance of <see cref="IndexDouble4"/>.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with every component negated.</returns>
    public static IndexDouble4 Negate( IndexDouble4 p1 )
    {
      return -p1;
    }

    /// <summary>
    /// A static method to multiply two instances of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the "product" of the instances.</returns>
    public static IndexDouble4 Multiply( IndexDouble4 p1, IndexDouble4 p2 )
    {
      return p1 * p2;
    }

    /// <summary>
    /// A static method to multiply the instance and a value of <see cref="IndexDouble4"/>
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value</param>    
    /// <returns>A new instance of <see cref="IndexDouble4"/> with each component multiplied by the value.</returns>
    public static IndexDouble4 Multiply( IndexDouble4 p1, double val )
    {
      return p1 * val;
    }

    /// <summary>
    /// A static method to multiply the instance of <see cref="IndexDouble4"/> and a value 
    /// </summary>
    /// <param name="val">The value.</param>    
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with each component multiplied by the value.</returns>
    public static IndexDouble4 Multiply( double val, IndexDouble4 p1 )
    {
      return val * p1;
    }

    /// <summary>
    /// A static method to divide two instances of <see cref="IndexDouble4"/>.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the quotient of the instances.</returns>
    public static IndexDouble4 Divide( IndexDouble4 p1, IndexDouble4 p2 )
    {
      return p1 / p2;
    }

    /// <summary>
    /// A static method to divide the instance and a value of <see cref="IndexDouble4"/>.
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <param name="val">The value</param>    
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the instance divided by the value on each component.</returns>
    public static IndexDouble4 Divide( IndexDouble4 p1, double val )
    {
      return p1 / val;
    }

    /// <summary>
    /// A static method to divide a value and a instance of <see cref="IndexDouble4"/>.
    /// </summary>
    /// <param name="val">The value</param>
    /// <param name="p1">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the value divided by the instance on each component..</returns>
    public static IndexDouble4 Divide( double val, IndexDouble4 p1 )
    {
      return val / p1;
    }
    #endregion

    #region Property Components
    /// <summary>
    /// Get/set the index in the provided dimension.
    /// </summary>
    public double this[ int pos ]
    {
      get
      {
        switch ( pos )
        {
          case 0:
            return i;
          case 1:
            return j;
          case 2:
            return k;
          case 3:
            return l;
        }
        // Only 0 to 3 are valid positions.
        throw new ArgumentOutOfRangeException( "pos" );
      }

      set
      {
        switch ( pos )
        {
          case 0:
            i = value;
            return;
          case 1:
            j = value;
            return;
          case 2:
            k = value;
            return;
          case 3:
            l = value;
            return;
        }
        // Only 0 to 3 are valid positions; nothing is written before the throw.
        throw new ArgumentOutOfRangeException( "pos" );
      }
    }

    /// <summary>
    /// Extracts the components of <see cref="IndexDouble4"/> into a double[].
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance of double[] containing the components of <see cref="IndexDouble4"/> </returns>
    public static implicit operator double[]( IndexDouble4 arg )
    {
      // This returns a new array of I, J, K, L; a null arg throws NullReferenceException.
      return new double[] { arg.i, arg.j, arg.k, arg.l };
    }

    /// <summary>
    /// Creates an instance of <see cref="IndexDouble4"/> from an double[]
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The array.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> created out of double[]</returns>
    public static explicit operator IndexDouble4( double[] arg )
    {
      // Only an array of exactly four elements converts; a null array throws
      // NullReferenceException.
      if ( arg.Length != 4 )
        throw new InvalidCastException();
      return new IndexDouble4( arg[ 0 ], arg[ 1 ], arg[ 2 ], arg[ 3 ] );
    }

    /// <summary>
    /// Casts a instance of <see cref="IndexDouble2"/> to a instance of <see cref="IndexDouble4"/>
    /// with the third and fourth components set to 0.0
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance of IndexDouble4 with the value of I and J from IndexDouble2</returns>
    public static explicit operator IndexDouble4( IndexDouble2 arg )
    {
      // Null maps to null; K and L are filled with 0.
      return ( arg == null ? null : new IndexDouble4( arg.I, arg.J, 0, 0 ) );
    }

    /// <summary>
    /// Casts a instance of <see cref="IndexDouble3"/> to a instance of <see cref="IndexDouble4"/>
    /// with the fourth components of set to 0.0
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance of IndexDouble4 with the value of I, J and K from IndexDouble3</returns>
    public static explicit operator IndexDouble4( IndexDouble3 arg )
    {
      // Null maps to null; L is filled with 0.
      return ( arg == null ? null : new IndexDouble4( arg.I, arg.J, arg.K, 0 ) );
    }

    /// <summary>
    /// Casts a instance of <see cref="Index4"/> to a instance of <see cref="IndexDouble4"/>
    /// This is for interoperability with other CLR languages
    /// </summary>
    /// <param name="arg">The instance.</param>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with the components of <see cref="Index4"/> cast to double </returns>
    public static explicit operator IndexDouble4( Index4 arg )
    {
      return ( arg == null ? null : arg.ToIndexDouble4() );
    }

    /// <summary>
    /// Gets or sets the index in the first dimension.
    /// </summary>
    /// <value>The index in the first dimension.</value>
    public double I
    {
      get { return i; }
      set { this.i = value; }
    }

    /// <summary>
    /// Gets or sets the index in the second dimension.
    /// </summary>
    /// <value>The index in the second dimension.</value>
    public double J
    {
      get { return j; }
      set { this.j = value; }
    }

    /// <summary>
    /// Gets or sets the index in the third dimension.
    /// </summary>
    /// <value>The index in the third dimension.</value>
    public double K
    {
      get { return k; }
      set { this.k = value; }
    }

    /// <summary>
    /// Gets or sets the index in the fourth dimension.
    /// </summary>
    /// <value>The index in the fourth dimension.</value>
    public double L
    {
      get { return l; }
      set { this.l = value; }
    }
    #endregion

    #region Component testing methods IsAllNegative, IsAllNonPositive, IsAllZero, IsAllNonNegative, IsAllPositive, IsAllNonZero
    /// <summary>
    /// Determines whether all the components of the instance are negative.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are negative; otherwise, <c>false</c>.</returns>
    public bool IsAllNegative()
    {
      return this.i < 0 && this.j < 0 && this.k < 0 && this.l < 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are zero or negative.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are zero or negative; otherwise, <c>false</c>.</returns>
    public bool IsAllNonPositive()
    {
      return this.i <= 0 && this.j <= 0 && this.k <= 0 && this.l <= 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are zero.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are zero; otherwise, <c>false</c>.</returns>
    public bool IsAllZero()
    {
      return this.i == 0 && this.j == 0 && this.k == 0 && this.l == 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are zero or positive.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are zero or positive; otherwise, <c>false</c>.</returns>
    public bool IsAllNonNegative()
    {
      return this.i >= 0 && this.j >= 0 && this.k >= 0 && this.l >= 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are positive.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are positive; otherwise, <c>false</c>.</returns>
    public bool IsAllPositive()
    {
      return this.i > 0 && this.j > 0 && this.k > 0 && this.l > 0;
    }

    /// <summary>
    /// Determines whether all the components of the instance are non-zero.
    /// </summary>
    /// <returns><c>true</c> if all the components of the instance are non-zero; otherwise, <c>false</c>.</returns>
    public bool IsAllNonZero()
    {
      return this.i != 0 && this.j != 0 && this.k != 0 && this.l != 0;
    }

    /// <summary>
    /// Zeros this instance.
    /// </summary>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with every component 0.0</returns>
    public static IndexDouble4 Zero()
    {
      return new IndexDouble4( 0.0, 0.0, 0.0, 0.0 );
    }

    /// <summary>
    /// Ones this instance.
    /// </summary>
    /// <returns>A new instance of <see cref="IndexDouble4"/> with every component 1.0</returns>
    public static IndexDouble4 One()
    {
      return new IndexDouble4( 1.0, 1.0, 1.0, 1.0 );
    }
    #endregion

    #region Equals, ToString
    /// <summary>
    /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    public override bool Equals( Object obj )
    {
      // A null obj, or one of another type, gives false.
      IndexDouble4 objDouble4 = obj as IndexDouble4;
      // compare the other components in a valid instance.
      return ( null != objDouble4 ) && this.Equals( objDouble4 );
    }

    /// <summary>
    /// Determines whether the specified <see cref="IndexDouble4"/> is equal to this instance.
    /// </summary>
    /// <param name="obj">The <see cref="IndexDouble4"/> to compare with this instance.</param>
    /// <returns>
    /// 	<c>true</c> if the specified <see cref="IndexDouble4"/> is equal to this instance; otherwise, <c>false</c>.
    /// </returns>
    private bool Equals( IndexDouble4 obj )
    {
      // instance should not be null
      if ( object.ReferenceEquals( obj, null ) )
        return false;

      return System.Double.Equals( obj.i, this.i ) &&
             System.Double.Equals( obj.j, this.j ) &&
             System.Double.Equals( obj.k, this.k ) &&
             System.Double.Equals( obj.l, this.l );
    }

    /// <summary>
    /// Calculates a hash code for the instance of <see cref="IndexDouble4"/>.
    /// </summary>
    /// <returns>
    /// A hash code for the current <see cref="T:IndexDouble4"></see>.
    /// </returns>
    public override int GetHashCode()
    {
      return Algorithm.Hasher(
        this.i.GetHashCode(),
        this.j.GetHashCode(),
        this.k.GetHashCode(),
        this.l.GetHashCode() );
    }

    /// <summary>
    /// Converts this instance to a string of format i:j:k:l
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"></see> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      // The invariant culture makes the i:j:k:l text independent of the thread culture.
      return string.Format( CultureInfo.InvariantCulture, "{0}:{1}:{2}:{3}", this.i, this.j, this.k, this.l );
    }
    #endregion

    #region ToIndex4 Conversion methods
    /// <summary>
    /// Converts  this instance to a Index4 instance.
    /// </summary>
    /// <returns>A new instance of <see cref="Index4"/></returns>
    public Index4 ToIndex4()
    {
      return ToIndex4( RoundingMethod.Nearest );
    }

    /// <summary>
    /// Converts this instance to a new instance of <see cref="Index4"/>
    /// </summary>
    /// <param name="rounding">The rounding method.</param>
    /// <returns>A new instance of <see cref="Index4"/> with each component rounded appropiately.</returns>
    public Index4 ToIndex4( RoundingMethod rounding )
    {
      switch ( rounding )
      {
        case RoundingMethod.Floor:
          // Floor rounds toward negative infinity on each of the four components independently.
          return new Index4( (int)Math.Floor( this.i ), (int)Math.Floor( this.j ), (int)Math.Floor( this.k ), (int)Math.Floor( this.l ) );
        case RoundingMethod.Ceiling:
          // Ceiling rounds toward positive infinity on each component.
          return new Index4( (int)Math.Ceiling( this.i ), (int)Math.Ceiling( this.j ), (int)Math.Ceiling( this.k ), (int)Math.Ceiling( this.l ) );
        default: // include RoundingMethod.Nearest
          // Math.Round without a MidpointRounding argument rounds halves to the even neighbour, so
          // -2.5 becomes -2. Any RoundingMethod other than Floor and Ceiling lands here.
          return new Index4( (int)Math.Round( this.i ), (int)Math.Round( this.j ), (int)Math.Round( this.k ), (int)Math.Round( this.l ) );
      }
    }
    #endregion

    #region Static Methods
    /// <summary>
    /// Returns the sum of i, j, k and l components
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <returns>A double with the sum of i, j, k and l components</returns>
    public static Double Sum( IndexDouble4 p1 )
    {
      return p1.i + p1.j + p1.k + p1.l;
    }

    /// <summary>
    /// Returns the product of i, j, k and l components
    /// </summary>
    /// <param name="p1">The instance.</param>
    /// <returns>A double with the product of i, j, k and l component</returns>
    public static Double Product( IndexDouble4 p1 )
    {
      return p1.i * p1.j * p1.k * p1.l;
    }

    /// <summary>
    /// Returns the dot product of the two given instances of <see cref="IndexDouble4"/>.
    /// </summary>
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A double with the dot product of all 4 elements of the two instances</returns>
    public static Double Dot( IndexDouble4 p1, IndexDouble4 p2 )
    {
      return p1.i * p2.i + p1.j * p2.j + p1.k * p2.k + p1.l * p2.l;
    }

    /// <summary>
    /// Returns a instance of <see cref="IndexDouble4"/> with minimum of every component of 
    /// two instances of <see cref="IndexDouble4"/> given.
    /// </summary>    
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>    
    /// <returns>A new instance with the minimum of every dimension from given 
    /// instances of <see cref="IndexDouble4"/></returns>
    public static IndexDouble4 Min( IndexDouble4 p1, IndexDouble4 p2 )
    {
      ArgumentValidation.CheckForNullReference( p1, "p1" );
      ArgumentValidation.CheckForNullReference( p2, "p2" );
      // Each dimension is taken separately, so the result may match neither input.
      return new IndexDouble4( Math.Min( p1.I, p2.I ),
                               Math.Min( p1.J, p2.J ),
                               Math.Min( p1.K, p2.K ),
                               Math.Min( p1.l, p2.l ) );
    }


    /// <summary>
    /// Returns a instance of <see cref="IndexDouble4"/> with maximum of every component of 
    /// two instances of <see cref="IndexDouble4"/> given.
    /// </summary>    
    /// <param name="p1">The first instance.</param>
    /// <param name="p2">The second instance.</param>
    /// <returns>A new instance with the maximum of every dimension from given 
    /// instances of <see cref="IndexDouble4"/></returns>
    public static IndexDouble4 Max( IndexDouble4 p1, IndexDouble4 p2 )
    {
      ArgumentValidation.CheckForNullReference( p1, "p1" );
      ArgumentValidation.CheckForNullReference( p2, "p2" );
      return new IndexDouble4( Math.Max( p1.I, p2.I ),
                               Math.Max( p1.J, p2.J ),
                               Math.Max( p1.K, p2.K ),
                               Math.Max( p1.l, p2.l ) );
    }
    #endregion
  }
  #endregion IndexDouble4
  //--------------------------------------------------------------------------


}
