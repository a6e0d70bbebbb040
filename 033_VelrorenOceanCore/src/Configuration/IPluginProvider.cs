using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Velroren.Ocean.Core.Configuration
{
  using Velroren.Ocean.Core;

  /// <summary>
  /// Provides application plugin settings management for current application.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface IPluginProvider
  {
    /// <summary>
    /// Reads the plugin settings form the provider.
    /// </summary>
    void Read();

    /// <summary>
    /// Writes the plugin settings changes back to the provider.
    /// </summary>
    void Write();

    /// <summary>
    /// Determines if settings provider its writable.
    /// </summary>
    /// <returns></returns>
    bool CanWrite();

    /// <summary>
    /// Gets the settings for each of the new plugins dequeued and disabled.
    /// </summary>
    /// <value></value>
    IEnumerable<ComponentRuntimeInformation> Plugins { get; }

    /// <summary>
    /// Installs the plugin.
    /// </summary>
    /// <param name="package">The package to install.</param>
    void InstallPlugin(IPluginPackage package);

    /// <summary>
    /// Uninstalls the plugin.
    /// </summary>
    /// <param name="id">The unique identifier of the plugin to remove.</param>
    void UninstallPlugin(PluginIdentifier id);

    /// <summary>
    /// Gets the provider name.
    /// </summary>
    /// <value>The name.</value>
    String Name { get; }

    /// <summary>
    /// Reindexes the plugin help files.
    /// </summary>
    /// <returns>Returns true on success.</returns>
    bool ReIndexHelpFiles(String appPath);
  }
}
