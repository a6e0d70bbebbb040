using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
  /// <summary>
  /// Type of reference, weak or strong.
  /// </summary>
  public enum ReferenceType
  {
    /// <summary>
    /// Weak reference type.
    /// </summary>
    Weak,

    /// <summary>
    /// Strong reference type.
    /// </summary>
    Strong
  }
}
