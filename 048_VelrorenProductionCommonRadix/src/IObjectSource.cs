using JetBrains.Annotations;

namespace Velroren.Production.Common.Radix
{
  /// <summary>
  /// Basic contract for objects delivering option-like values. 
  /// Doesn't stipulate whether it is certain.
  /// </summary>
  public interface IObjectSource<out T>
  {
    /// <summary>
    /// Yields the object provided by source.
    /// </summary>
    [CanBeNull]
    T GetSourcedObject();
  }
}
