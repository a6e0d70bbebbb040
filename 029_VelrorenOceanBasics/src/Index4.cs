/*
 * Holds a mutable quadruple of integer components i, j, k and l, with component-wise arithmetic,
 * sign tests and conversions to and from int arrays, Index2, Index3 and IndexDouble4. Each
 * operator computes a new instance from the operands' fields and leaves the operands unchanged.
 * The named static methods forward to those operators. Equality and GetHashCode are both based on
 * the four field values, so equal quadruples hash alike. I, J, K, L and the indexer all read and
 * write the same four fields.
 */
using System;
using System.ComponentModel;
using System.Globalization;

using Velroren.Ocean.Core;

namespace Velroren.Ocean.Basics
{
    /// <summary>
    /// Sealed reference type, so instances may be null. TypeConverterAttribute directs
    /// component-model callers to Index4TypeConverter.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(Index4TypeConverter))]
    public sealed class Index4 : ICloneable
    {
        private int i;
        private int j;
        private int k;
        private int l;


        public Index4(int i, int j, int k, int l)
        {
            this.i = i;
            this.j = j;
            this.k = k;
            this.l = l;
        }



        /// <summary>
        /// All four components start at the int default of 0, matching Zero().
        /// </summary>
        public Index4()
        {
            
        }


        /// <summary>
        /// Copies the four ints field by field; rhs must not be null, and the result shares no
        /// state with it.
        /// </summary>
        public Index4(Index4 rhs)
        {
            i = rhs.i;
            j = rhs.j;
            k = rhs.k;
            l = rhs.l;
        }

        
        /// <summary>
        /// Returns an independent copy made by the copy constructor, so later writes to either
        /// object do not reach the other.
        /// </summary>
        public Object Clone()
        {
            return new Index4(this);
        }

        
        /// <summary>
        /// The Object casts make the null tests reference comparisons rather than calls back into
        /// this operator. A null p1 equals only a null p2; otherwise the private Equals(Index4)
        /// compares all four fields.
        /// </summary>
        public static bool operator == (Index4 p1, Index4 p2)
        {
            return (Object)p1 != null ? p1.Equals(p2) : (Object)p1 == (Object)p2;
        }

        
        /// <summary>
        /// Mirror of ==: null against null gives false, null against a non-null instance gives
        /// true.
        /// </summary>
        public static bool operator != (Index4 p1, Index4 p2)
        {
            return (Object)p1 != null ? !p1.Equals(p2) : (Object)p1 != (Object)p2;
        }


        /// <summary>
        /// Component-wise sum: (1,2,3,4) + (10,20,30,40) = (11,22,33,44). Both operands are
        /// dereferenced directly and must be non-null.
        /// </summary>
        public static Index4 operator + (Index4 p1, Index4 p2)
        {
            return new Index4(p1.i + p2.i, p1.j + p2.j, p1.k + p2.k, p1.l + p2.l);
        }


        /// <summary>
        /// Adds the same scalar to every component: (1,2,3,4) + 1 = (2,3,4,5).
        /// </summary>
        public static Index4 operator + (Index4 p1, int val)
        {
            return new Index4(p1.i + val, p1.j + val, p1.k + val, p1.l + val);
        }


        public static Index4 operator + (int val, Index4 p1)
        {
            return new Index4(val + p1.i, val + p1.j, val + p1.k, val + p1.l);
        }


        public static Index4 operator - (Index4 p1, Index4 p2)
        {
            return new Index4(p1.i - p2.i, p1.j - p2.j, p1.k - p2.k, p1.l - p2.l);
        }


        public static Index4 operator - (Index4 p1, int val)
        {
            return new Index4(p1.i - val, p1.j - val, p1.k - val, p1.l - val);
        }


        /// <summary>
        /// The scalar is the minuend for each component: 5 - (1,2,3,4) = (4,3,2,1), the negation of
        /// (1,2,3,4) - 5.
        /// </summary>
        public static Index4 operator - (int val, Index4 p1)
        {
            return new Index4(val - p1.i, val - p1.j, val - p1.k, val - p1.l);
        }


        /// <summary>
        /// Negates each component: -(1,-2,0,3) = (-1,2,0,-3).
        /// </summary>
        public static Index4 operator - (Index4 p1)
        {
            return new Index4(-p1.i, -p1.j, -p1.k, -p1.l);
        }


        /// <summary>
        /// Multiplies matching components only: (1,2,3,4) * (2,2,2,2) = (2,4,6,8); Dot gives the
        /// summed form.
        /// </summary>
        public static Index4 operator * (Index4 p1, Index4 p2)
        {
            return new Index4(p1.i * p2.i, p1.j * p2.j, p1.k * p2.k, p1.l * p2.l);
        }


        public static Index4 operator * (Index4 p1, int val)
        {
            return new Index4(p1.i * val, p1.j * val, p1.k * val, p1.l * val);
        }


        public static Index4 operator * (int val, Index4 p1)
        {
            return new Index4(val * p1.i, val * p1.j, val * p1.k, val * p1.l);
        }


        /// <summary>
        /// Integer division per component truncates toward zero: (7,-7,8,1) / (2,2,3,2) =
        /// (3,-3,2,0). A zero divisor component throws DivideByZeroException.
        /// </summary>
        public static Index4 operator / (Index4 p1, Index4 p2)
        {
            return new Index4(p1.i / p2.i, p1.j / p2.j, p1.k / p2.k, p1.l / p2.l);
        }


        public static Index4 operator / (Index4 p1, int val)
        {
            return new Index4(p1.i / val, p1.j / val, p1.k / val, p1.l / val);
        }


        /// <summary>
        /// Divides the scalar by each component: 24 / (1,2,5,7) = (24,12,4,3); any zero component
        /// throws DivideByZeroException.
        /// </summary>
        public static Index4 operator / (int val, Index4 p1)
        {
            return new Index4(val / p1.i, val / p1.j, val / p1.k, val / p1.l);
        }


        /// <summary>
        /// Each named method from here to Divide returns exactly what the matching operator
        /// returns.
        /// </summary>
        public static Index4 Add(Index4 p1, Index4 p2)
        {
            return p1 + p2;
        }

        
        public static Index4 Add(Index4 p1, int val)
        {
            return p1 + val;
        }

        
        public static Index4 Add(int val, Index4 p1)
        {
            return val + p1;
        }


        public static Index4 Subtract(Index4 p1, Index4 p2)
        {
            return p1 - p2;
        }

        
        public static Index4 Subtract(Index4 p1, int val)
        {
            return p1 - val;
        }

        
        public static Index4 Subtract(int val, Index4 p1)
        {
            return val - p1;
        }

        
        public static Index4 Negate(Index4 p1)
        {
            return -p1;
        }

        
        public static Index4 Multiply(Index4 p1, Index4 p2)
        {
            return p1 * p2;
        }

        
        public static Index4 Multiply(Index4 p1, int val)
        {
            return p1 * val;
        }

        
        public static Index4 Multiply(int val, Index4 p1)
        {
            return val * p1;
        }


        public static Index4 Divide(Index4 p1, Index4 p2)
        {
            return p1 / p2;
        }

        
        public static Index4 Divide(Index4 p1, int val)
        {
            return p1 / val;
        }

        
        public static Index4 Divide(int val, Index4 p1)
        {
            return val / p1;
        }


        /// <summary>
        /// Positions 0 to 3 map to i, j, k and l; anything else throws ArgumentOutOfRangeException
        /// in both get and set. The setter changes this instance in place.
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
                    case 3:
                        return l;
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
                    case 3:
                        l = value;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("pos");
                }
            }
        }


        /// <summary>
        /// Implicit conversion; each call allocates a new four-element array, so writes to it do
        /// not reach the instance.
        /// </summary>
        public static implicit operator int[](Index4 arg)
        {
            return new[] { arg.i, arg.j, arg.k, arg.l };
        }


        /// <summary>
        /// Expects a non-null array of exactly four elements, otherwise InvalidCastException;
        /// elements 0 to 3 become i, j, k and l in that order.
        /// </summary>
        public static explicit operator Index4(int[] arg)
        {
            if (arg.Length != 4)
            {
                throw new InvalidCastException();
            }
            return new Index4(arg[0], arg[1], arg[2], arg[3]);
        }


        /// <summary>
        /// Widens an Index2 by setting K and L to 0, so (4,5) becomes (4,5,0,0); a null Index2
        /// gives null.
        /// </summary>
        public static explicit operator Index4(Index2 arg)
        {
            return arg != (Index2)null ? new Index4(arg.I, arg.J, 0, 0) : null;
        }


        /// <summary>
        /// Widens an Index3 by setting L to 0; a null Index3 gives null.
        /// </summary>
        public static explicit operator Index4(Index3 arg)
        {
            return arg != (Index3)null ? new Index4(arg.I, arg.J, arg.K, 0) : null;
        }

        /// <summary>
        /// Null stays null; a non-null value is converted by IndexDouble4.ToIndex4.
        /// </summary>
        public static explicit operator Index4(IndexDouble4 arg)
        {
            return arg != (IndexDouble4)null ? arg.ToIndex4() : null;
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

        public int L
        {
            get
            {
                return l;
            }
            set
            {
                l = value;
            }
        }
        #endregion


        /// <summary>
        /// Each sign test requires all four components to meet the condition; (1,1,1,0) passes
        /// IsAllNonNegative but fails IsAllPositive, IsAllZero and IsAllNonZero.
        /// </summary>
        public bool IsAllNegative()
        {
            return i < 0 && j < 0 && k < 0 && l < 0;
        }

        
        public bool IsAllNonPositive()
        {
            return i <= 0 && j <= 0 && k <= 0 && l <= 0;
        }


        public bool IsAllZero()
        {
            return i == 0 && j == 0 && k == 0 && l == 0;
        }

        
        public bool IsAllNonNegative()
        {
            return i >= 0 && j >= 0 && k >= 0 && l >= 0;
        }


        public bool IsAllPositive()
        {
            return i > 0 && j > 0 && k > 0 && l > 0;
        }

        
        public bool IsAllNonZero()
        {
            return i != 0 && j != 0 && k != 0 && l != 0;
        }


        /// <summary>
        /// A fresh instance per call, so modifying the result affects no other caller.
        /// </summary>
        public static Index4 Zero()
        {
            return new Index4(0, 0, 0, 0);
        }

        
        public static Index4 One()
        {
            return new Index4(1, 1, 1, 1);
        }


        #region Equality.
        /// <summary>
        /// Null and non-Index4 arguments fail the as cast and give false; the != check runs the
        /// overloaded operator before the fields are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            Index4 o = obj as Index4;
            return o != (Index4)null && Equals(o);
        }

        /// <summary>
        /// p1.Equals(p2) in the operators binds to this private overload because Index4 is a closer
        /// match than object.
        /// </summary>
        private bool Equals(Index4 obj)
        {
            return (Object)obj != null && (obj.i.Equals(i) && obj.j.Equals(j) && obj.k.Equals(k) && obj.l.Equals(l));
        }

        /// <summary>
        /// The hash reads the live field values, so no component may change while the instance is a
        /// key in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            return Algorithm.Hasher(i.GetHashCode(), j.GetHashCode(), k.GetHashCode(), l.GetHashCode());
        }
        #endregion


        #region Conversion to a string.
        /// <summary>
        /// Invariant culture keeps the text independent of locale: (1,2,-3,4) becomes "1:2:-3:4".
        /// </summary>
        public override String ToString()
        {
            return String.Format(CultureInfo.InvariantCulture,
                         "{0}:{1}:{2}:{3}", i, j, k, l);
        }
        #endregion


        #region Conversion to another type
        /// <summary>
        /// Each int component is passed unchanged to the IndexDouble4 constructor.
        /// </summary>
        public IndexDouble4 ToIndexDouble4()
        {
            return new IndexDouble4(i, j, k, l);
        }
        #endregion


        #region Helper methods.
        /// <summary>
        /// Sum and Product read the fields without a null check. Sum((1,2,3,4)) = 10 and
        /// Product((1,2,3,4)) = 24.
        /// </summary>
        public static int Sum(Index4 p1) { return p1.i + p1.j + p1.k + p1.l; }


        public static int Product(Index4 p1) { return p1.i * p1.j * p1.k * p1.l; }


        /// <summary>
        /// Checks both arguments for null, then sums the component products:
        /// Dot((1,2,3,4),(5,6,7,8)) = 5 + 12 + 21 + 32 = 70.
        /// </summary>
        public static int Dot(Index4 p1, Index4 p2)
        {
            ArgumentValidation.CheckForNullReference(p1, "p1");
            ArgumentValidation.CheckForNullReference(p2, "p2");

            return p1.i * p2.i + p1.j * p2.j + p1.k * p2.k + p1.l * p2.l;
        }


        /// <summary>
        /// Takes the minimum per component after the null checks; reading the l field gives the
        /// same value as the L property. Min((1,9,3,7),(4,2,6,0)) = (1,2,3,0).
        /// </summary>
        public static Index4 Min(Index4 p1, Index4 p2)
        {
            ArgumentValidation.CheckForNullReference(p1, "p1");
            ArgumentValidation.CheckForNullReference(p2, "p2");

            return new Index4
            (
                Math.Min(p1.I, p2.I),
                Math.Min(p1.J, p2.J),
                Math.Min(p1.K, p2.K),
                Math.Min(p1.l, p2.l)
            );
        }


        /// <summary>
        /// Per-component maximum with the same null checks: Max((1,9,3,7),(4,2,6,0)) = (4,9,6,7).
        /// </summary>
        public static Index4 Max(Index4 p1, Index4 p2)
        {
            ArgumentValidation.CheckForNullReference(p1, "p1");
            ArgumentValidation.CheckForNullReference(p2, "p2");

            return new Index4
            (
                Math.Max(p1.I, p2.I),
                Math.Max(p1.J, p2.J),
                Math.Max(p1.K, p2.K),
                Math.Max(p1.l, p2.l)
            );
        }
        #endregion
    }
}
