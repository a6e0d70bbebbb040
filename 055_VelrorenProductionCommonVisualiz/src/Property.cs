namespace Velroren.Production.Common.Visualization.Model
{
  using System;
  using System.Diagnostics;

  /// <summary>
  /// A property is a key object; two instances with equal names are still different properties.
  /// </summary>
  [DebuggerDisplay("{DebuggerDisplay,nq}", Target = typeof(Property<>))]
  public class Property<T>
    : IProperty
    , IEquatable<IProperty>
  {
    public bool IsPreserved { get; private set; }

    public string Name => _name;

    /// <summary>
    /// Constructor that accepts whether a property is preserved.
    /// </summary>
    /// <param name="isPreserved">True if the property is long-lasting and should be preserved.</param>
    public Property(bool isPreserved)
      : this(null, isPreserved)
    { }

    /// <summary>
    /// Unnamed and not preserved.
    /// </summary>
    public Property()
      : this(null, false)
    { }

    public Property(string name, bool isPreserved = false)
    {
      this._name = name;
      IsPreserved = isPreserved;
    }

    /// <summary>
    /// Reference equality only, so each static instance is its own key regardless of Name or T.
    /// </summary>
    bool IEquatable<IProperty>.Equals(IProperty other)
    {
      return ReferenceEquals(this, other);
    }

    private readonly string _name;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal string DebuggerDisplay => $"{Name} (Property<{typeof(T).Name}>)";
  }
}
