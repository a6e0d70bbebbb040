using System.Collections.Generic;
using JetBrains.Annotations;

// ReSharper disable UnusedTypeParameter - because T is needed for interface implementation
// ReSharper disable UnusedParameter.Global - because T is needed for interface implementation
namespace Velroren.Production.Common.Radix
{
  /// <summary>
  /// Basic interface for objects that provides option-like values (or lack of one). 
  /// Guarantees are not met for members if underlying value is not acquired.
  /// </summary>
  /// <typeparam name="TValue">
  /// Type of option.
  /// </typeparam>
  public interface IStrictOption<out TValue> : IEnumerable<TValue>
  {
    #region Properties

    /// <summary>
    /// Whether option returns Some value.
    /// </summary>
    bool IsSome { get; }

    /// <summary>
    /// Whether option returns None value.
    /// </summary>
    bool IsNone { get; }

    /// <summary>
    /// Value stored in an option. Not warranted to be failsafe on None .
    /// </summary>
    [NotNull]
    TValue Value { get; }

    #endregion
  }
}
