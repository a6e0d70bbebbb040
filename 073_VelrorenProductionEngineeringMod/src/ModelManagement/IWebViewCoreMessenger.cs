/*
 * Sends messages to the web view, either prebuilt or by type with an optional payload, and sends
 * model data with open file streams, tagged ModelInfo unless another type is given.
 */
using System.Collections.Generic;
using System.IO;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement
{
  public interface IWebViewCoreMessenger
  {
    void SendMessage(WebViewMessage msg);
    void SendMessage(MsgType msgType, object message = null);
    void SendModelDataToWebView(CreateModelAdditionalData modelData, List<FileStream> streams, MsgType msgType = MsgType.ModelInfo);
  }
}
