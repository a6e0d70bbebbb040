using System;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;

namespace Velroren.Production.Engineering.Model.Cloud.Model
{
  /// <summary>
  /// Describes the main callback methods for WebView sending messages to the Plugin
  /// </summary>
  public interface IWebViewInteraction
  {
    /// <summary>
    /// Location the web view loads.
    /// </summary>
    Uri GetSourceUri();
    MsgType MessageType { get; }
  }
}
