using System;
using JetBrains.Annotations;

namespace Velroren.Production.Common.Radix
{
  /// <summary>
  /// Interface that should be implemented by object that can wrap exceptions.
  /// </summary>
  public interface ICanFail
  {
    #region Public properties


    /// <summary>
    /// Specifies whether object is failed (has exception).
    /// </summary>
    bool IsFailed { get; }

    /// <summary>
    /// Gives the exception. If there's no exception, will throw.
    /// </summary>
    [NotNull]
    Exception Exception { get; }

    #endregion
  }
}
