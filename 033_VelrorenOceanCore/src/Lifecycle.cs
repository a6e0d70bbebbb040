namespace Velroren.Ocean.Core
{
  /// <summary>
  /// State of the System
  /// </summary>
  public enum SystemState
  {
    /// <summary>
    /// The order follows the IModule lifecycle: Initialize, Integrate, IntegratePresentation, then
    /// Disintegrate.
    /// </summary>
    None,
    Initializing,
    Integrating,
    IntegratingPresentation,
    Running,
    Disintegrating
  }

  /// <summary>
  /// State of the module in the system
  /// </summary>
  public enum ModuleState
  {
    None,
    Initialized,
    Integrated,
    IntegratedPresentation,
    Disintegrated
  }
}
