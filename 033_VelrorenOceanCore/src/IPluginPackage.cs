namespace Velroren.Ocean.Core
{
  using System.ComponentModel;

  /// <summary>
  /// Represents the plugin package to be installed defines how toextract the package to the physical application folder.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface IPluginPackage
  {
    /// <summary>
    /// Gets the plugin information.
    /// </summary>
    /// <value>The plugin.</value>
    PluginRuntimeInformation Plugin { get; }

    /// <summary>
    /// Extracts the content of the package to the specifed path.
    /// </summary>
    /// <param name="destinationDirectory">A physical path where to put the content.</param>
    void ExtractPluginToDirectory(string destinationDirectory);
  }
}
