/*
 * Holds a mutable triple of integer components i, j and k, with component-wise arithmetic, sign
 * tests and conversions to and from int arrays, Index2, Index4 and IndexDouble3. Every operator
 * returns a new instance built from the operands' fields and never changes an operand. The named
 * static methods forward to the operators. Equality and GetHashCode both work on the three field
 * values, so equal triples hash alike. I, J, K and the indexer all read and write the same three
 * fields.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Velroren.Ocean.Core;

namespace Velroren.Ocean.Basics
{
    /// <summary>
    /// Sealed reference type, so instances may be null. TypeConverterAttribute directs
    /// component-model callers to Index3TypeConverter.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(Index3TypeConverter))]
    public sealed class Index3 : ICloneable
    {
        private int i;
        private int j;
        private int k;


        public Index3(int i, int j, int k)
        {
            this.i = i;
            this.j = j;
            this.k = k;
        }



        /// <summary>
        /// All three components start at the int default of 0, matching Zero().
        /// </summary>
        public Index3()
        {
            
        }


        /// <summary>
        /// Copies the three ints field by field; rhs must not be null, and the copy shares no state
        /// with it.
        /// </summary>
        public Index3(Index3 rhs)
        {
            i = rhs.i;
            j = rhs.j;
            k = rhs.k;
        }

        
        /// <summary>
        /// Returns an independent copy made by the copy constructor; later writes to either object
        /// do not reach the other.
        /// </summary>
        public Object Clone()
        {
            return new Index3(this);
        }

        
        /// <summary>
        /// The Object casts make the null tests reference comparisons and keep this operator from
        /// recursing. A null p1 equals only a null p2; otherwise the fields are compared by the
        /// private Equals(Index3).
        /// </summary>
        public static bool operator == (Index3 p1, Index3 p2)
        {
            return (Object)p1 != null ? p1.Equals(p2) : (Object)p1 == (Object)p2;
        }

        
        /// <summary>
        /// Mirror of ==: null against null gives false, null against a non-null instance gives
        /// true.
        /// </summary>
        public static bool operator != (Index3 p1, Index3 p2)
        {
            return (Object)p1 != null ? !p1.Equals(p2) : (Object)p1 != (Object)p2;
        }


        /// <summary>
        /// Component-wise sum: (1,2,3) + (4,5,6) = (5,7,9). Operands are dereferenced directly, so
        /// neither may be null.
        /// </summary>
        public static Index3 operator + (Index3 p1, Index3 p2)
        {
            return new Index3(p1.i + p2.i, p1.j + p2.j, p1.k + p2.k);
        }


        public static Index3 operator + (Index3 p1, int val)
        {
            return new Index3(p1.i + val, p1.j + val, p1.k + val);
        }


        /// <summary>
        /// Scalar addition is symmetric: 2 + (1,2,3) and (1,2,3) + 2 both give (3,4,5).
        /// </summary>
        public static Index3 operator + (int val, Index3 p1)
        {
            return new Index3(val + p1.i, val + p1.j, val + p1.k);
        }


        public static Index3 operator - (Index3 p1, Index3 p2)
        {
            return new Index3(p1.i - p2.i, p1.j - p2.j, p1.k - p2.k);
        }


        public static Index3 operator - (Index3 p1, int val)
        {
            return new Index3(p1.i - val, p1.j - val, p1.k - val);
        }


        /// <summary>
        /// The scalar is the minuend for every component: 10 - (1,2,3) = (9,8,7).
        /// </summary>
        public static Index3 operator - (int val, Index3 p1)
        {
            return new Index3(val - p1.i, val - p1.j, val - p1.k);
        }


        public static Index3 operator - (Index3 p1)
        {
            return new Index3(-p1.i, -p1.j, -p1.k);
        }


        /// <summary>
        /// Multiplies matching components, not a dot or cross product: (1,2,3) * (4,5,6) =
        /// (4,10,18).
        /// </summary>
        public static Index3 operator * (Index3 p1, Index3 p2)
        {
            return new Index3(p1.i * p2.i, p1.j * p2.j, p1.k * p2.k);
        }


        public static Index3 operator * (Index3 p1, int val)
        {
            return new Index3(p1.i * val, p1.j * val, p1.k * val);
        }


        public static Index3 operator * (int val, Index3 p1)
        {
            return new Index3(val * p1.i, val * p1.j, val * p1.k);
        }


        /// <summary>
        /// Integer division per component truncates toward zero: (9,-9,5) / (2,2,5) = (4,-4,1). A
        /// zero divisor component throws DivideByZeroException.
        /// </summary>
        public static Index3 operator / (Index3 p1, Index3 p2)
        {
            return new Index3(p1.i / p2.i, p1.j / p2.j, p1.k / p2.k);
        }


        public static Index3 operator / (Index3 p1, int val)
        {
            return new Index3(p1.i / val, p1.j / val, p1.k / val);
        }


        /// <summary>
        /// Divides the scalar by each component: 30 / (4,5,7) = (7,6,4); any zero component throws
        /// DivideByZeroException.
        /// </summary>
        public static Index3 operator / (int val, Index3 p1)
        {
            return new Index3(val / p1.i, val / p1.j, val / p1.k);
        }


        /// <summary>
        /// Each named method from here to Divide returns exactly what the matching operator
        /// returns.
        /// </summary>
        public static Index3 Add(Index3 p1, Index3 p2)
        {
            return p1 + p2;
        }

        
        public static Index3 Add(Index3 p1, int val)
        {
            return p1 + val;
        }

        
        public static Index3 Add(int val, Index3 p1)
        {
            return val + p1;
        }


        public static Index3 Subtract(Index3 p1, Index3 p2)
        {
            return p1 - p2;
        }

        
        public static Index3 Subtract(Index3 p1, int val)
        {
            return p1 - val;
        }

        
        public static Index3 Subtract(int val, Index3 p1)
        {
            return val - p1;
        }

        
        public static Index3 Negate(Index3 p1)
        {
            return -p1;
        }

        
        public static Index3 Multiply(Index3 p1, Index3 p2)
        {
            return p1 * p2;
        }

        
        public static Index3 Multiply(Index3 p1, int val)
        {
            return p1 * val;
        }

        
        public static Index3 Multiply(int val, Index3 p1)
        {
            return val * p1;
        }


        public static Index3 Divide(Index3 p1, Index3 p2)
        {
            return p1 / p2;
        }

        
        public static Index3 Divide(Index3 p1, int val)
        {
            return p1 / val;
        }

        
        public static Index3 Divide(int val, Index3 p1)
        {
            return val / p1;
        }


        /// <summary>
        /// Positions 0, 1 and 2 map to i, j and k; any other position throws
        /// ArgumentOutOfRangeException in both get and set. The setter changes this instance in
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
                    case 2:
                        return k;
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
                    case 2:
                        k = value;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("pos");
                }
            }
        }


        /// <summary>
        /// Implicit conversion; each call allocates a new three-element array, so writes to it do
        /// not reach the instance.
        /// </summary>
        public static implicit operator int[](Index3 arg)
        {
            return new[] { arg.i, arg.j, arg.k };
        }


        /// <summary>
        /// Expects a non-null array of exactly three elements, otherwise InvalidCastException;
        /// elements 0, 1 and 2 become i, j and k.
        /// </summary>
        public static explicit operator Index3(int[] arg)
        {
            if (arg.Length != 3)
            {
                throw new InvalidCastException();
            }
            return new Index3(arg[0], arg[1], arg[2]);
        }


        /// <summary>
        /// Widens an Index2 by setting K to 0, so (4,5) becomes (4,5,0); a null Index2 gives null.
        /// </summary>
        public static explicit operator Index3(Index2 arg)
        {
            return arg != (Index2)null ? new Index3(arg.I, arg.J, 0) : null;
        }


        /// <summary>
        /// Keeps I, J and K and drops L; a null Index4 gives null.
        /// </summary>
        public static explicit operator Index3(Index4 arg)
        {
            return arg != (Index4)null ? new Index3(arg.I, arg.J, arg.K) : null;
        }

        /// <summary>
        /// Null stays null; a non-null value is converted by IndexDouble3.ToIndex3.
        /// </summary>
        public static explicit operator Index3(IndexDouble3 arg)
        {
            return arg != (IndexDouble3)null ? arg.ToIndex3() : null;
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

        public int K
        {
            get
            {
                return k;
            }
            set
            {
                k = value;
            }
        }
        #endregion


        /// <summary>
        /// Each sign test needs all three components to meet the condition; (0,1,2) passes
        /// IsAllNonNegative but fails both IsAllPositive and IsAllZero.
        /// </summary>
        public bool IsAllNegative()
        {
            return i < 0 && j < 0 && k < 0;
        }

        
        public bool IsAllNonPositive()
        {
            return i <= 0 && j <= 0 && k <= 0;
        }


        public bool IsAllZero()
        {
            return i == 0 && j == 0 && k == 0;
        }

        
        public bool IsAllNonNegative()
        {
            return i >= 0 && j >= 0 && k >= 0;
        }


        public bool IsAllPositive()
        {
            return i > 0 && j > 0 && k > 0;
        }

        
        public bool IsAllNonZero()
        {
            return i != 0 && j != 0 && k != 0;
        }


        /// <summary>
        /// A fresh instance per call, so modifying the result affects no other caller.
        /// </summary>
        public static Index3 Zero()
        {
            return new Index3(0, 0, 0);
        }

        
        public static Index3 One()
        {
            return new Index3(1, 1, 1);
        }


        #region Equality.
        /// <summary>
        /// Null and non-Index3 arguments fail the as cast and give false; the != check runs the
        /// overloaded operator before the field comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            Index3 o = obj as Index3;
            return o != (Index3)null && Equals(o);
        }

        /// <summary>
        /// p1.Equals(p2) in the operators binds to this private overload because Index3 is a closer
        /// match than object.
        /// </summary>
        private bool Equals(Index3 obj)
        {
            return (Object)obj != null && (obj.i.Equals(i) && obj.j.Equals(j) && obj.k.Equals(k));
        }

        /// <summary>
        /// The hash reads the live field values, so I, J and K must not change while the instance
        /// is a key in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return Algorithm.Hasher(i.GetHashCode(), j.GetHashCode(), k.GetHashCode());
        }
        #endregion


        #region Conversion to a string.
        /// <summary>
        /// Invariant culture keeps the text independent of locale: (1,-2,3) becomes "1:-2:3".
        /// </summary>
        public override String ToString()
        {
            return String.Format(CultureInfo.InvariantCulture,
                                 "{0}:{1}:{2}", i, j, k);
        }
        #endregion


        #region Conversion to another type
        /// <summary>
        /// Each int component is passed unchanged to the IndexDouble3 constructor.
        /// </summary>
        public IndexDouble3 ToIndexDouble3()
        {
            return new IndexDouble3(i, j, k);
        }
        #endregion


        #region Helper methods.
        /// <summary>
        /// Sum, Product and Dot read the fields without a null check. Product((2,3,4)) = 24 and
        /// Dot((1,2,3),(4,5,6)) = 4 + 10 + 18 = 32.
        /// </summary>
        public static int Sum(Index3 p1) { return p1.i + p1.j + p1.k; }


        public static int Product(Index3 p1) { return p1.i * p1.j * p1.k; }


        public static int Dot(Index3 p1, Index3 p2) { return p1.i * p2.i + p1.j * p2.j + p1.k * p2.k; }


        /// <summary>
        /// Takes the minimum per component after checking both arguments for null:
        /// Min((1,8,3),(4,2,6)) = (1,2,3), which matches neither input.
        /// </summary>
        public static Index3 Min(Index3 p1, Index3 p2)
        {
            ArgumentValidation.CheckForNullReference(p1, "p1");
            ArgumentValidation.CheckForNullReference(p2, "p2");

            return new Index3
            (
                Math.Min(p1.I, p2.I),
                Math.Min(p1.J, p2.J),
                Math.Min(p1.K, p2.K)
            );
        }


        /// <summary>
        /// Per-component maximum with the same null checks: Max((1,8,3),(4,2,6)) = (4,8,6).
        /// </summary>
        public static Index3 Max(Index3 p1, Index3 p2)
        {
            ArgumentValidation.CheckForNullReference(p1, "p1");
            ArgumentValidation.CheckForNullReference(p2, "p2");

            return new Index3
            (
                Math.Max(p1.I, p2.I),
                Math.Max(p1.J, p2.J),
                Math.Max(p1.K, p2.K)
            );
        }
        #endregion
    }
}
