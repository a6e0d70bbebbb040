using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
  /// <summary>
  /// An item within a collection that has a notion of elapsed lifetime since
  /// access or creation.  The collection will "scavenge" itself
  /// periodically by removing items that have exceeded their lifetimes.
  /// </summary>
  public interface IScavengeable
  {
    /// <summary>
    /// General purpose object for use in synchronizing access to internal
    /// data structures by the scavenger service.
    /// </summary>
    object SyncRoot { get; }

    /// <summary>
    /// Forces the scavengeable to re-examine itself and remove any expired entries.
    /// The implementation must be locked by SyncRoot prior to calling this method.
    /// </summary>
    int Scavenge(DateTime now, out int numExpired, out int totalNumExpired, out int numScavenged);
    
    /// <summary>
    /// Returns true if the scavengeable has entries that want to be scavenged.
    /// </summary>
    bool HasEntries { get; }
  }
}
