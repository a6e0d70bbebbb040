using System;
using System.Collections.Generic;
using System.Globalization;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Basics
{
  /// <summary>An arithmetic progression as used in Matlab-style indexing operations.</summary>
  [Serializable]
  public sealed class Extent : IEnumerable<int>, ICloneable
  {
    #region Data members

    /// <summary>The first value of the Extent.</summary>
    private int begin;

    /// <summary>The number of elements in the Extent.</summary>
    private int length;

    /// <summary>The difference between neighboring values of the Extent.</summary>
    private int stride;
    #endregion

    #region Construction

    /// <summary>Constructs a new Extent from the starting value, number of elements, and stride
    /// of the desired arithmetically-increasing integer series.</summary>
    /// <param name="begin">The first value of the extent.</param>
    /// <param name="size">The number of elements in the extent.</param>
    /// <param name="stride">The stride of the extent, i.e. the difference between neighboring values.
    /// May be negative.</param>
    public Extent(int begin, int size, int stride)
    {
      // begin takes any value. Length and stride go through their setters, so a negative size or a
      // zero stride throws ArgumentOutOfRangeException here.
      this.begin = begin;
      Length = size;
      Stride = stride;
    }

    /// <summary>Constructs a new empty Extent.</summary>
    public Extent() : this(0, 0 /* size */, 1 /* stride */) { }

    /// <summary>Constructs a new Extent from the starting value and number of elements
    /// of the desired series. The stride defaults to 1.</summary>
    /// <param name="begin">The first value of the extent.</param>
    /// <param name="size">The number of elements in the extent.</param>
    public Extent(int begin, int size) : this(begin, size, 1) { }

    /// <summary>Constructs a new Extent from another.</summary>
    /// <param name="rhs">The Extent to be copied.</param>
    public Extent(Extent rhs) : this(rhs.begin, rhs.length, rhs.stride) { }
    #endregion

    #region Public API

    /// <summary>Returns a deep copy of this instance.</summary>
    /// <returns>The deep copy.</returns>
    public object Clone()
    {
      // The three ints are the whole state, so the copy shares nothing with this instance.
      return new Extent(this);
    }

    /// <summary>Create an extent that increases by stride.</summary>
    /// <param name="begin">The first value of the extent.</param>
    /// <param name="count">The number of elements in the extent.</param>
    /// <param name="stride">The stride.</param>
    /// <returns>The new increasing Extent.</returns>
    /// <remarks>CreateIncreasing(10, 5, -1) will create an extent with begin == 6 and stride == 1.</remarks>
    public static Extent CreateIncreasing(int begin, int count, int stride)
    {
      // With a negative stride the last value, begin + (count - 1) * stride, becomes the new
      // start: (10, 5, -1) gives 10 + 4 * -1 = 6 and the values 6..10. With count 0 there is no
      // last value, so begin stays.
      if (stride < 0 && count > 0)
      {
        begin += ((count - 1) * stride);
      }
      return new Extent(begin, count, System.Math.Abs(stride));
    }

    /// <summary>Returns an equivalent Extent that always increases by a positive value.</summary>
    /// <returns>The new increasing Extent.</returns>
    public Extent CopyIncreasing()
    {
      int begin = this.begin;
      // Front and Back throw on an empty extent, so begin is kept as it is then.
      if (length > 0)
      {
        // For a negative stride Back is the smallest value, so 10:-2:6 becomes begin 6 with stride
        // 2.
        begin = (stride > 0) ? Front : Back;
      }
      return new Extent(begin, length, System.Math.Abs(stride));
    }

    /// <summary>Returns a copy of the extent whose stride is negated. In this case,
    /// the Extent length stays the same, and the Back of the new Extent equals the Front
    /// of this Extent.</summary>
    /// <returns>The new reversed Extent.</returns>
    public Extent Reverse()
    {
      int begin = this.begin;
      // The same guard applies because Back throws when empty. For 1:2:7 the result is 7:-2:1.
      if (length > 0)
        begin = Back;
      return new Extent(begin, length, -stride);
    }

    /// <summary>Returns an enumerator over the values of the Extent.</summary>
    /// <returns>The enumerator.</returns>
    public IEnumerator<int> GetEnumerator()
    {
      // The iterator holds a reference to this extent and reads Length and values on every step,
      // so changes made while enumerating show up.
      return new ExtentIterator(this);
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
    #endregion

    #region Object overrides

    /// <summary>Implements object.Equals(object) to compare two Extent instances.</summary>
    /// <remarks>The following equality tests are implemented:
    /// 1. If the other object is not an Extent, returns false.
    /// 2. If this Extent and the other Extent are empty, returns true.
    /// 3. If this extent and the other have different lengths, they are NOT equal.
    /// 4. If the lengths are the same, the extents must have the same origin for a true equality test.
    /// 5. If the lengths and origins are the same, the extents must have the same stride.
    /// </remarks>
    /// <param name="obj">The other object in the equality test.</param>
    /// <returns>True if the extents are equal, false if not.</returns>
    public override bool Equals(object obj)
    {
      // Equality is on the listed values. All empty extents are equal whatever their origin or
      // stride, and single-element ones ignore stride. The same values in opposite order are not
      // equal, since begin differs.
      bool result = false;
      Extent rhs = obj as Extent;
      if (rhs != null)
      {
        result = length == rhs.length;
        if (result && length > 0)
        {
          result = begin == rhs.begin;
          if (result && length > 1)
          {
            result = stride == rhs.stride;
          }
        }
      }
      return result;
    }

    /// <summary>Implements object.Equals(object) to compare two Extent instances.</summary>
    /// <param name="lhs">The left operand.</param>
    /// <param name="rhs">The right operand.</param>
    public static bool operator ==(Extent lhs, Extent rhs)
    {
      // ReferenceEquals handles two nulls, and the cast to object keeps the null test from calling
      // this operator again.
      return (object.ReferenceEquals(lhs, rhs) || (object)lhs != null && lhs.Equals(rhs));
    }

    /// <summary>Implements object.Equals(object) to compare two Extent instances.</summary>
    /// <param name="lhs">The left operand.</param>
    /// <param name="rhs">The right operand.</param>
    /// <returns>True if the extents are different, false if they are equivalent.</returns>
    public static bool operator !=(Extent lhs, Extent rhs)
    {
      return !(lhs == rhs);
    }

    /// <summary>Implements object.ToString() to generate a string representation of an Extent.</summary>
    /// <returns>The string form of the Extent enumerator.</returns>
    public override string ToString()
    {
      // Front and Back throw when empty, hence the separate text. With a negative stride Front is
      // printed first and is the larger value.
      return (!IsEmpty) ? (Front + ":" + Stride + ":" + Back) : Resources.empty;
    }

    /// <summary>Implements object.GetHashCode() to generate a hash code for the Extent.</summary>
    /// <returns>The generated hash code.</returns>
    public override int GetHashCode()
    {
      // This follows the cases in Equals: empty gives 0, and a single element hashes only begin,
      // so equal extents hash equal. Changing one without the other breaks hashed collections.
      int hash = 0;
      if (length > 0)
      {
        hash = begin.GetHashCode();
        if (length > 1)
        {
          hash = Algorithm.Hasher(hash, length, stride);
        }
      }
      return hash;
    }

    /// <summary>Copies each element of the extent to a specified position in an array.</summary>
    /// <param name="destination">The destination array.</param>
    /// <param name="startPos">The starting position.</param>
    public void CopyTo(Array destination, int startPos)
    {
      // This writes Length values from startPos on. A SetValue that throws leaves the earlier
      // writes in place.
      foreach (int i in this)
      {
        destination.SetValue(i, startPos++);
      }
    }
    #endregion

    #region Properties

    /// <summary>The beginning value of the Extent.</summary>
    public int Origin
    {
      get
      {
        return begin;
      }

      set
      {
        begin = value;
      }
    }

    /// <summary>The stride of the Extent.</summary>
    public int Stride
    {
      get
      {
        return stride;
      }

      set
      {
        // A zero stride is rejected because NearestIndex and IndexExtent divide by it and Contains
        // takes a remainder by it.
        if (value != 0)
        {
          stride = value;
        }
        else
        {
          throw new ArgumentOutOfRangeException(
            "Stride", value, Resources.ExtentStrideMustBeNonZero);
        }
      }
    }

    /// <summary>The length of the Extent.</summary>
    public int Length
    {
      get
      {
        return length;
      }

      set
      {
        if (value >= 0)
        {
          length = value;
        }
        else
        {
          throw new ArgumentOutOfRangeException(
            "Length", value, Resources.ExtentLengthMustBeNonNegative);
        }
      }
    }

    /// <summary>The number of dimensions in the Extent.</summary>
    /// <remarks>Always returns 1.</remarks>
    public int DimensionCount
    {
      get { return 1; }
    }

    /// <summary>Whether the Extent is empty, i.e. has zero entries.</summary>
    public bool IsEmpty
    {
      get { return length == 0; }
    }

    /// <summary>Indexes into an Extent and returns the value at a given position.</summary>
    /// <param name="index">The index to the desired position of the Extent.</param>
    /// <returns>The value of the Extent at that position, whence V = Origin + index * Stride.</returns>
    /// <exception cref="ArgumentOutOfRangeException">Thrown if the index is less than
    /// zero or greater than Length - 1.</exception>
    public int this[int index]
    {
      get
      {
        // Index 3 of 5:2:25 gives 5 + 3 * 2 = 11.
        if (index >= 0 && index < length)
        {
          return begin + index * stride;
        }
        throw new ArgumentOutOfRangeException(
          string.Format(CultureInfo.InvariantCulture,
            Resources.InvalidIndex, index, ToString()));
      }
    }

    /// <summary>The first value in the Extent.</summary>
    public int Front
    {
      get { return this[0]; }
      // Unlike the getter, the setter writes begin even on an empty extent.
      set { this.begin = value; }
    }

    /// <summary>The last value in the Extent.</summary>
    public int Back
    {
      // On an empty extent length - 1 is -1, so the indexer throws ArgumentOutOfRangeException.
      get { return this[length - 1]; }
    }

    /// <summary>The minimum value of the Extent whether stride is positive or negative.</summary>
    public int MinValue
    {
      // This throws on an empty extent through Front or Back.
      get { return ((stride <= 0) ? Back : Front); }
    }

    /// <summary>The maximum value of the Extent whether stride is positive or negative.</summary>
    public int MaxValue
    {
      get { return ((stride <= 0) ? Front : Back); }
    }
    #endregion

    #region Helper methods

    /// <summary>"Snaps" a value to the nearest grid point on the Extent.</summary>
    /// <param name="x">The input value to snap to.</param>
    /// <returns>The nearest snapped value.</returns>
    /// <remarks>Values outside the Extent are snapped to the grid as though it continued beyond
    /// its ends. Negative strides are accommodated, but since only the absolute value of the Stride
    /// is used, that won't make much difference.</remarks>
    public int SnapValue(int x)
    {
      // An empty extent returns x unchanged. Grid points are begin + k * |stride|. For 5:2:25, x =
      // 8 has offset 3, which ties and rounds away from begin to 4, giving 9; x = 2 snaps to 1,
      // outside the extent.
      int result = x;
      if (length > 0)
      {
        result =
          Algorithm.NearestMultiple(x - begin, (int)System.Math.Abs(stride));
        result += begin;
      }
      return result;
    }

    /// <summary>Finds the nearest index in the Extent to a value.</summary>
    /// <param name="x">The input value to compare.</param>
    /// <returns>The nearest index in the Extent to x.</returns>
    public int NearestIndex(int x)
    {
      // -1 marks an empty extent.
      int result = -1;
      if (length > 0)
      {
        // Dividing by the signed stride counts indices along the extent's direction, and the
        // result is then clamped to 0..length-1. For 10:-2:6, x = 7 snaps to 6, giving index (6 -
        // 10) / -2 = 2. For 5:2:25, x = 100 snaps to 101, giving 48, which is clamped to 10.
        result = (SnapValue(x) - begin) / stride;
        result = Algorithm.NarrowToInterval(result, 0, length - 1);
      }
      return result;
    }

    /// <summary>Determines if a value is contained in this Extent.</summary>
    /// <param name="x">The value to test.</param>
    /// <returns>True if the value is in the extent, false otherwise.</returns>
    public bool Contains(int x)
    {
      // length > 0 must be tested first because MinValue and MaxValue throw when empty. The
      // remainder is zero for on-grid offsets of either sign.
      return length > 0 && Algorithm.InsideInterval(x, MinValue, MaxValue) &&
        (x - begin) % System.Math.Abs(stride) == 0;
    }

    /// <summary>Determines if an index is contained in this Extent.</summary>
    /// <param name="index">The index to test.</param>
    /// <returns>True if the index is in the extent, false otherwise.</returns>
    public bool ContainsIndex(int index)
    {
      return index >= 0 && index < length;
    }

    /// <summary>Determines the extent of the indices of an extent.</summary>
    /// <returns>The extent of the indices of this extent, relative to itself.</returns>
    /// <remarks>This is equivalent to 0:Length-1, i.e. an extent with an origin
    /// of zero and a stride of 1.</remarks>
    public Extent IndexExtent()
    {
      return new Extent(0, length, 1);
    }

    /// <summary>Determines the extent of the indices of an extent.</summary>
    /// <param name="other">The other extent.</param>
    /// <returns>The extent of the indices of another extent that is a subset
    /// of this extent, relative to this extent.</returns>
    public Extent IndexExtent(Extent other)
    {
      ArgumentValidation.CheckForNullReference(other, "other");
      // This extent 5:2:25 and other 9:4:17 give begin (9 - 5) / 2 = 2, stride 4 / 2 = 2 and
      // length 3, i.e. 2:2:6. IsSubset makes the stride division exact for multi-element other
      // extents.
      Extent result;

      // If either extent is empty or if the other extent is not a subset of this extent,
      // we can't find an enclosing index extent. Note that in this case the result
      // is an empty extent.
      if (length > 0 && !other.IsEmpty && IsSubset(other))
      {
        // Find the index of the other extent's front in this extent.
        int begin = (SnapValue(other.Front) - this.begin) / this.stride;

        // Our own stride divides the other extent's stride to form the stride of
        // the resultant index extent.
        int stride = other.stride / this.stride;

        // The index extent has as many elements as the other extent.
        result = new Extent(begin, other.Length /* size */, stride);
      }
      else
      {
        // The other extent is not a subset of this one, so there is no enclosing
        // geometry defined.
        result = new Extent();
      }

      return result;
    }

    /// <summary>Calculates the extent with respect to an indexing extent.</summary>
    /// <param name="index">The indexing extent</param>
    /// <returns>The extent.</returns>
    /// <remarks>This method is the opposite of IndexExtent() in that it returns the set of
    /// values contained in this Extent that are denoted by the given indexing extent.
    /// For example, if index is 1:4 and "this" is 5:2:25, then ten.FromIndex(index) would
    /// return 7:2:13.</remarks>
    public Extent FromIndex(Extent index)
    {
      ArgumentValidation.CheckForNullReference(index, "index");
      // The result is empty when either extent is empty. For 5:2:25 with index 2:2:6 it takes
      // begin this[2] = 9, stride 2 * 2 = 4 and length 3, i.e. 9:4:17, undoing IndexExtent. Only
      // index.Front goes through the range-checked indexer.
      Extent result = new Extent();

      if (length > 0 && index.length > 0)
      {
        result = new Extent(
          this[index.Front] /* begin */, index.Length /* size */, stride * index.stride);
      }
      return result;
    }

    /// <summary>Applies an affine geometric transformation to this Extent relative to another.</summary>
    /// <param name="master">The master extent to use for the transformation.</param>
    /// <param name="sub">The sub-extent of master to use as part of the transformation.</param>
    /// <returns>The translated extent.</returns>
    public Extent EquivalenceTransform(Extent master, Extent sub)
    {
      ArgumentValidation.CheckForNullReference(master, "master");
      // This finds where sub sits inside master, then takes the values at those positions here.
      // Master 0:1:10, sub 2:2:6 and this 100:10:200 give index 2:2:6 and result 120:20:160. If
      // sub is not a subset of master, the index, and so the result, is empty.
      Extent index = master.IndexExtent(sub);
      Extent result = FromIndex(index);

      return result;
    }

    /// <summary>Intersects two extents.</summary>
    /// <param name="rhs">The other Extent.</param>
    /// <returns>A new Extent representing the common intersection of two Extents.</returns>
    public Extent Intersection(Extent rhs)
    {
      if (IsEmpty || rhs.IsEmpty)
        return new Extent();

      // Both sides are made ascending so the merge below walks upward. The field stride still
      // holds this instance's own direction, which decides the result's direction later.
      Extent lhs = (stride < 0) ? CopyIncreasing() : this;
      rhs = (rhs.stride < 0) ? rhs.CopyIncreasing() : rhs;

      // After the swap lhs starts at or after rhs, so thisIndex below is 0 and rhsIndex is the rhs
      // position nearest lhs's start.
      if (rhs.Front > lhs.Front)
        Algorithm.Swap(ref lhs, ref rhs);

      // Common values step by the lcm of the strides: 4 and 6 give 24 / 2 = 12. The product has to
      // fit in int.
      int newStride = lhs.Stride * rhs.Stride;
      // Divide by the GCD to get the least common multiple of the strides.
      newStride /= Algorithm.GreatestCommonDivisor(lhs.Stride, rhs.Stride);

      int thisIndex = lhs.NearestIndex(rhs.Front);
      int rhsIndex = rhs.NearestIndex(lhs.Front);

      bool found = false;

      // This is a two-pointer merge over two ascending series that advances the smaller value
      // until they meet or one runs out. For 3:6:27 against 1:4:21 it starts at 3 and 5, steps to
      // 9 and 5, then to 9 and 9.
      while (thisIndex < lhs.Length && rhsIndex < rhs.Length)
      {
        int thisVal = lhs[thisIndex];
        int rhsVal = rhs[rhsIndex];
        found = (thisVal == rhsVal);
        if (found)
          break;
        if (thisVal < rhsVal)
          ++thisIndex;
        else
          ++rhsIndex;
      }

      Extent result;

      if (found)
      {
        int begin = lhs[thisIndex];
        int minEnd = System.Math.Min(lhs.Back, rhs.Back);

        // Every lcm step from begin up to the smaller back is common to both. With begin 9, minEnd
        // 21 and step 12, len = 1 + 12 / 12 = 2, giving the values 9 and 21.
        int len = 1 + (minEnd - begin) / newStride;

        // The stride tested below is this instance's field, not the swapped lhs, so the result
        // follows this extent's direction.
        result = new Extent(begin, len, newStride);

        // If this extent decreases, the intersection decreases as well.
        if (stride < 0)
          result = result.Reverse();
      }
      else
      {
        // Else return an empty extent if the intersection is empty.
        result = new Extent();
      }
      return result;
    }

    /// <summary>Determines if two extents overlap.</summary>
    /// <param name="rhs">The other extent to compare.</param>
    /// <returns>True if they intersect at all, false if they do not.</returns>
    public bool Intersects(Extent rhs)
    {
      // The full intersection is built only to test it for emptiness.
      return !Intersection(rhs).IsEmpty;
    }

    /// <summary>Determines if another Extent is a subset of this one.</summary>
    /// <param name="other">The other Extent.</param>
    /// <returns>True if the other is a subset, false if not.</returns>
    public bool IsSubset(Extent other)
    {
      // Special cases first.
      bool result = other.IsEmpty || this == other;

      // Here other is non-empty and not equal to this, so an empty this contains nothing. Stride
      // signs play no part, and a one-element other has no stride to check. 9:4:17 is a subset of
      // 5:2:25, but 8:2:12 is not, since 8 - 5 is odd.
      if (!result && !IsEmpty && !other.IsEmpty)
      {
        // Check that the other stride is a multiple of this stride, that each
        // limit of the other Extent is within the limits of this extent, and
        // that the front of the other Extent lies on the grid of this one.
        result =
          (other.length <= 1 || System.Math.Abs(other.stride) % System.Math.Abs(stride) == 0) &&
          Algorithm.InsideInterval(other.Front, MinValue, MaxValue) &&
          Algorithm.InsideInterval(other.Back, MinValue, MaxValue);

        int diff = other.Front - Front;
        // The remainder is zero for on-grid offsets whether diff is negative or positive.
        result = result && diff % System.Math.Abs(stride) == 0;
      }

      return result;
    }

    /// <summary>Static method to calculate the difference of two extents.</summary>
    /// <param name="lhs">Left-hand, i.e. main, Extent.</param>
    /// <param name="rhs">Right-hand, i.e. subtracting, Extent.</param>
    /// <returns>The "difference" of two extents, i.e. the extent(s) composed of those
    /// subportions of a main Extent after a subtraction.</returns>
    /// <exception cref="ArgumentException">Thrown if the right-hand extent origin and the
    /// left-hand are not coincident relative to the left-hand stride, or if the right-hand
    /// extent is more than one element long and its stride differs in size from the
    /// left-hand stride.</exception>
    /// <remarks>The result always holds two extents: the part of the main Extent before the
    /// subtracted portion and the part after it. Either of them may be empty.</remarks>
    public static Extent[] Difference(Extent lhs, Extent rhs)
    {
      ArgumentValidation.CheckForNullReference(lhs, "lhs");
      ArgumentValidation.CheckForNullReference(rhs, "rhs");

      Extent e0 = null;
      Extent e1 = null;

      if (rhs.IsEmpty)
      {
        // Special case one: the right hand is empty, so no need to divide this extent.
        e0 = (Extent)lhs.Clone();
        e1 = new Extent();
      }
      else if (lhs.IsEmpty)
      {
        // Another special case: if this extent is empty, there is no difference.
        e0 = new Extent();
        e1 = new Extent();
      }
      else
      {
        // The right-handed Extent should have an origin that equals the nearest lhs gridpoint.
        if (!(lhs.SnapValue(rhs.Front) == rhs.Front &&
          (
          rhs.Length == 1 || System.Math.Abs(lhs.Stride) == System.Math.Abs(rhs.Stride)
          )
          ))
        {
          // rhs must start on lhs's grid, continued beyond its ends, and a multi-element rhs must
          // step by the same magnitude, so rhs covers a contiguous run of that grid.
          throw new ArgumentException(
            string.Format(CultureInfo.InvariantCulture,
              Resources.ExtentsMustBeOnSameGrid, lhs, rhs));
        }

        // Now that we know we have two non-empty extents, let's get the intersection of them.
        Extent z = lhs.Intersection(rhs);

        // Another special case: there is no intersection at all, so simply copy
        // the lhs variable into the anser and return.
        if (z.IsEmpty)
        {
          e0 = (Extent)lhs.Clone();
          e1 = new Extent();
        }

        // If this extent was not set at this point, calculate the difference of the two extents.
        if (e0 == null)
        {
          // The front part of the difference will at least have the begin equal to this.Begin, and
          // its length will equal the difference of the intersection front and the begin of the 
          // left extent, divided by the stride of the left extent.
          int length = (z.Front - lhs.Front) / lhs.Stride;
          // Intersection returns z in lhs's direction, so z.Front is met first when walking lhs
          // and both lengths are non-negative. 0:2:20 minus 6:2:10 gives 0:2:4 with length (6 - 0)
          // / 2 = 3, and 12:2:20 with length (20 - 10) / 2 = 5. For 20:-2:0 the parts are 20:-2:12
          // and 4:-2:0. When rhs reaches past lhs's front, z.Front equals lhs.Front and this part
          // is empty.
          e0 = new Extent(lhs.Front, length, lhs.Stride);

          // The back part of the difference will at least have Length equal to the difference of 
          // this.Back (the left extent back) and the intersection back, divided by the stride.
          // The starting part of this extent will be the end of the intersection extent.
          length = (lhs.Back - z.Back) / lhs.Stride;
          e1 = new Extent(z.Back + lhs.Stride, length, lhs.Stride);
        }
      }
      // The array always has two entries, either of which may be empty, and neither is null.
      return new Extent[] { e0, e1 };
    }
    #endregion

    #region Inner classes

    /// <summary>An enumerator class used in the iteration over a collection of values specified
    /// by a series in an Extent.</summary>
    private class ExtentIterator : IEnumerator<int>
    {
      #region Construction

      /// <summary>Constructs a new iterator over a given Extent.</summary>
      /// <param name="owner">The Extent that owns this new instance of a iterator.</param>
      public ExtentIterator(Extent owner)
      {
        owner_ = owner;
        // -1 sits before the first element.
        current_ = -1;
      }
      #endregion

      #region IEnumerator support

      void System.Collections.IEnumerator.Reset()
      {
        current_ = -1;
      }

      bool System.Collections.IEnumerator.MoveNext()
      {
        ++current_;
        // Length is read on every call, so a change to the owner during enumeration moves where
        // iteration stops. current_ keeps growing past the end.
        return current_ < owner_.Length;
      }

      object System.Collections.IEnumerator.Current
      {
        get { return Current; }
      }

      /// <summary>The current element in the series.</summary>
      public int Current
      {
        // Before the first MoveNext or after the end, the indexer throws
        // ArgumentOutOfRangeException.
        get { return owner_[current_]; }
      }

      void IDisposable.Dispose() { }
      #endregion

      #region Data members

      /// <summary>The Extent over which the enumerator iterates.</summary>
      private readonly Extent owner_;

      /// <summary>The current position in the enumeration, set initially to -1 so that
      /// the first call to MoveNext() moves to the first element.</summary>
      private int current_;
      #endregion
    }
    #endregion
  }
}
