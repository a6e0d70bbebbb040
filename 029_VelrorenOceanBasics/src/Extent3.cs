using System;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Basics
{
    /// <summary>
    /// Describes a 3 dimensional extent.
    /// </summary>
    [Serializable]
    public sealed class Extent3 : ExtentKdBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public Extent3()
            : base(3)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="rhs">Right hand side.</param>
        public Extent3(Extent3 rhs)
            : base(rhs)
        {
        }

        /// <summary>
        /// Convenience constructor.
        /// </summary>
        /// <param name="rhs">Per dimension extent.</param>
        public Extent3(Extent[] rhs)
            : base(3, rhs)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="x">x dimension extent.</param>
        /// <param name="y">y dimension extent.</param>
        /// <param name="z">z dimension extent.</param>
        public Extent3(Extent x, Extent y, Extent z)
            : this(new Extent[] { x, y, z })
        {
        }

        /// <summary>
        /// Construct the extent from begin and length size.
        /// </summary>
        /// <param name="begin"> The index of the first element in the ExtentKd.</param>
        /// <param name="size"> The length size for each dimension of the ExtentKd. Note that the size array gives a length, not an index size.</param> 
        public Extent3(Index3 begin, Index3 size)
            : this(new Extent[] {  new Extent(begin[0], size[0]), 
                                   new Extent(begin[1], size[1]),
                                   new Extent(begin[2], size[2]) })
        {
        }

        /// <summary>
        /// Construct the extent from begin, size and stride objects.
        /// </summary>
        /// <param name="begin"> The index of the first element in the ExtentKd.</param>
        /// <param name="size"> The length size for each dimension of the ExtentKd. Note that the size array gives a length, not an index size.</param>
        /// <param name="stride"> An array of the step sizes per dimension. </param> 
        public Extent3(Index3 begin, Index3 size, Index3 stride)
            : this(new Extent[] { 
                            new Extent(begin[0], size[0], stride[0]),
                            new Extent(begin[1], size[1], stride[1]),
                            new Extent(begin[2], size[2], stride[2])
            })
        {
        }

        /// <summary>
        /// Return a clone.
        /// </summary>
        /// <returns>A clone.</returns>
        public override object Clone()
        {
            return new Extent3(this);

        }

        /// <summary>
        /// Calculate the intersection of the this and the given extent.
        /// </summary>
        /// <param name="other">The other extent.</param>
        /// <returns>The ExtentKd of the intersection.</returns>
        /// <remarks>
        /// The precondition returned ExtentKd has the same dimensionality
        /// as the minimum dimensionality of the ExtentKd objects.
        /// </remarks>
        public Extent3 Intersection(Extent3 other)
        {
            // The result starts as an empty 3-dimensional extent and is filled in place by the
            // static base routine, so neither operand is modified.
            Extent3 result = new Extent3();
            // Both operands have three dimensions, so the result always has three dimensions.
            Extent3.Intersection(this, other, result);
            return result;
        }

        /// <summary>
        /// Create an ExtentKd object where the ExtentKd is strictly increasing in
        /// memory order.
        /// </summary>
        /// <param name="begin"> The index of the first element in the ExtentKd.</param>
        /// <param name="count"> Includes only those indexes that are an integer multiple of the stride value from the first index.</param>
        /// <param name="stride"> An array of the step sizes per dimension. </param> 
        /// <returns>The increasing ExtentKd.</returns>
        /// <remarks>Require begin is not null and count and
        /// stride are the same dimensionality and the elements corresponding
        /// to dimension k of b are in {-1,0,1} x dimension k of s for all values
        /// of k.</remarks>
        public static Extent3 CreateIncreasing(Index3 begin, Index3 count, Index3 stride)
        {
            // All arguments are checked before any indexing so that a null one fails with its
            // name.
            ArgumentValidation.CheckForNullReference(begin, "begin");
            ArgumentValidation.CheckForNullReference(count, "count");
            ArgumentValidation.CheckForNullReference(stride, "stride");

            // Each axis is normalised on its own from its begin, count and stride.
            return new Extent3(Extent.CreateIncreasing(begin[0], count[0], stride[0]),
                               Extent.CreateIncreasing(begin[1], count[1], stride[1]),
                               Extent.CreateIncreasing(begin[2], count[2], stride[2]));
        }

        /// <summary>
        /// Create a new ExtentKd object where the ExtentKd is strictly increasing in
        /// memory order and which is equivalent to this.
        /// </summary>
        /// <returns>A new increasing ExtentKd strided ExtentKd object.</returns>
        public Extent3 CopyIncreasing()
        {
            // The copy is equivalent to this extent but increasing in every dimension; this
            // instance is unchanged.
            return new Extent3(this[0].CopyIncreasing(), this[1].CopyIncreasing(), this[2].CopyIncreasing());
        }

        /// <summary>
        /// Return a new Extent with the direction of the dimensions reversed
        /// whilst keeping the equivalent set of elements.
        /// </summary>
        /// <returns>A new ExtentKd with reversed direction.</returns>
        public Extent3 Reverse()
        {
            // Each dimension is reversed independently, swapping its front and back while keeping
            // its elements.
            return new Extent3(this[0].Reverse(),
                               this[1].Reverse(),
                               this[2].Reverse());
        }


        /// <summary>
        /// Find or set the Origin of the ExtentKd.
        /// </summary>
        /// <value>Index representing the Origin of the extent.</value>
        public Index3 Origin
        {
            get
            {
                return new Index3(this[0].Origin, this[1].Origin, this[2].Origin);
            }
            set
            {
                ArgumentValidation.CheckForNullReference(value, "value");
                // The new origin is written per dimension with no rollback if a later assignment
                // throws.
                this[0].Origin = value[0];
                this[1].Origin = value[1];
                this[2].Origin = value[2];
            }
        }

        /// <summary>
        /// Find or set the Stride of the ExtentKd.
        /// </summary>
        /// <value>Stride of the ExtentKd.</value>
        public Index3 Stride
        {
            get
            {
                return new Index3(this[0].Stride,
                                           this[1].Stride,
                                           this[2].Stride);
            }
            set
            {
                ArgumentValidation.CheckForNullReference(value, "value");
                // A new stride changes where every element after the first lies, and so also
                // changes MinValue, MaxValue and Back.
                this[0].Stride = value[0];
                this[1].Stride = value[1];
                this[2].Stride = value[2];
            }
        }

        /// <summary>
        /// Find or set the length of the extent
        /// </summary>
        /// <value>Length of the extent.</value>
        public Index3 Length
        {
            get
            {
                return new Index3(this[0].Length,
                                           this[1].Length,
                                           this[2].Length);
            }
            set
            {
                ArgumentValidation.CheckForNullReference(value, "value");
                // Lengths are element counts per dimension, not index spans.
                this[0].Length = value[0];
                this[1].Length = value[1];
                this[2].Length = value[2];
            }
        }

        /// <summary>
        /// Find out the actual index of the element given by index.
        /// </summary>
        /// <param name="index">index element in the ExtentKd.</param>
        /// <returns> the actual index.</returns>
        public Index3 this[Index3 index]
        {
            get
            {
                ArgumentValidation.CheckForNullReference(index, "index");

                // Each axis maps its own position; no bounds check is done here, so use
                // ContainsIndex first when that matters.
                return new Index3(this[0][index[0]],
                                           this[1][index[1]],
                                           this[2][index[2]]);
            }
        }

        /// <summary>
        /// Find or set the front index for the extent i.e. the element in the extent
        /// with the lowest memory ordering.
        /// </summary>
        /// <value>Index of the front of the extent.</value>
        public Index3 Front
        {
            get
            {
                // Front is found through the indexer at zero, so it follows the stride direction
                // and is not simply the smallest value.
                return this[Index3.Zero()];
            }
            set
            {
                ArgumentValidation.CheckForNullReference(value, "value");
                // The dimensions are updated in order x, y, z; a failure part way leaves the
                // earlier ones changed.
                this[0].Front = value[0];
                this[1].Front = value[1];
                this[2].Front = value[2];
            }
        }

        /// <summary>
        /// Finds the back index for the extent, the element in the extent
        /// with the highest memory ordering.
        /// </summary>
        /// <value>Index of the back of the extent.</value>
        public Index3 Back
        {
            get
            {
                // Length minus one per axis gives the last element; for lengths (4, 3, 2) this
                // reads index (3, 2, 1).
                return this[this.Length - 1];
            }
        }

        /// <summary>
        /// Find the minimum values of the index that will fit into the extent.
        /// Note that the minimum is based on the Stride, not the Origin,
        /// so it's not quite as obvious as it might be.
        /// </summary>
        /// <value>The minimum value.</value>
        public Index3 MinValue
        {
            get
            {
                return new Index3(this[0].MinValue, this[1].MinValue, this[2].MinValue);
            }
        }

        /// <summary>
        /// Find the maximum values of the index that will fit into the extent.
        /// Note that the maximum is based on the Stride, not the Origin,
        /// so it's not quite as obvious as it might be.
        /// </summary>
        /// <returns>The maximum value.</returns>
        public Index3 MaxValue
        {
            get
            {
                return new Index3(this[0].MaxValue, this[1].MaxValue, this[2].MaxValue);
            }
        }


        /// <summary>
        /// Returns the given value snapped to the grid defined by the Origin and
        /// Stride.
        /// </summary>
        /// <param name="x"> The value to snap.</param>
        /// <returns>The snapped value.</returns>
        public Index3 SnapValue(Index3 x)
        {
            ArgumentValidation.CheckForNullReference(x, "x");

            // The snapped value may lie outside the extent, because no clamping is done.
            return new Index3(this[0].SnapValue(x[0]), this[1].SnapValue(x[1]), this[2].SnapValue(x[2]));
        }

        /// <summary>
        /// finds the index of the value in the index set of this extent.
        /// This means an index from the below SnapValue and has the form
        /// Origin + k * stride.
        /// Note it will not check the value is in fact within the extent.
        /// </summary>
        /// <param name="x">The given value whose index must be found.</param>
        /// <returns>The index.</returns>
        public Index3 NearestIndex(Index3 x)
        {
            ArgumentValidation.CheckForNullReference(x, "x");

            // As with SnapValue, the index is not checked against the bounds.
            return new Index3(
                this[0].NearestIndex(x[0]), this[1].NearestIndex(x[1]), this[2].NearestIndex(x[2]));
        }

        /// <summary>
        /// Return true if the given position is a value defined within the extent.
        /// As such it also means it is also inside the common space, and the value may
        /// be queried on the Grid.
        /// </summary>
        /// <param name="pos"> The value to test.</param>
        /// <returns>True if the value can be found inside the extent.</returns>
        public bool Contains(Index3 pos)
        {
            ArgumentValidation.CheckForNullReference(pos, "pos");

            // The test evaluates per axis and stops at the first dimension that fails.
            return this[0].Contains(pos[0]) && this[1].Contains(pos[1]) && this[2].Contains(pos[2]);
        }

        /// <summary>
        /// Return true if the given index is valid in the extent i.e. it is within bounds.
        /// </summary>
        /// <param name="index">The index to check.</param>
        /// <returns>True if the given index is valid.</returns>
        public bool ContainsIndex(Index3 index)
        {
            ArgumentValidation.CheckForNullReference(index, "index");

            // This checks index bounds, not grid values; see Contains for testing positions.
            return this[0].ContainsIndex(index[0]) && this[1].ContainsIndex(index[1]) && this[2].ContainsIndex(index[2]);
        }

        /// <summary>
        /// Find the range of indexes required to map onto this ExtentKd.
        /// </summary>
        /// <returns>A new ExtentKd strided ExtentKd object of the index ExtentKd.</returns>
        public Extent3 IndexExtent()
        {
            return new Extent3(this[0].IndexExtent(),
                               this[1].IndexExtent(),
                               this[2].IndexExtent());
        }

        /// <summary>
        /// Find the range of indexes of the current instance which overlap another ExtentKd.
        /// Equivalent to (other - *this).
        /// </summary>
        /// <param name="other">The sub-ExtentKd.</param>
        /// <returns>A new extent strided ExtentKd object of the subscript ExtentKd.</returns>
        public Extent3 IndexExtent(Extent3 other)
        {
            ArgumentValidation.CheckForNullReference(other, "other");

            // The result gives, per axis, the indexes of this extent covered by other.
            return new Extent3(this[0].IndexExtent(other[0]),
                               this[1].IndexExtent(other[1]),
                               this[2].IndexExtent(other[2]));
        }

        /// <summary>
        /// Find the ExtentKd for which f(i) is the min value of the given index.
        /// Again, must be increasing form to be valid as a true ExtentKd.
        /// </summary>
        /// <param name="index">index transformed into a new set of extents.</param>
        /// <returns>The ExtentKd.</returns>
        public Extent3 FromIndex(Extent3 index)
        {
            ArgumentValidation.CheckForNullReference(index, "index");

            // This maps index ranges back into grid values of this extent, per axis.
            return new Extent3(this[0].FromIndex(index[0]), this[1].FromIndex(index[1]), this[2].FromIndex(index[2]));
        }

        /// <summary>
        /// Find the ExtentKd of *this which the storage associated
        /// with the master ExtentKd on the sub ExtentKd.
        /// </summary>
        /// <param name="master">The master ExtentKd to transform.</param>
        /// <param name="sub">The sub ExtentKd to use as reference.</param>
        /// <returns>The transformed ExtentKd..</returns>
        public Extent3 EquivalenceTransform(Extent3 master, Extent3 sub)
        {
            ArgumentValidation.CheckForNullReference(master, "master");
            ArgumentValidation.CheckForNullReference(sub, "sub");

            // The master and sub dimensions are always paired by axis.
            return new Extent3(
                this[0].EquivalenceTransform(master[0], sub[0]),
                this[1].EquivalenceTransform(master[1], sub[1]),
                this[2].EquivalenceTransform(master[2], sub[2]));
        }

        /// <summary>
        /// True if the index space of this ExtentKd is a subset of the given ExtentKd.
        /// Equivalent to the set inclusion operator.
        /// </summary>
        /// <param name="other">The other ExtentKd.</param>
        /// <returns>True if the other ExtentKd is a subset of this one.</returns>
        public bool IsSubset(Extent3 other)
        {
            ArgumentValidation.CheckForNullReference(other, "other");

            // All three axes must be subsets for the whole extent to be a subset.
            return (this[0].IsSubset(other[0]) && this[1].IsSubset(other[1]) && this[2].IsSubset(other[2]));
        }
    }
}
