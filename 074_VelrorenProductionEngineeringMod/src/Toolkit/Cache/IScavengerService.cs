using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
  /// <summary>
  /// Interface for the ScavengerService.
  /// </summary>
  public interface IScavengerService
  {
    /// <summary>
    /// Register an <see cref="IScavengeable"/> with the <see cref="IScavengerService"/>.  It
    /// will periodically call the <see cref="IScavengeable"/>'s Scavenge method.
    /// </summary>
    /// <param name="scavengeable"><see cref="IScavengeable"/> to be registered.</param>
    void Register(IScavengeable scavengeable);

    /// <summary>
    /// Unregister an <see cref="IScavengeable"/> from periodically having its Scavenge
    /// method called.
    /// </summary>
    /// <param name="scavengeable"><see cref="IScavengeable"/> to unregister.</param>
    void Unregister(IScavengeable scavengeable);

    /// <summary>
    /// Force a scavenge.
    /// </summary>
    /// <param name="timeoutMilliseconds">Timeout in milliseconds.</param>
    bool ForceScavenge(int timeoutMilliseconds);

    /// <summary>
    /// Pause the periodic scavenging.
    /// </summary>
    void Pause();

    /// <summary>
    /// Resume the periodic scavenging.
    /// </summary>
    void Resume();

    /// <summary>
    /// Scoped alternative to Pause and Resume. Keep the returned object and dispose it to end the
    /// suspension.
    /// </summary>
    IDisposable Suspend();

    /// <summary>
    /// Expire all objects.
    /// </summary>
    /// <param name="timeoutMilliseconds">The maximum amount of time allowed for this method call.</param>
    void ExpireAll(int timeoutMilliseconds);
  }
}
