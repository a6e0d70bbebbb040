using System;

using Velroren.Ocean.Core;

namespace Velroren.Ocean.Basics
{
    /// <summary>
    /// Describes a 2 dimensional extent.
    /// </summary>
    [Serializable]
    public sealed class Extent2 : ExtentKdBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Extent2()
            : base(2)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="rhs">Right hand side.</param>
        public Extent2(Extent2 rhs)
            : base(rhs)
        {
        }

        /// <summary>
        /// Convenience constructor.
        /// </summary>
        /// <param name="rhs">Per dimension extent.</param>
        public Extent2(Extent[] rhs)
            : base(2, rhs)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="x">x dimension extent.</param>
        /// <param name="y">y dimension extent.</param>
        public Extent2(Extent x, Extent y)
            : this(new Extent[] { x, y })
        {
        }

        //! Construct the extent from begin and length size
        /*! Note that the size array gives a length, not an index size*/
        public Extent2(Index2 begin, Index2 size)
            : this(new Extent[] { new Extent(begin[0], size[0]), new Extent(begin[1], size[1]) })
        {
        }

        //! Construct the extent from begin, size and stride objects
        public Extent2(Index2 begin, Index2 size, Index2 stride)
            : this(new Extent[] {
                new Extent(begin[0], size[0], stride[0]),
                new Extent(begin[1], size[1], stride[1])
            })
        {
        }

        /// <summary>
        /// Return a clone.
        /// </summary>
        /// <returns>A clone.</returns>
        public override object Clone()
        {
            return new Extent2(this);
        }

        /// <summary>
        /// Calculate the intersection of the this and the given extent.
        /// </summary>
        /// <param name="other">The other extent.</param>
        /// <returns>The extent of the intersection.</returns>
        /// <remarks>
        /// The precondition returned extent has the same dimensionality
        /// as the minimum dimensionality of the extent objects.
        /// </remarks>
        public Extent2 Intersection(Extent2 other)
        {
            // The result starts as an empty 2-dimensional extent and is filled in place by the
            // static base routine, so callers always get a fresh object and neither operand is
            // modified.
            Extent2 result = new Extent2();
            // The static call resolves to the base class routine; both extents have two dimensions
            // here, so the minimum-dimensionality rule in the remarks has no effect.
            Extent2.Intersection(this, other, result);
            return result;
        }

        /// <summary>
        /// Create an extent object where the extent is strictly increasing in
        /// memory order.
        /// </summary>
        /// <param name="begin"> The index of the first element in the ExtentKd.</param>
        /// <param name="count"> Includes only those indexes that are an integer multiple of the stride value from the first index.</param>
        /// <param name="stride"> An array of the step sizes per dimension. </param>
        /// <returns>The increasing extent.</returns>
        /// <remarks>Require begin is not null and count and
        /// stride are the same dimensionality and the elements corresponding
        /// to dimension k of b are in {-1,0,1} x dimension k of s for all values
        /// of k.</remarks>
        public static Extent2 CreateIncreasing(Index2 begin, Index2 count, Index2 stride)
        {
            // All three indexes are checked before any element is read, so a null argument fails
            // with its own name instead of a null reference on indexing.
            ArgumentValidation.CheckForNullReference(begin,"begin");
            ArgumentValidation.CheckForNullReference(count, "count");
            ArgumentValidation.CheckForNullReference(stride, "stride");

            // Each dimension is normalised separately, so a negative stride in x does not affect
            // y.
            return new Extent2(Extent.CreateIncreasing(begin[0], count[0], stride[0]),
                               Extent.CreateIncreasing(begin[1], count[1], stride[1]));
        }

        /// <summary>
        /// Create a new extent object where the extent is strictly increasing in
        /// memory order and which is equivalent to this.
        /// </summary>
        /// <returns>A new increasing extent strided extent object.</returns>
        public Extent2 CopyIncreasing()
        {
            // The result covers the same set of elements, but in each dimension it is walked in
            // increasing order; the original extent is left unchanged.
            return new Extent2(this[0].CopyIncreasing(), this[1].CopyIncreasing());
        }

        /// <summary>
        /// Return a new Extent with the direction of the dimensions reversed
        /// whilst keeping the equivalent set of elements.
        /// </summary>
        /// <returns>A new extent with reversed direction.</returns>
        public Extent2 Reverse()
        {
            // Reversing each dimension keeps the same elements, so Front and Back swap places per
            // dimension.
            return new Extent2(this[0].Reverse(), this[1].Reverse());
        }

        /// <summary>
        /// Find or set the origin of the extent.
        /// </summary>
        /// <value>Index representing the origin of the extent.</value>
        public Index2 Origin
        {
            get
            {
                return new Index2(this[0].Origin, this[1].Origin);
            }
            set
            {
                ArgumentValidation.CheckForNullReference(value, "value");
                // Origin is written one dimension at a time, so a failure on the second dimension
                // leaves the extent partly updated.
                this[0].Origin = value[0];
                this[1].Origin = value[1];
            }
        }

        /// <summary>
        /// Find or set the stride of the extent.
        /// </summary>
        /// <value>Stride of the extent.</value>
        public Index2 Stride
        {
            get
            {
                return new Index2(this[0].Stride, this[1].Stride);
            }
            set
            {
                ArgumentValidation.CheckForNullReference(value, "value");
                // Changing the stride moves every element after the first, so Front, Back,
                // MinValue and MaxValue all change with it.
                this[0].Stride = value[0];
                this[1].Stride = value[1];
            }
        }

        /// <summary>
        /// Find or set the length of the extent
        /// </summary>
        /// <value>Length of the extent.</value>
        public Index2 Length
        {
            get
            {
                return new Index2(this[0].Length,
                                           this[1].Length);
            }
            set
            {
                ArgumentValidation.CheckForNullReference(value, "value");
                // Length here counts elements, not the span of indexes; with stride 2 a length of
                // 3 covers three indexes spread over five grid cells.
                this[0].Length = value[0];
                this[1].Length = value[1];
            }
        }

        /// <summary>
        /// Find out the actual index of the element given by index.
        /// </summary>
        /// <param name="index">index element in the extent.</param>
        /// <returns> the actual index.</returns>
        public Index2 this[Index2 index]
        {
            get
            {
                ArgumentValidation.CheckForNullReference(index, "index");

                // Each coordinate of the position is mapped by its own dimension, giving origin
                // plus position times stride per axis; no bounds check is done at this level.
                return new Index2(this[0][index[0]],
                                  this[1][index[1]]);
            }
        }

        /// <summary>
        /// Find or set the front index for the extent i.e. the element in the extent
        /// with the lowest memory ordering.
        /// </summary>
        /// <value>Index of the front of the extent.</value>
        public Index2 Front
        {
            get
            {
                // Index zero in every dimension is the front, so this goes through the same
                // position-to-index mapping as Back rather than reading Origin, which differs when
                // the stride is negative.
                return this[Index2.Zero()];
            }
            set
            {
                ArgumentValidation.CheckForNullReference(value, "value");
                // Each dimension is set independently; if the second assignment throws, the first
                // dimension has already been changed.
                this[0].Front = value[0];
                this[1].Front = value[1];
            }
        }

        /// <summary>
        /// Finds the back index for the extent, the element in the extent
        /// with the highest memory ordering.
        /// </summary>
        /// <value>Index of the back of the extent.</value>
        public Index2 Back
        {
            get
            {
                // Length minus one gives the last position in each dimension, so a 4 by 3 extent
                // yields the element at index (3, 2); an empty dimension gives -1 here, whose
                // meaning depends on the per-dimension indexer.
                return this[this.Length - 1];
            }
        }

        /// <summary>
        /// Find the minimum values of the index that will fit into the extent.
        /// Note that the minimum is based on the stride, not the origin,
        /// so it's not quite as obvious as it might be.
        /// </summary>
        /// <value>The minimum value.</value>
        public Index2 MinValue
        {
            get
            {
                return new Index2(this[0].MinValue, this[1].MinValue);
            }
        }

        /// <summary>
        /// Find the maximum values of the index that will fit into the extent.
        /// Note that the maximum is based on the stride, not the origin,
        /// so it's not quite as obvious as it might be.
        /// </summary>
        /// <returns>The maximum value.</returns>
        public Index2 MaxValue
        {
            get
            {
                return new Index2(this[0].MaxValue, this[1].MaxValue);
            }
        }

        /// <summary>
        /// Returns the given value snapped to the grid defined by the origin and
        /// stride.
        /// </summary>
        /// <param name="x"> The value to snap.</param>
        /// <returns>The snapped value.</returns>
        public Index2 SnapValue(Index2 x)
        {
            ArgumentValidation.CheckForNullReference(x, "x");

            // Snapping is done per dimension onto origin plus a multiple of stride, and the result
            // is not clamped to the extent.
            return new Index2(this[0].SnapValue(x[0]), this[1].SnapValue(x[1]));
        }

        /// <summary>
        /// finds the index of the value in the index set of this extent.
        /// This means an index from the below SnapValue and has the form
        /// origin + k * stride.
        /// Note it will not check the value is in fact within the extent.
        /// </summary>
        /// <param name="x">The given value whose index must be found.</param>
        /// <returns>The index.</returns>
        public Index2 NearestIndex(Index2 x)
        {
            ArgumentValidation.CheckForNullReference(x, "x");

            // As with SnapValue, the result may lie outside the valid index range; use
            // ContainsIndex to check it.
            return new Index2(this[0].NearestIndex(x[0]), this[1].NearestIndex(x[1]));
        }

        /// <summary>
        /// Return true if the given position is a value defined within the extent.
        /// As such it also means it is also inside the common space, and the value may
        /// be queried on the grid.
        /// </summary>
        /// <param name="pos"> The value to test.</param>
        /// <returns>True if the value can be found inside the extent.</returns>
        public bool Contains(Index2 pos)
        {
            ArgumentValidation.CheckForNullReference(pos, "pos");

            // Contains tests grid values, while ContainsIndex tests positions from zero to length
            // minus one; the two are not interchangeable.
            return this[0].Contains(pos[0]) && this[1].Contains(pos[1]);
        }

        /// <summary>
        /// Return true if the given index is valid in the extent i.e. it is within bounds.
        /// </summary>
        /// <param name="index">The index to check.</param>
        /// <returns>True if the given index is valid.</returns>
        public bool ContainsIndex(Index2 index)
        {
            ArgumentValidation.CheckForNullReference(index, "index");

            // Short-circuit evaluation means the second dimension is only tested when the first
            // passes.
            return this[0].ContainsIndex(index[0]) && this[1].ContainsIndex(index[1]);
        }

        /// <summary>
        /// Find the range of indexes required to map onto this extent.
        /// </summary>
        /// <returns>A new extent strided extent object of the index extent.</returns>
        public Extent2 IndexExtent()
        {
            return new Extent2(this[0].IndexExtent(), this[1].IndexExtent());
        }

        /// <summary>
        /// Find the range of indexes of the current instance which overlap another extent.
        /// Equivalent to (other - this).
        /// </summary>
        /// <param name="other">The sub-extent.</param>
        /// <returns>A new extent strided extent object of the subscript extent.</returns>
        public Extent2 IndexExtent(Extent2 other)
        {
            ArgumentValidation.CheckForNullReference(other, "other");

            // Both extents must share the same grid per dimension for the resulting index ranges
            // to be meaningful.
            return new Extent2(this[0].IndexExtent(other[0]), this[1].IndexExtent(other[1]));
        }

        /// <summary>
        /// Find the extent for which f(i) is the min value of the given index.
        /// Again, must be increasing form to be valid as a true extent.
        /// </summary>
        /// <param name="index">index transformed into a new set of extents.</param>
        /// <returns>The extent.</returns>
        public Extent2 FromIndex(Extent2 index)
        {
            ArgumentValidation.CheckForNullReference(index, "index");

            // This is the inverse of IndexExtent: index ranges are mapped back to grid values of
            // this extent.
            return new Extent2(this[0].FromIndex(index[0]), this[1].FromIndex(index[1]));
        }

        /// <summary>
        /// Find the extent of *this which the storage associated
        /// with the master extent on the sub extent.
        /// </summary>
        /// <param name="master">The master extent to transform.</param>
        /// <param name="sub">The sub extent to use as reference.</param>
        /// <returns>The transformed extent..</returns>
        public Extent2 EquivalenceTransform(Extent2 master, Extent2 sub)
        {
            ArgumentValidation.CheckForNullReference(master, "master");
            ArgumentValidation.CheckForNullReference(sub, "sub");

            // The transform is applied per dimension with matching master and sub dimensions; the
            // dimensions are never mixed.
            return new Extent2(
                this[0].EquivalenceTransform(master[0], sub[0]),
                this[1].EquivalenceTransform(master[1], sub[1]));
        }

        /// <summary>
        /// True if the index space of this extent is a subset of the given extent.
        /// Equivalent to the set inclusion operator.
        /// </summary>
        /// <param name="other">The other extent.</param>
        /// <returns>True if the other extent is a subset of this one.</returns>
        public bool IsSubset(Extent2 other)
        {
            ArgumentValidation.CheckForNullReference(other, "other");

            // Every dimension must be a subset for the whole extent to be one, so one failing axis
            // makes the result false.
            return (this[0].IsSubset(other[0]) && this[1].IsSubset(other[1]));
        }
    }
}
