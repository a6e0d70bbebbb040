namespace Velroren.Production.Engineering.Model.Infrastructure.System
{
  /// <summary>
  /// This is the state of the system.
  /// </summary>
  public enum NuSystemState
  {
    /// <summary>
    /// None
    /// </summary>
    None,
    /// <summary>
    /// Initializing
    /// </summary>
    Initializing,
    /// <summary>
    /// Integrating
    /// </summary>
    Integrating,
    /// <summary>
    /// For clients only, for <see cref="Internals.ILegacyModule.IntegratePresentation"/>.
    /// </summary>
    IntegratingPresentation,
    /// <summary>
    /// Running
    /// </summary>
    Running,
    /// <summary>
    /// Disintegrating
    /// </summary>
    Disintegrating,
    /// <summary>
    /// Synchronizing (a synchronous operation runs; dialogs wait for it)
    /// </summary>
    Synchronizing,

    // Other names that callers give these values.
    Closed = None,
    Opened = Running,
    // Named by callers of another version; no value of this model sets them.
    NetworkPipesimError = 7,
  }
}
