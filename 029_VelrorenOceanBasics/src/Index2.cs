/*
 * Holds a mutable pair of integer components i and j, with component-wise arithmetic, sign tests
 * and conversions to and from int arrays, Index3, Index4 and IndexDouble2. Every arithmetic
 * operator builds a new instance from its operands' fields. The named static methods (Add,
 * Subtract, Multiply, Divide, Negate) forward to those operators. Equality compares component
 * values rather than references, and GetHashCode hashes the same two fields, so equal pairs give
 * equal hash codes. I, J and the indexer all read and write the same two fields.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Velroren.Ocean.Core;

namespace Velroren.Ocean.Basics
{
    /// <summary>
    /// Sealed reference type, so a variable can be null; the operators and conversions below handle
    /// null only where they say so. TypeConverterAttribute directs component-model callers to
    /// Index2TypeConverter.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(Index2TypeConverter))]
    public sealed class Index2 : ICloneable
    {
        private int i;
        private int j;


        public Index2(int i, int j)
        {
            this.i = i;
            this.j = j;
        }



        /// <summary>
        /// Leaves both components at the int default of 0, the same value that Zero() returns.
        /// </summary>
        public Index2()
        {
            
        }


        /// <summary>
        /// Copies the two ints, so the new instance shares no state with rhs; rhs must not be null.
        /// </summary>
        public Index2(Index2 rhs)
        {
            i = rhs.i;
            j = rhs.j;
        }

        
        /// <summary>
        /// Returns an independent copy through the copy constructor; because the fields are plain
        /// ints, later writes to either object do not reach the other.
        /// </summary>
        public Object Clone()
        {
            return new Index2(this);
        }

        
        /// <summary>
        /// The casts to Object force a reference comparison and keep the null test from calling
        /// this operator again. With p1 null the result is true only when p2 is also null;
        /// otherwise the private Equals(Index2) compares both fields.
        /// </summary>
        public static bool operator == (Index2 p1, Index2 p2)
        {
            return (Object)p1 != null ? p1.Equals(p2) : (Object)p1 == (Object)p2;
        }

        
        /// <summary>
        /// Mirror of ==: null against null gives false, and null against a non-null instance gives
        /// true.
        /// </summary>
        public static bool operator != (Index2 p1, Index2 p2)
        {
            return (Object)p1 != null ? !p1.Equals(p2) : (Object)p1 != (Object)p2;
        }


        /// <summary>
        /// Component-wise sum, e.g. (1,2) + (3,-5) = (4,-3); both operands must be non-null because
        /// their fields are read directly.
        /// </summary>
        public static Index2 operator + (Index2 p1, Index2 p2)
        {
            return new Index2(p1.i + p2.i, p1.j + p2.j);
        }


        /// <summary>
        /// Adds the same scalar to each component: (1,2) + 3 = (4,5).
        /// </summary>
        public static Index2 operator + (Index2 p1, int val)
        {
            return new Index2(p1.i + val, p1.j + val);
        }


        public static Index2 operator + (int val, Index2 p1)
        {
            return new Index2(val + p1.i, val + p1.j);
        }


        public static Index2 operator - (Index2 p1, Index2 p2)
        {
            return new Index2(p1.i - p2.i, p1.j - p2.j);
        }


        public static Index2 operator - (Index2 p1, int val)
        {
            return new Index2(p1.i - val, p1.j - val);
        }


        /// <summary>
        /// With the scalar on the left, each component is subtracted from it: 10 - (3,4) = (7,6),
        /// whereas (3,4) - 10 = (-7,-6).
        /// </summary>
        public static Index2 operator - (int val, Index2 p1)
        {
            return new Index2(val - p1.i, val - p1.j);
        }


        public static Index2 operator - (Index2 p1)
        {
            return new Index2(-p1.i, -p1.j);
        }


        /// <summary>
        /// Component-wise product, not a dot product (Dot gives the scalar form): (2,3) * (4,5) =
        /// (8,15).
        /// </summary>
        public static Index2 operator * (Index2 p1, Index2 p2)
        {
            return new Index2(p1.i * p2.i, p1.j * p2.j);
        }


        public static Index2 operator * (Index2 p1, int val)
        {
            return new Index2(p1.i * val, p1.j * val);
        }


        public static Index2 operator * (int val, Index2 p1)
        {
            return new Index2(val * p1.i, val * p1.j);
        }


        /// <summary>
        /// Integer division per component truncates toward zero, so (7,-7) / (2,2) = (3,-3); any
        /// zero divisor component throws DivideByZeroException.
        /// </summary>
        public static Index2 operator / (Index2 p1, Index2 p2)
        {
            return new Index2(p1.i / p2.i, p1.j / p2.j);
        }


        public static Index2 operator / (Index2 p1, int val)
        {
            return new Index2(p1.i / val, p1.j / val);
        }


        /// <summary>
        /// Divides the scalar by each component: 12 / (5,3) = (2,4); a zero component throws
        /// DivideByZeroException.
        /// </summary>
        public static Index2 operator / (int val, Index2 p1)
        {
            return new Index2(val / p1.i, val / p1.j);
        }


        /// <summary>
        /// Each named method from here to Divide returns exactly what the matching operator
        /// returns.
        /// </summary>
        public static Index2 Add(Index2 p1, Index2 p2)
        {
            return p1 + p2;
        }

        
        public static Index2 Add(Index2 p1, int val)
        {
            return p1 + val;
        }

        
        public static Index2 Add(int val, Index2 p1)
        {
            return val + p1;
        }


        public static Index2 Subtract(Index2 p1, Index2 p2)
        {
            return p1 - p2;
        }

        
        public static Index2 Subtract(Index2 p1, int val)
        {
            return p1 - val;
        }

        
        public static Index2 Subtract(int val, Index2 p1)
        {
            return val - p1;
        }

        
        public static Index2 Negate(Index2 p1)
        {
            return -p1;
        }

        
        public static Index2 Multiply(Index2 p1, Index2 p2)
        {
            return p1 * p2;
        }

        
        public static Index2 Multiply(Index2 p1, int val)
        {
            return p1 * val;
        }

        
        public static Index2 Multiply(int val, Index2 p1)
        {
            return val * p1;
        }


        public static Index2 Divide(Index2 p1, Index2 p2)
        {
            return p1 / p2;
        }

        
        public static Index2 Divide(Index2 p1, int val)
        {
            return p1 / val;
        }

        
        public static Index2 Divide(int val, Index2 p1)
        {
            return val / p1;
        }


        /// <summary>
        /// Position 0 maps to i and 1 to j; any other position, negatives included, throws
        /// ArgumentOutOfRangeException from both get and set. The setter changes this instance in
        /// place.
        /// </summary>
        public int this[int pos]
        {
            get
            {
                switch (pos)
                {
                    case 0:
                        return i;
                    case 1:
                        return j;
                    default:
                        throw new ArgumentOutOfRangeException("pos");
                }
            }
            set
            {
                switch (pos)
                {
                    case 0:
                        i = value;
                        break;
                    case 1:
                        j = value;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("pos");
                }
            }
        }


        /// <summary>
        /// Being implicit, this lets an Index2 be passed where an int[] is expected. Each call
        /// allocates a new two-element array, so writes to the array do not reach the instance.
        /// </summary>
        public static implicit operator int[](Index2 arg)
        {
            return new[] { arg.i, arg.j };
        }


        /// <summary>
        /// Expects a non-null array of exactly two elements, otherwise InvalidCastException;
        /// element 0 becomes i and element 1 becomes j.
        /// </summary>
        public static explicit operator Index2(int[] arg)
        {
            if (arg.Length != 2)
            {
                throw new InvalidCastException();
            }
            return new Index2(arg[0], arg[1]);
        }


        public static explicit operator Index2(Index3 arg)
        {
            return arg != (Index3)null ? new Index2(arg.I, arg.J) : null;
        }


        public static explicit operator Index2(Index4 arg)
        {
            return arg != (Index4)null ? new Index2(arg.I, arg.J) : null;
        }

        /// <summary>
        /// Null stays null; a non-null value is converted by IndexDouble2.ToIndex2.
        /// </summary>
        public static explicit operator Index2(IndexDouble2 arg)
        {
            return arg != (IndexDouble2)null ? arg.ToIndex2() : null;
        }


        #region Properties.
        public int I
        {
            get
            {
                return i;
            }
            set
            {
                i = value;
            }
        }

        public int J
        {
            get
            {
                return j;
            }
            set
            {
                j = value;
            }
        }
        #endregion


        /// <summary>
        /// The sign tests require every component to meet the condition, so they are not
        /// complements: (0,5) is neither IsAllZero nor IsAllNonZero, and (-1,2) is neither
        /// IsAllNegative nor IsAllNonNegative.
        /// </summary>
        public bool IsAllNegative()
        {
            return i < 0 && j < 0;
        }

        
        public bool IsAllNonPositive()
        {
            return i <= 0 && j <= 0;
        }


        public bool IsAllZero()
        {
            return i == 0 && j == 0;
        }

        
        public bool IsAllNonNegative()
        {
            return i >= 0 && j >= 0;
        }


        public bool IsAllPositive()
        {
            return i > 0 && j > 0;
        }

        
        public bool IsAllNonZero()
        {
            return i != 0 && j != 0;
        }


        /// <summary>
        /// Returns a fresh instance on each call, so a caller may modify the result without
        /// affecting other callers.
        /// </summary>
        public static Index2 Zero()
        {
            return new Index2(0, 0);
        }

        
        public static Index2 One()
        {
            return new Index2(1, 1);
        }


        #region Equality.
        /// <summary>
        /// Null and non-Index2 objects fail the as cast and yield false; the != check goes through
        /// the overloaded operator before the field comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            Index2 o = obj as Index2;
            return o != (Index2)null && Equals(o);
        }

        /// <summary>
        /// Inside the operators, p1.Equals(p2) picks this private overload because its Index2
        /// parameter is a closer match than object.
        /// </summary>
        private bool Equals(Index2 obj)
        {
            return (Object)obj != null && (obj.i.Equals(i) && obj.j.Equals(j));
        }

        public override int GetHashCode()
        {
            return Algorithm.Hasher(i.GetHashCode(), j.GetHashCode());
        }
        #endregion


        #region Conversion to a string.
        /// <summary>
        /// Invariant culture keeps locale formatting out of the text, e.g. (3,-4) becomes "3:-4".
        /// </summary>
        public override String ToString()
        {
            return String.Format(CultureInfo.InvariantCulture,
                                 "{0}:{1}", i, j);
        }
        #endregion


        #region Conversion to another type
        public IndexDouble2 ToIndexDouble2()
        {
            return new IndexDouble2(i, j);
        }
        #endregion


        #region Helper methods.
        /// <summary>
        /// Sum, Product and Dot read the fields directly without a null check. Product of (3,-4) is
        /// -12, and Dot((1,2),(3,4)) = 1*3 + 2*4 = 11.
        /// </summary>
        public static int Sum(Index2 p1) { return p1.i + p1.j; }


        public static int Product(Index2 p1) { return p1.i * p1.j; }


        public static int Dot(Index2 p1, Index2 p2) { return p1.i * p2.i + p1.j * p2.j; }


        /// <summary>
        /// Takes the minimum per component, so the result can match neither input: Min((1,5),(3,2))
        /// = (1,2). Both arguments are checked for null before any field is read.
        /// </summary>
        public static Index2 Min(Index2 p1, Index2 p2)
        {
            ArgumentValidation.CheckForNullReference(p1, "p1");
            ArgumentValidation.CheckForNullReference(p2, "p2");

            return new Index2
            (
                Math.Min(p1.I, p2.I),
                Math.Min(p1.J, p2.J)
            );
        }


        /// <summary>
        /// Same as Min but with Math.Max: Max((1,5),(3,2)) = (3,5).
        /// </summary>
        public static Index2 Max(Index2 p1, Index2 p2)
        {
            ArgumentValidation.CheckForNullReference(p1, "p1");
            ArgumentValidation.CheckForNullReference(p2, "p2");

            return new Index2
            (
                Math.Max(p1.I, p2.I),
                Math.Max(p1.J, p2.J)
            );
        }
        #endregion
    }
}
