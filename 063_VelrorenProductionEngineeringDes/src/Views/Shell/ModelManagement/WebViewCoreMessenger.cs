/*
 * Hosts a WebView2 browser control and carries JSON messages between the desktop application and
 * the page it loads. The constructor starts an asynchronous setup that creates a per-instance
 * user-data folder, builds the WebView2 environment on it and wraps the resulting core webview.
 * Only after that does it create the message handler and subscribe to incoming messages and
 * outgoing resource requests. Messages from the page go to the handler; desktop code sends
 * messages or bulk model files back through the wrapper. When the browser process exits, the
 * user-data folder is deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud;
using Velroren.Production.Engineering.Model.Cloud.Model;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;

// ReSharper disable once CheckNamespace
namespace Velroren.Production.Engineering.Desktop.Views.Shell.ModelManagement
{
    public class WebViewCoreMessenger : IWebViewCoreMessenger, IWindowInteraction, IDisposable
    {
        protected ICoreWebView2Interactions _coreWebView2Interactions;
        private CoreWebView2Environment _env;
        private IModelManagementConfigurationService _delfiService;
        private IAuthManager _authManager;
        internal WebViewMessageHandler MessageHandler { get; private set; }
        private string _userDataDirectory;

        /// <summary>
        /// The lookup is retried on each access until the service directory returns a non-null
        /// instance, which is then cached.
        /// </summary>
        private IModelManagementConfigurationService DelfiService
        {
            get => _delfiService ??= ServiceDirectory.GetService<IModelManagementConfigurationService>();
        }

        private IAuthManager AuthManager
        {
            get => _authManager ??= ServiceDirectory.GetService<IAuthManager>();
        }

        /// <summary>
        /// The setup task is started but not awaited, so the wrapper and MessageHandler can still
        /// be null just after construction.
        /// </summary>
        public WebViewCoreMessenger(WebView2 webView, IWebViewInteraction webViewInteraction)
        {
            InitializeWebview2Async(webView);

            if (webView != null)
            {
                // Assigning Source can happen before the core webview is ready; the WebView2
                // control loads the address once initialization completes.
                webView.Source = webViewInteraction.GetSourceUri();
            }
        }

        public void SendMessage(WebViewMessage msg)
        {
            _coreWebView2Interactions?.PostWebMessageAsJson(JsonConvert.SerializeObject(msg));
        }

        /// <summary>
        /// A null message yields a message with null data; otherwise the object is converted to a
        /// JObject so it serializes as a nested JSON object.
        /// </summary>
        public void SendMessage(MsgType msgType, object message = null)
        {
            if (_coreWebView2Interactions == null)
            {
                return;
            }
            var data = message == null ? null : JObject.FromObject(message);
            var msg = new WebViewMessage(msgType, data);
            SendMessage(msg);
        }

        public void SendModelDataToWebView(
            CreateModelAdditionalData modelData,
            List<FileStream> streams,
            MsgType msgType = MsgType.ModelFilesFromDesktop
        )
        {
            var msg = new WebViewMessage(msgType, JObject.FromObject(modelData));

            // The buffer is sized to the combined length of all streams, e.g. streams of 10, 20
            // and 5 bytes give a 35-byte buffer.
            var sizeToAllocate = (ulong)streams.Sum(x => x.Length);

            using var modelFile = _coreWebView2Interactions.Environment.CreateSharedBuffer(sizeToAllocate);

            using (var webViewStream = modelFile.OpenStream())
            {
                // Streams are written back to back in list order, each from its current position,
                // so the page receives one concatenated block.
                streams.ForEach(s => s.CopyTo(webViewStream));
            }

            var json = JsonConvert.SerializeObject(msg);

            // The message JSON goes with the buffer as additional data, and the page gets
            // read-only access to the bytes.
            _coreWebView2Interactions.PostSharedBufferToScript(modelFile, CoreWebView2SharedBufferAccess.ReadOnly, json);
        }

        protected virtual WebViewMessageHandler NewMessageHandler => new WebViewMessageHandler(this);

        private async Task InitializeWebview2Async(WebView2 webView)
        {
            // The folder must exist before CreateCoreWebView runs, because the environment is
            // created on _userDataDirectory.
            _userDataDirectory = CreateTempDataDirectory();

            await CreateCoreWebView(webView);

            // The handler is created before the message subscription, so incoming messages always
            // find a handler.
            MessageHandler = NewMessageHandler;
            if (_coreWebView2Interactions != null)
            {
                _coreWebView2Interactions.SubscribeWebMessageReceived(WebView_WebMessageReceived);

                _coreWebView2Interactions.SubscribeWebResourceRequested(CoreWebView2_WebResourceRequested);
            }
        }

        protected virtual async Task CreateCoreWebView(WebView2 webView)
        {
            // A null browser folder makes WebView2 use the installed runtime; the second argument
            // isolates cookies and cache in this instance's folder.
            _env = await CoreWebView2Environment.CreateAsync(null, _userDataDirectory);

            await webView.EnsureCoreWebView2Async(_env);

            // The exit handler is attached only after the core webview has been initialized on
            // this environment.
            _env.BrowserProcessExited += HandleBrowserProcessExited;

            _coreWebView2Interactions = new PipesimCoreWebView2(
                webView.CoreWebView2,
                DelfiService.DelfiCloudUrl + KnownUrl.ModelManagement
            );
        }

        private static void CleanWebViewUserData(string userDataDirectory)
        {
            try
            {
                // Exceptions are caught and logged, so none escapes the browser-exit event
                // handler.
                ServiceDirectory.GetService<IDirectoryService>()?.DeleteDirectory(userDataDirectory, 3);
            }
            catch (Exception ex)
            {
                NuLogger.Error("Error in Deleting the webview2 cache data from folder : " + userDataDirectory, ex);
            }
        }

        private string CreateTempDataDirectory()
        {
            // Throws if the directory service is missing or returns an empty temporary folder
            // path.
            var directoryService = ServiceDirectory.GetService<IDirectoryService>();
            if (directoryService == null)
            {
                throw new ArgumentNullException(nameof(directoryService));
            }

            var temporaryFolder = directoryService.GetOrCreateTemporaryFolder(null);

            if (string.IsNullOrEmpty(temporaryFolder))
            {
                throw new ArgumentNullException(nameof(temporaryFolder));
            }

            var prodDataFolder = Path.Combine(temporaryFolder, "Roaming\\Velroren\\Prod-P3D");
            // A new GUID subfolder per instance keeps concurrent webviews from sharing one
            // user-data folder.
            var webViewDataFolder = Path.Combine(prodDataFolder, Guid.NewGuid().ToString());

            Directory.CreateDirectory(webViewDataFolder);

            return webViewDataFolder;
        }

        //Trigger when WebView Browser Exited. We need to clear this data
        private void HandleBrowserProcessExited(object sender, CoreWebView2BrowserProcessExitedEventArgs e)
        {
            CleanWebViewUserData(_userDataDirectory);
        }

        private void WebView_WebMessageReceived(object sender, ICoreWebView2WebMessageReceivedEventArgs args)
        {
            var webMessageAsJson = args.WebMessageAsJson;

            MessageHandler.HandleMessage(webMessageAsJson, this);
        }

        private void CoreWebView2_WebResourceRequested(object sender, ICoreWebView2WebResourceRequestedEventArgs e)
        {
            // Every intercepted request gets the data partition header; with no auth manager the
            // value passed is null.
            e.Request.Headers.SetHeader("data-partition-id", AuthManager?.GetTokenInfo().DataPartitionId);
        }

        #region Implementation of IWindowInteraction

        /// <summary>
        /// Cancel and Ok both close the model management dialog, passing false or true as its
        /// result.
        /// </summary>
        public void Cancel()
        {
            CloseWindow(false);
        }

        public void Ok()
        {
            CloseWindow(true);
        }

        private void CloseWindow(bool result)
        {
            var dialogService = ServiceDirectory.GetService<IDialogService>();
            dialogService?.CloseDialog(result, typeof(ModelManagementViewModel));
        }

        /// <summary>
        /// Only the message handler is disposed, and only if initialization has already created it.
        /// </summary>
        public void Dispose()
        {
            MessageHandler?.Dispose();
        }

        #endregion
    }
}
