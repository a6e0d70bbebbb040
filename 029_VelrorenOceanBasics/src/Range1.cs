using System;

namespace Velroren.Ocean.Basics
{
  /// <summary>A closed one-dimensional range of values.</summary>
  /// <typeparam name="T">The type of the values.</typeparam>
  [Serializable]
  public struct Range1<T> where T : IComparable<T>, IEquatable<T>
  {
    /// <summary>Creates the range from its lower and upper bound.</summary>
    public Range1(T min, T max)
    {
      Min = min;
      Max = max;
    }

    /// <summary>Gets the lower bound.</summary>
    public T Min { get; }

    /// <summary>Gets the upper bound.</summary>
    public T Max { get; }
  }
}
