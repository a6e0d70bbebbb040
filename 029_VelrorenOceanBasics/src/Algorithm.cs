using System;
using System.Collections.Generic;

namespace Velroren.Ocean.Basics
{
  /// <summary>A collection of common algorithms.
  /// </summary>
  public static class Algorithm
  {
    /// <summary>A constant used to multiply interim hashes by in the Hasher method to
    /// reduce hash collisions. Its value lies close to 2^32 * (sqrt(5) - 1) / 2, as suggested
    /// by Knuth's "Multiplicative Hashing" algorithm.
    /// </summary>
    private const uint HASH_SCATTERER = 2654435789;

    /// <summary>Iterates over an enumerator to return the minimum value therein.</summary>
    /// <typeparam name="T">The type to compare and search.</typeparam>
    /// <param name="enumerator">The collection to iterate.</param>
    /// <returns>The mimimum value.</returns>
    /// <exception cref="ArgumentException">Thrown if the enumerator is empty.</exception>
    static private T MinIter<T>(System.Collections.IEnumerator enumerator)
      where T : IComparable<T>, IEquatable<T>
    {
      // The first MoveNext both tests for emptiness and positions on the seed element, so an empty
      // sequence reaches the throw below without any comparison.
      if (enumerator.MoveNext())
      {
        // Elements come as object from the non-generic enumerator, and value types are unboxed by
        // this cast.
        T curMin = (T)enumerator.Current;
        while (enumerator.MoveNext())
        {
          T thisOne = (T)enumerator.Current;
          // The strict comparison keeps the earliest of several equal minima.
          if (thisOne.CompareTo(curMin) < 0)
          {
            curMin = thisOne;
          }
        }
        return curMin;
      }

      throw new ArgumentException(Resources.CannotIterateOverEmptyCollection);
    }

    /// <summary>Iterates over an enumerator to return the maximum value therein.</summary>
    /// <typeparam name="T">The type to compare and search.</typeparam>
    /// <param name="enumerator">The collection to iterate.</param>
    /// <returns>The maximum value.</returns>
    /// <exception cref="ArgumentException">Thrown if the enumerator is empty.</exception>
    static private T MaxIter<T>(System.Collections.IEnumerator enumerator)
      where T : IComparable<T>, IEquatable<T>
    {
      if (enumerator.MoveNext())
      {
        T curMax = (T)enumerator.Current;
        while (enumerator.MoveNext())
        {
          T thisOne = (T)enumerator.Current;
          // The strict comparison keeps the earliest of several equal maxima.
          if (thisOne.CompareTo(curMax) > 0)
          {
            curMax = thisOne;
          }
        }
        return curMax;
      }
      throw new ArgumentException(Resources.CannotIterateOverEmptyCollection);
    }


    /// <summary>Returns the smallest object in a type-T collection.</summary>
    /// <typeparam name="T">The collection type.</typeparam>
    /// <param name="iterator">The collection.</param>
    /// <returns>The smallest object.</returns>
    /// <exception cref="ArgumentException">Thrown if the enumerator is empty.</exception>
    public static T Min<T>(System.Collections.Generic.IEnumerator<T> iterator)
      where T : IComparable<T>, IEquatable<T>
    {
      // The caller's enumerator is advanced from wherever it stands and is left exhausted. It is
      // not reset first.
      return MinIter<T>(iterator);
    }

    /// <summary>Returns the largest object in a type-T collection.</summary>
    /// <typeparam name="T">The collection type.</typeparam>
    /// <param name="iterator">The collection.</param>
    /// <returns>The largest object.</returns>
    /// <exception cref="ArgumentException">Thrown if the enumerator is empty.</exception>
    public static T Max<T>(System.Collections.Generic.IEnumerator<T> iterator)
      where T : IComparable<T>, IEquatable<T>
    {
      return MaxIter<T>(iterator);
    }

    /// <summary>Returns the smallest object in a 2D array.</summary>
    /// <typeparam name="T">The integral type.</typeparam>
    /// <param name="array2D">The array</param>
    /// <returns>The minimum value.</returns>
    /// <exception cref="ArgumentException">Thrown if the array is empty.</exception>
    public static T Min<T>(T[,] array2D) where T : IComparable<T>, IEquatable<T>
    {
      // A multidimensional array enumerates every element, so the shape of the array plays no part
      // in the result.
      return MinIter<T>(array2D.GetEnumerator());
    }

    /// <summary>Returns the largest object in a 2D array.</summary>
    /// <typeparam name="T">The integral type.</typeparam>
    /// <param name="array2D">The array</param>
    /// <returns>The maximum value.</returns>
    /// <exception cref="ArgumentException">Thrown if the array is empty.</exception>
    public static T Max<T>(T[,] array2D) where T : IComparable<T>, IEquatable<T>
    {
      return MaxIter<T>(array2D.GetEnumerator());
    }

    /// <summary>Returns the smallest object in a 3D array.</summary>
    /// <typeparam name="T">The integral type.</typeparam>
    /// <param name="array3D">The array</param>
    /// <returns>The minimum value.</returns>
    /// <exception cref="ArgumentException">Thrown if the array is empty.</exception>
    public static T Min<T>(T[, ,] array3D) where T : IComparable<T>, IEquatable<T>
    {
      return MinIter<T>(array3D.GetEnumerator());
    }

    /// <summary>Returns the largest object in a 3D array.</summary>
    /// <typeparam name="T">The integral type.</typeparam>
    /// <param name="array3D">The array</param>
    /// <returns>The maximum value.</returns>
    /// <exception cref="ArgumentException">Thrown if the array is empty.</exception>
    public static T Max<T>(T[, ,] array3D) where T : IComparable<T>, IEquatable<T>
    {
      return MaxIter<T>(array3D.GetEnumerator());
    }

    /// <summary>Returns the smallest item in a list of objects.</summary>
    /// <typeparam name="T">The numeric type.</typeparam>
    /// <param name="args">The list</param>
    /// <returns>The minimum value.</returns>
    /// <exception cref="ArgumentException">Thrown if the array is empty.</exception>
    public static T Min<T>(params T[] args) where T : IComparable<T>, IEquatable<T>
    {
      // Calling Min() with no arguments passes an empty array, which throws ArgumentException.
      return MinIter<T>(args.GetEnumerator());
    }

    /// <summary>Returns the largest item in a list of objects.</summary>
    /// <typeparam name="T">The numeric type.</typeparam>
    /// <param name="args">The list</param>
    /// <returns>The maximum value.</returns>
    /// <exception cref="ArgumentException">Thrown if the array is empty.</exception>
    public static T Max<T>(params T[] args) where T : IComparable<T>, IEquatable<T>
    {
      return MaxIter<T>(args.GetEnumerator());
    }

    /// <summary>Generates an "as-random-as-possible" hash from an array of integers.</summary>
    /// <param name="args">The array of values to hash.</param>
    /// <returns>The hashed integer.</returns>
    /// <remarks>This method implements the "Multiplicative Hashing" algorithm as described on 
    /// p. 75 of "The Art of Computer Programming: Sorting and Searching" by Donald E. Knuth.
    /// The purpose of this function is to generate "unpredictable" hash codes.</remarks>
    public static int Hasher(params int[] args)
    {
      // An empty argument list leaves this seed and returns 0.
      uint result = 0;
      foreach (int i in args)
      {
        // Each value is folded in before the multiply, so the result depends on argument order:
        // Hasher(1, 2) and Hasher(2, 1) generally differ.
        result ^= (uint)i;
        // The product wraps modulo 2^32. Under checked arithmetic it would throw OverflowException
        // instead.
        result *= HASH_SCATTERER;
        // The low bits of a product depend only on the low bits of its factors. XORing the upper
        // half down lets high input bits reach the low bits too.
        result = (result >> 16) ^ result;
      }
      // The cast reinterprets the bits, so results of 2^31 and above come out negative.
      return (int)result;
    }

    /// <summary>Takes the next multiple of N.</summary>
    /// <param name="m">Function value.</param>
    /// <param name="n">Multiple value.</param>
    /// <returns>Next m multiple of n. E.g. NextMultiple(2,3) = 3, NextMultiple(3,3) = 3;
    /// NextMultiple(-3,3) = -3.</returns>
    /// <exception cref="ArgumentException">Thrown when <paramref name="n"/> is less than or equal to zero.
    /// </exception>
    public static int NextMultiple(int m, int n)
    {
      // Shrinking a negative value's magnitude moves it up, so the result is the least multiple of
      // n that is >= m: NextMultiple(-4, 3) = -3 and NextMultiple(4, 3) = 6.
      return (m < 0) ? SmallerMultiple(m, n) : LargerMultiple(m, n);
    }

    /// <summary>Takes the previous multiple of N.</summary>
    /// <param name="m">Function value.</param>
    /// <param name="n">Multiple value.</param>
    /// <returns>Previous m multiple of n. E.g. PreviousMultiple(4,3) = 3, PreviousMultiple(3,3) = 3;
    /// PreviousMultiple(-3,3) = -3.</returns>
    /// <exception cref="ArgumentException">Thrown when <paramref name="n"/> is less than or equal to zero.
    /// </exception>
    public static int PreviousMultiple(int m, int n)
    {
      // This mirrors NextMultiple and gives the greatest multiple of n that is <= m, e.g.
      // PreviousMultiple(-4, 3) = -6 and PreviousMultiple(4, 3) = 3.
      return (m < 0) ? LargerMultiple(m, n) : SmallerMultiple(m, n);
    }

    /// <summary>Finds the larger multiple of n that is >= the absolute value of m.</summary>
    /// <param name="m">The base number.</param>
    /// <param name="n">The multiple number.</param>
    /// <returns>The larger multiple .</returns>
    public static int LargerMultiple(int m, int n)
    {
      if (n <= 0)
        throw new ArgumentException(Resources.IntegralValueGreaterThanZero);
      // Math.Abs throws OverflowException for int.MinValue.
      int absM = System.Math.Abs(m);
      // Adding n - 1 before the truncating division rounds up: absM = 7, n = 3 gives (9 / 3) * 3 =
      // 9, while absM = 6 stays 6. The sum absM + n - 1 has to fit in int.
      int result = ((absM + n - 1) / n) * n;
      // Reapplying the sign makes negative m round away from zero as well, e.g. LargerMultiple(-7,
      // 3) = -9.
      return (m < 0) ? -result : result;
    }

    /// <summary>Finds the smaller multiple of n that is &lt;= the absolute value of m.</summary>
    /// <param name="m">The base number.</param>
    /// <param name="n">The multiple number.</param>
    /// <returns>The smaller multiple.</returns>
    public static int SmallerMultiple(int m, int n)
    {
      if (n <= 0)
        throw new ArgumentException(Resources.IntegralValueGreaterThanZero);
      int absM = System.Math.Abs(m);
      // Integer division truncates, rounding the magnitude down: absM = 7, n = 3 gives 6. With the
      // sign restored, SmallerMultiple(-7, 3) = -6.
      int result = (absM / n) * n;
      return (m < 0) ? -result : result;
    }

    /// <summary>Finds the multiple of n that is nearest to m.</summary>
    /// <param name="m">The base number.</param>
    /// <param name="n">The multiple number.</param>
    /// <returns>The nearest multiple.</returns>
    public static int NearestMultiple(int m, int n)
    {
      if (n <= 0)
        throw new ArgumentException(Resources.IntegralValueGreaterThanZero);
      // The remainder is taken on the magnitude because C# % keeps the dividend's sign; for m =
      // -7, n = 3 it is 1.
      int positiveR = (m >= 0) ? m % n : -m % n;
      // A remainder of exactly half of n goes to the larger magnitude, so ties round away from
      // zero: NearestMultiple(6, 4) = 8, NearestMultiple(-6, 4) = -8, NearestMultiple(5, 4) = 4.
      return (2 * positiveR < n) ? SmallerMultiple(m, n) : LargerMultiple(m, n);
    }

    /// <summary>Narrows a value to a given range.</summary>
    /// <param name="x">The value.</param>
    /// <param name="low">The low boundary.</param>
    /// <param name="high">The high boundary.</param>
    /// <returns>The narrowed value.</returns>
    public static T NarrowToInterval<T>(T x, T low, T high) where T : IComparable<T>, IEquatable<T>
    {
      // This expects low <= high. Both bounds are inclusive, and x equal to low returns low, which
      // is the same value.
      return ((x.CompareTo(low) > 0)) ? ((x.CompareTo(high) <= 0) ? x : high) : low;
    }

    /// <summary>Narrows a value to a given range.</summary>
    /// <param name="x">The value.</param>
    /// <param name="range">The range.</param>
    /// <returns>The narrowed value.</returns>
    public static T NarrowToInterval<T>(T x, Range1<T> range) where T : IComparable<T>, IEquatable<T>
    {
      return NarrowToInterval(x, range.Min, range.Max);
    }

    /// <summary>Narrows a 2-index to a given range.</summary>
    /// <param name="x">The value.</param>
    /// <param name="low">The low boundary.</param>
    /// <param name="high">The high boundary.</param>
    /// <returns>The narrowed value.</returns>
    public static Index2 NarrowToInterval(Index2 x, Index2 low, Index2 high)
    {
      // Each component is clamped on its own, which gives the nearest point of the box spanned by
      // low and high.
      return new Index2(
        NarrowToInterval(x.I, low.I, high.I),
        NarrowToInterval(x.J, low.J, high.J));
    }

    /// <summary>Narrows a 3-index to a given range.</summary>
    /// <param name="x">The value.</param>
    /// <param name="low">The low boundary.</param>
    /// <param name="high">The high boundary.</param>
    /// <returns>The narrowed value.</returns>
    public static Index3 NarrowToInterval(Index3 x, Index3 low, Index3 high)
    {
      return new Index3(
        NarrowToInterval(x.I, low.I, high.I),
        NarrowToInterval(x.J, low.J, high.J),
        NarrowToInterval(x.K, low.K, high.K));
    }

    /// <summary>Determines if a value lies within a given range.</summary>
    /// <param name="value">The value.</param>
    /// <param name="low">The low boundary.</param>
    /// <param name="high">The high boundary.</param>
    /// <returns>True if it lies inside the range, false otherwise.</returns>
    public static bool InsideInterval<T>(T value, T low, T high) where T : IComparable<T>, IEquatable<T>
    {
      // Both bounds count as inside. With low greater than high, no value is inside.
      return !((value.CompareTo(low) < 0) || (value.CompareTo(high) > 0));
    }

    /// <summary>Determines if a value lies within a given range.</summary>
    /// <param name="value">The value.</param>
    /// <param name="range">The range</param>
    /// <returns>True if it lies inside the range, false otherwise.</returns>
    public static bool InsideInterval<T>(T value, Range1<T> range) where T : IComparable<T>, IEquatable<T>
    {
      return InsideInterval(value, range.Min, range.Max);
    }

    /// <summary>Returns the sign of a value with respect to a given range.</summary>
    /// <param name="x">The value.</param>
    /// <param name="low">The low boundary.</param>
    /// <param name="high">The high boundary.</param>
    /// <returns>+1 is greater than the high, -1 if less than the low, 0 otherwise.</returns>
    public static int SignInterval<T>(T x, T low, T high) where T : IComparable<T>, IEquatable<T>
    {
      // Values equal to either bound give 0; only values strictly outside give -1 or +1.
      return (x.CompareTo(low) >= 0) ? (x.CompareTo(high) <= 0) ? 0 : 1 : -1;
    }

    /// <summary>Returns the sign of a value with respect to a given range.</summary>
    /// <param name="x">The value.</param>
    /// <param name="range">The range</param>
    /// <returns>+1 is greater than the high, -1 if less than the low, 0 otherwise.</returns>
    public static int SignInterval<T>(T x, Range1<T> range) where T : IComparable<T>, IEquatable<T>
    {
      return SignInterval(x, range.Min, range.Max);
    }

    /// <summary>Determines if two single floating-point values are almost equal.</summary>
    /// <param name="x">The first value.</param>
    /// <param name="y">The second value.</param>
    /// <returns>True if they are almost equal, false otherwise.</returns>
    public static bool AlmostEqual(float x, float y)
    {
      // The difference is divided by 1 plus the mean magnitude, so near zero the test is absolute
      // and for large values it is relative. The tolerance is the float machine epsilon, 2^-23, so
      // a scaled difference of about one rounding step passes. NaN or infinite inputs make the
      // quotient NaN and give false.
      return ((Math.Abs(x - y) / (1.0f + (0.5f * (Math.Abs(x) + Math.Abs(y))))) < 1.1920929E-07f);
    }

    /// <summary>Determines if two single floating-point values are almost equal.</summary>
    /// <param name="x">The first value.</param>
    /// <param name="y">The second value.</param>
    /// <param name="epsilon">The applicable epsilon value.</param>
    /// <returns>True if they are almost equal, false otherwise.</returns>
    public static bool AlmostEqual(float x, float y, float epsilon)
    {
      // For x = 100, y = 101 the scaled difference is 1 / (1 + 100.5), about 0.00985, so an
      // epsilon of 0.01 accepts them.
      float diff = Math.Abs(x - y) / (1.0f + (0.5f * (Math.Abs(x) + Math.Abs(y))));
      // A zero epsilon asks for a scaled difference of exactly zero, since diff < 0 can never
      // hold. A negative epsilon always gives false.
      return (epsilon != 0.0f) ? diff < epsilon : diff == 0.0f;
    }

    /// <summary>Determines if two double floating-point values are almost equal.</summary>
    /// <param name="x">The first value.</param>
    /// <param name="y">The second value.</param>
    /// <returns>True if they are almost equal, false otherwise.</returns>
    public static bool AlmostEqual(double x, double y)
    {
      // This uses the same scaling as the float version, and the tolerance is the double machine
      // epsilon, 2^-52.
      return ((Math.Abs(x - y) / (1.0 + (0.5 * (Math.Abs(x) + Math.Abs(y))))) < 2.2204460492503131E-16);
    }

    /// <summary>Determines if two double floating-point values are almost equal.</summary>
    /// <param name="x">The first value.</param>
    /// <param name="y">The second value.</param>
    /// <param name="epsilon">The applicable epsilon value.</param>
    /// <returns>True if they are almost equal, false otherwise.</returns>
    public static bool AlmostEqual(this double x, double y, double epsilon)
    {
      double diff = Math.Abs(x - y) / (1.0 + (0.5 * (Math.Abs(x) + Math.Abs(y))));
      // A zero epsilon asks for an exactly zero scaled difference, and a negative one always gives
      // false.
      return (epsilon != 0.0) ? diff < epsilon : diff == 0.0;
    }

    /// <summary>Determines if a value is "reliably" greater than another.</summary>
    /// <param name="x">The value.</param>
    /// <param name="y">The other value.</param>
    /// <param name="epsilon">The last bit value.</param>
    /// <returns>True if x is greater than y by epsilon bits.</returns>
    /// <remarks>This algorithm is found on p. 234 of "The Art of Computer Programming:
    /// Fundamental Algorithms", 3e, by Donald E. Knuth.</remarks>
    public static bool GreaterThan(double x, double y, double epsilon)
    {
      // epsilon is the scaled tolerance handed to AlmostEqual, not a bit count. x must exceed y by
      // more than that tolerance, and NaN gives false.
      return (x > y) && !Algorithm.AlmostEqual(x, y, epsilon);
    }

    /// <summary>Determines if a value is "reliably" less than another.</summary>
    /// <param name="x">The value.</param>
    /// <param name="y">The other value.</param>
    /// <param name="epsilon">The last bit value.</param>
    /// <returns>True if x is less than y by epsilon bits.</returns>
    /// <remarks>This algorithm is found on p. 234 of "The Art of Computer Programming:
    /// Fundamental Algorithms", 3e, by Donald E. Knuth.</remarks>
    public static bool LessThan(double x, double y, double epsilon)
    {
      // y must exceed x by more than the scaled tolerance, and NaN gives false.
      return (x < y) && !Algorithm.AlmostEqual(x, y, epsilon);
    }

    /// <summary>Determines if a value is "reliably" greater than or equal to another.</summary>
    /// <param name="x">The first value.</param>
    /// <param name="y">The second value.</param>
    /// <param name="epsilon">The last bit value.</param>
    /// <returns>True if b is greater than or approx. equals y by epsilon bits.</returns>
    /// <remarks>This algorithm is found on p. 234 of "The Art of Computer Programming:
    /// Fundamental Algorithms", 3e, by Donald E. Knuth.</remarks>
    public static bool GreaterThanOrEquals(double x, double y, double epsilon)
    {
      // Values within tolerance count as equal even when x lies slightly below y.
      return (x >= y) || Algorithm.AlmostEqual(x, y, epsilon);
    }

    /// <summary>Determines if a value is "reliably" less than or equal to another.</summary>
    /// <param name="x">The first value.</param>
    /// <param name="y">The second value.</param>
    /// <param name="epsilon">The last bit value.</param>
    /// <returns>True if b is less than or approx. equals y by epsilon bits.</returns>
    /// <remarks>This algorithm is found on p. 234 of "The Art of Computer Programming:
    /// Fundamental Algorithms", 3e, by Donald E. Knuth.</remarks>
    public static bool LessThanOrEquals(double x, double y, double epsilon)
    {
      // Values within tolerance count as equal even when x lies slightly above y.
      return (x <= y) || Algorithm.AlmostEqual(x, y, epsilon);
    }

    /// <summary>Generalized swap method that swaps the values of two references.</summary>
    /// <typeparam name="T">The type of references.</typeparam>
    /// <param name="a">The first reference.</param>
    /// <param name="b">The second reference.</param>
    public static void Swap<T>(ref T a, ref T b)
    {
      T t = a;
      a = b;
      b = t;
    }

    /// <summary>Finds the greatest common divisor (GCD) of two integers u and v.</summary>
    /// <param name="u">The first integer, unmodified by subroutine.</param>
    /// <param name="v">The second integer, unmodified by subroutine.</param>
    /// <returns>Returns Gcd(u,v).</returns>
    /// <remarks>
    /// <para>This implementation is presented on p. 337 of "The Art of Computer Programming:
    /// Seminumerical Algorithms" by Donald E. Knuth, Second Edition, Addison-Wesley Publishing,
    /// Inc.</para>
    /// </remarks>
    public static int GreatestCommonDivisor(int u, int v)
    {
      if (v > u)
        Swap(ref u, ref v);

      // Euclid's step replaces (u, v) by (v, u mod v) until v is 0. For u = 18, v = 12 the pairs
      // run (12, 6), (6, 0), giving 6.
      while (v != 0)
      {
        u %= v;
        Swap(ref u, ref v);
      }
      // C# % keeps the dividend's sign, so u can end negative for negative inputs and is flipped
      // here. (0, 0) returns 0, and (x, 0) returns |x|.
      return (0 <= u) ? u : -u;
    }

    /// <summary>Finds the greatest common divisor (GCD) of two longs.</summary>
    /// <param name="u">The first long, unmodified by subroutine.</param>
    /// <param name="v">The second long, unmodified by subroutine.</param>
    /// <returns>Returns Gcd(u,v).</returns>
    /// <remarks>
    /// <para>This implementation is presented on p. 337 of "The Art of Computer Programming:
    /// Seminumerical Algorithms" by Donald E. Knuth, Second Edition, Addison-Wesley Publishing,
    /// Inc.</para>
    /// </remarks>
    public static long GreatestCommonDivisor(long u, long v)
    {
      if (v > u)
        Swap(ref u, ref v);

      while (v != 0)
      {
        u %= v;
        Swap(ref u, ref v);
      }

      // As in the int version, the sign is flipped, (0, 0) returns 0 and (x, 0) returns |x|.
      return (0 <= u) ? u : -u;
    }

    /// <summary>Computes the hypotenuse of a right triangle.</summary>
    /// <param name="a">The legnth of one side of a right triangle.</param>
    /// <param name="b">The length of the other side of a right triangle.</param>
    /// <returns>The length of the hypotenuse.</returns>
    public static double Hypotenuse(double a, double b)
    {
      return System.Math.Sqrt(a * a + b * b);
    }
  }
}
