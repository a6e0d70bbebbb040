namespace Velroren.Ocean.Core.Configuration
{
  using System.ComponentModel;
  using System.IO;

  /// <summary>
  /// Settings provider for reading/writing application settings from XML configuration file.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public interface ISettingsProvider
  {
    /// <summary>
    /// Get the application path
    /// </summary>
    string ApplicationPath { get; }

    /// <summary>
    /// Gets the full path to application install directory.
    /// </summary>
    /// <value></value>
    string InstallPath { get; }

    /// <summary>
    /// Gets the setting specified by <paramref name="key"/>
    /// </summary>
    /// <param name="key">
    /// XPath to the property value.
    /// Format is the same as <see cref="System.Xml.XPath.XPathNavigator.SelectSingleNode(System.String)"/>
    /// </param>
    /// <returns>Parameter value</returns>
    string this[string key] { get; }

    /// <summary>
    /// Opens the settings stream for read.
    /// </summary>
    /// <returns>Returns null if settings stream not exists, otherwise returns <see cref="Stream"/></returns>
    Stream OpenRead();

    /// <summary>
    /// Opens the settings stream for edit.
    /// </summary>
    /// <returns>Not null; opens settings stream <see cref="Stream"/></returns>
    Stream OpenWrite();

    /// <summary>
    /// Determines if <see cref="Stream"/> can be constructed to app.config
    /// </summary>
    /// <returns></returns>
    bool CanWrite();
  }
}
