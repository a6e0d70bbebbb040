namespace Velroren.Ocean.Core
{
  using System;

  /// <summary>
  /// Lifecycle interface that can be dropped.
  /// </summary>
  public interface IModule : IDisposable
  {
    /// <summary>
    /// Allocates all resources for the service.
    /// </summary>
    void Initialize();
    /// <summary>
    /// Cleans up all resources that have been allocated.
    /// </summary>
    void Disintegrate();
    /// <summary>
    /// Complete any initialization that requires all services to be initialized before calling.
    /// </summary>
    void Integrate();
    /// <summary>
    /// Complete any initialization that requires all module init to be completed before calling.
    /// </summary>
    void IntegratePresentation();
  }
}
