namespace Velroren.Ocean.Core
{
  using System.ComponentModel;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Defines the Plugin states.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification="None, Uninstalled and Unload have same value making warnings")]
  [System.Flags]
  public enum PluginState
  {
    /// <summary>
    /// Represents the state when plugin is not installed in repository
    /// </summary>
    None = 0,
    /// <summary>
    /// Represents the state when plugin is not installed in repository
    /// </summary>
    Uninstalled = 0,
    /// <summary>
    /// Represents the state when plugin is installed in repository
    /// </summary>
    Installed = 1,
    /// <summary>
    /// Represents the state when plugin is installed in repository
    /// </summary>
    Unloaded = Installed,
    /// <summary>
    /// Represents the state when plugin is loaded to the application domain and can be activated
    /// </summary>
    Loaded = Installed | 2
  }
}
