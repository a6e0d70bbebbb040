using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
  /// <summary>
  /// A reference storage item wrapper for dealing with weak and strong references.  It
  /// exposes either a weak or strong reference and can be changed to manage that
  /// reference.
  /// </summary>
  public interface ITrackedReference<T> : IEquatable<ITrackedReference<T>> where T: class
  {
    /// <summary>
    /// Returns true if the reference is still valid, if a weak reference is being
    /// stored then it will be true if the weak reference is alive.
    /// </summary>
    bool IsAlive { get; }

    /// <summary>
    /// Type of reference being stored.
    /// </summary>
    ReferenceType Type { get; }

    /// <summary>
    /// The storage item.
    /// </summary>
    T Target { get; set; }

    /// <summary>
    /// The last time the target item was changed.  Good for expiring things.
    /// </summary>
    DateTime LastReferenceTimeUtc { get; }
  }
}
