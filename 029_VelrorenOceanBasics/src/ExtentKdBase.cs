using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml.Serialization;

using Velroren.Ocean.Core;

namespace Velroren.Ocean.Basics
{
    /// <summary>
    /// Box of index ranges, one Extent per dimension. The dimension count is fixed by the array
    /// length at construction; the indexers replace entries but never resize.
    /// </summary>
    [Serializable()]
    public abstract class ExtentKdBase : IEnumerable, ICloneable
    {
        private readonly Extent[] extents;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtentKdBase"/> class.
        /// </summary>
        /// <remarks>For serialization</remarks>
        protected ExtentKdBase()
        {
            // Zero dimensions, so ToString prints the empty resource and KdSize is 0.
            this.extents = new Extent[0];
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtentKdBase"/> class.
        /// </summary>
        /// <param name="nDims">The n dims.</param>
        protected ExtentKdBase(int nDims)
            : this(nDims, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtentKdBase"/> class.
        /// </summary>
        /// <param name="rhs">The RHS.</param>
        protected ExtentKdBase(ExtentKdBase rhs)
            : this(rhs.DimensionCount, rhs.extents)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtentKdBase"/> class.
        /// </summary>
        /// <param name="nDims">The n dims.</param>
        /// <param name="ext">The ext.</param>
        protected ExtentKdBase(int nDims, Extent[] ext)
        {
            this.extents = new Extent[nDims];
            int n = ext != null ? ext.Length : 0;
            for (int i = 0; i < nDims; i++)
            {
                // Supplied entries beyond nDims are ignored, and missing ones become a default
                // Extent. Supplied entries are stored through their Clone().
                this.extents[i] = (i < n) ? (Extent)ext[i].Clone() : new Extent();
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Velroren.Ocean.Basics.Extent"/> at the specified index.
        /// </summary>
		[SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
        public Extent this[int index]
        {
            get
            {
                return this.extents[index];
            }
            set
            {
                // Unlike the constructors, the setter stores the given Extent as is, without
                // cloning.
                this.extents[index] = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Velroren.Ocean.Basics.Extent"/> of the specified dimension.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers")]
        public Extent this[Dimension dim]
        {
            get
            {
                // The enum value is the array position; a value outside 0..DimensionCount-1 throws
                // IndexOutOfRangeException.
                return this.extents[(int)dim];
            }
            set
            {
                this.extents[(int)dim] = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
        /// </summary>
        /// <returns>A <see cref="String"/> that represents the current <see cref="Object"/>.</returns>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Object")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        public override String ToString()
        {
            StringBuilder builder = new StringBuilder();
            if (this.DimensionCount == 0)
            {
                builder.Append(Resources.empty);
            }
            else
            {
                // For three dimensions this gives "[e0, e1, e2]", with the last entry closing the
                // bracket.
                builder.Append('[');
                for (int i = 0; i < this.DimensionCount - 1; i++)
                {
                    builder.AppendFormat("{0}, ", this.extents[i]);
                }
                builder.AppendFormat("{0}]", this.extents[this.DimensionCount - 1]);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Gets the number of dims.
        /// </summary>
        /// <value>The n dims.</value>
        public int DimensionCount
        {
            get
            {
                return this.extents.Length;
            }
        }

        public long KdSize
        {
            get
            {
                // With no dimensions the size is 0 rather than the empty product 1, so IsEmpty
                // holds.
                if (this.extents.Length == 0)
                {
                    return 0;
                }

                // Product of all lengths in long, e.g. lengths 3, 4 and 5 give 60; any zero-length
                // dimension gives 0.
                long size = 1;
                foreach (Extent extent in this.extents)
                {
                    size *= extent.Length;
                }

                return size;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return KdSize == 0;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public override bool Equals(Object obj)
        {
            bool b = false;
            ExtentKdBase rhs = obj as ExtentKdBase;
            if ((Object)rhs != null)
            {
                int n = DimensionCount;
                // Equal only with the same dimension count and pairwise equal extents, compared
                // through Extent's == operator. The derived type is not compared.
                b = (n == rhs.DimensionCount);
                for (int i = 0; b && i < n; i++)
                {
                    b = (this.extents[i] == rhs.extents[i]);
                }
            }
            return b;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public override int GetHashCode()
        {
            int hashCode = 0;

            foreach (Extent extent in this.extents)
            {
                // Folds the hashes in dimension order, so the same extents in another order
                // usually hash differently.
                hashCode = Algorithm.Hasher(hashCode, extent.GetHashCode());
            }

            return hashCode;
        }

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        public IEnumerator GetEnumerator()
        {
            // Yields the stored Extent objects themselves, in dimension order.
            return this.extents.GetEnumerator();
        }

        public abstract Object Clone();

        public static bool operator ==(ExtentKdBase lhs, ExtentKdBase rhs)
        {
            // The reference check covers both sides being null; a null lhs with a non-null rhs
            // gives false.
            return ((Object)lhs == (Object)rhs) || ((Object)lhs != null && lhs.Equals(rhs));
        }

        public static bool operator !=(ExtentKdBase lhs, ExtentKdBase rhs)
        {
            return !(lhs == rhs);
        }
        
        protected static void Intersection(ExtentKdBase lhs, ExtentKdBase rhs, ExtentKdBase result)
        {
            ArgumentValidation.CheckForNullReference(lhs, "lhs");
            ArgumentValidation.CheckForNullReference(rhs, "rhs");
            ArgumentValidation.CheckForNullReference(result, "result");
            
            // We only handle the intersection of common dims.
            int commonDims = System.Math.Min(lhs.DimensionCount, rhs.DimensionCount);
            for (int i = 0; i < commonDims; i++)
            {
                // result must have at least commonDims dimensions or the indexer throws. Its later
                // dimensions are left unchanged.
                result[i] = lhs[i].Intersection(rhs[i]);
            }
        }
    }
}
