namespace Velroren.Ocean.Core
{
  using System;

  /// <summary>
  /// Flags how the plugin start will be done by the application shell.
  /// </summary>
  public enum PluginStartupAction
  {
    /// <summary>
    /// The plugin will be started by the main application
    /// </summary>
    None,
    /// <summary>
    /// The plugin will be removed by the main application
    /// </summary>
    Remove,
    /// <summary>
    /// The plugin will be updated by the main application
    /// </summary>
    Update
  }
}
