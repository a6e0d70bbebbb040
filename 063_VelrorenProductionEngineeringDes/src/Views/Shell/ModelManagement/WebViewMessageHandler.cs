using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    /// <summary>
    /// Answers the model management web app's messages: it hands the web app the sign-in token
    /// (when asked and whenever a new one is had), opens the model the web app picked, publishes
    /// the current model to it, and closes the window when the web app is done or cancels.
    /// </summary>
    public class WebViewMessageHandler : ITokenStatusChanged, IDisposable
    {
        private readonly IWebViewCoreMessenger _messenger;
        private readonly IAuthManager _authManager;
        private readonly PublishService _publishService = new PublishService();

        public WebViewMessageHandler(IWebViewCoreMessenger messenger)
        {
            _messenger = messenger;
            _authManager = ServiceDirectory.GetService<IAuthManager>();
            _authManager?.SubscribeToStatusChange(this);
        }

        public void HandleMessage(string webMessageAsJson, IWindowInteraction window)
        {
            var message = JsonConvert.DeserializeObject<WebViewMessage>(webMessageAsJson);
            var data = message?.Message as JToken;
            switch (message?.Type)
            {
                case MsgType.WebAppReady:
                case MsgType.WaitForToken:
                    SendToken(_authManager?.GetTokenInfo());
                    break;
                case MsgType.OpenModel:
                    ServiceDirectory.GetService<IDownloadPipsService>()?.Download(data?.ToString(Formatting.None), false);
                    window.Ok();
                    break;
                case MsgType.StartPublishCase:
                case MsgType.StartPublishAsCase:
                    _publishService.Publish(_messenger, data?.ToObject<PublishCaseMessage>());
                    break;
                case MsgType.NetworkWithConnectedWells:
                    _publishService.PublishNetworkModelWithConnectedWells(_messenger, data?.ToObject<PublishCaseMessage>());
                    break;
                case MsgType.PublishDone:
                    window.Ok();
                    break;
                case MsgType.CloseDialog:
                    window.Cancel();
                    break;
                case MsgType.Error:
                    NuLogger.Error("Model management: " + data);
                    break;
            }
        }

        private void SendToken(ITokenInfo tokenInfo)
        {
            if (tokenInfo != null && tokenInfo.TokenRetrievedSuccessfully)
                _messenger.SendMessage(MsgType.NewToken, tokenInfo);
        }

        public void OnAuthorizedStatusChanged(bool isAuthorized)
        {
        }

        public void OnNewAuthorizationStarted()
        {
        }

        public void OnNewAuthorizationCompleted(ITokenInfo newTokenInfo) => SendToken(newTokenInfo);

        public void Dispose()
        {
            _authManager?.UnSubscribeFromStatusChange(this);
        }
    }
}
