using System;

// ReSharper disable RedundantTypeDeclarationBody - we want them there, in case we'll want more information in the future

namespace Velroren.Production.Common.Radix
{
  /// <summary>
  /// This type is similar to 'void', only it can be used in places where generic parameters requires a type or an instance.
  /// It is also used because void in not a type in C#.
  /// If you'll write an equivalent to UnitType class (in functional languages), UnitType proper has only one value: '()' - UnitValue.
  /// Can be used in places where you need callback methods to return no value, 
  /// or in cases where method should be used both as a Task (thus requiring a value to be returned),
  /// or as an Action (thus requiring to not return a value).
  /// </summary>
  public struct UnitType : IEquatable<UnitType>, IComparable<UnitType>
  {
    #region Unit

    /// <summary>
    /// Never assigned, so it holds default(UnitType), the same as new UnitType().
    /// </summary>
    private static readonly UnitType Singleton;
    /// <summary>
    /// Represents the only possible value UnitType can provide.
    /// </summary>
    public static UnitType Unit { get { return Singleton; } }

    #endregion

    #region External constructors for imitated generics

    /// <summary>
    /// Yields equivalent of 'Unit' value.
    /// </summary>
    public static UnitType FromSome<T>(T c) { return Singleton; }
    /// <summary>
    /// Yields equivalent of 'Unit' value.
    /// </summary>
    public static UnitType FromNone() { return Singleton; }

    #endregion

    #region IComparable<UnitType>, IEquatable<UnitType>, ToString, GetHashCode, Equals, ==, !=

    /// <summary>
    /// Always 0, so sorting never reorders units and stays consistent with Equals returning true.
    /// </summary>
    int IComparable<UnitType>.CompareTo(UnitType other) { return 0; }
    bool IEquatable<UnitType>.Equals(UnitType other) { return true; }
    /// <summary>
    /// Any boxed UnitType compares equal, since all values are identical; null or any other type
    /// gives false.
    /// </summary>
    public override bool Equals(object obj) { return obj is UnitType; }
    /// <summary>
    /// A constant hash keeps equal values hashing alike, as Equals requires.
    /// </summary>
    public override int GetHashCode() { return 0; }
    public override string ToString() { return "()"; }
    public static bool operator ==(UnitType first, UnitType second) { return true; }
    public static bool operator !=(UnitType first, UnitType second) { return false; }

    #endregion
  }
}
