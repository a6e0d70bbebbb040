using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.XPath;

namespace Velroren.Ocean.Core
{
  /// <summary>
  /// Controls how the module should be started by <see cref="SystemFactory"/>
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public enum PluginStartMode
  {
    /// <summary>
    /// Plugin is started during each application start
    /// </summary>
    Startup,
    /// <summary>
    /// Plugin is started manually
    /// </summary>
    Manual,
    /// <summary>
    /// Plugin is not started during application start
    /// </summary>
    Disable
  }
}
