namespace Velroren.Ocean.Basics
{
  /// <summary>The dimension of an index or extent; the value is the position of the component.</summary>
  public enum Dimension
  {
    /// <summary>The first dimension.</summary>
    I,

    /// <summary>The second dimension.</summary>
    J,

    /// <summary>The third dimension.</summary>
    K
  }
}
