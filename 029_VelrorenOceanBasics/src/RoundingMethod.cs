namespace Velroren.Ocean.Basics
{
  /// <summary>How a floating-point index is rounded to an integral index.</summary>
  public enum RoundingMethod
  {
    /// <summary>To the nearest integer, halves to the even one.</summary>
    Nearest,

    /// <summary>Down to the next lower integer.</summary>
    Floor,

    /// <summary>Up to the next higher integer.</summary>
    Ceiling
  }
}
