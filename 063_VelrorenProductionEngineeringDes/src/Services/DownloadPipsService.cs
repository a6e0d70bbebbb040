/*
 * Opens a cloud-hosted model from a web-view message. The public entry point first makes sure the
 * user is signed in, asking for a login if needed. It then parses the message as base64 or plain
 * text and passes it to the private download routine. That routine downloads an archive using the
 * current token and extracts it beside itself. It gathers the .pip files and at most one .sim
 * file, then queues opening of the first .pip plus a notification. Collaborating services are
 * resolved lazily from ServiceDirectory, and every failure ends in the same error dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement;
using Velroren.Production.Engineering.Model.Cloud.ModelManagement.Download;
using Velroren.Production.Engineering.Model.Cloud.Model;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Desktop.Services
{
    internal class DownloadPipsService : IDownloadPipsService, IDisposable
    {
        private IProgressService _progressService;
        private IAuthManager _authManager;
        private IDialogService _dialogService;
        private IResourceStringService _resourceStringService;

        /// <summary>
        /// A null lookup result is not cached, so ServiceDirectory is queried again on each access
        /// until a service is found.
        /// </summary>
        private IProgressService ProgressService => _progressService ?? (_progressService = ServiceDirectory.GetService<IProgressService>());
        private IAuthManager AuthManager => _authManager ?? (_authManager = ServiceDirectory.GetService<IAuthManager>());
        private IDialogService DialogService => _dialogService ?? (_dialogService = ServiceDirectory.GetService<IDialogService>());
        private IResourceStringService ResourceStringService => _resourceStringService ?? (_resourceStringService = ServiceDirectory.GetService<IResourceStringService>());

        /// <summary>
        /// Returns null when there is no auth manager or the user is not authorized, and the
        /// download then receives a null token.
        /// </summary>
        private ITokenInfo GetToken()
        {
            if (AuthManager == null || !AuthManager.IsAuthorized)
            {
                return null;
            }

            var token = AuthManager.GetTokenInfo();
            return token;
        }

        /// <summary>
        /// An authorization failure is only logged, while a message that cannot be parsed shows the
        /// error dialog; in both cases nothing is downloaded.
        /// </summary>
        public async void Download(string webViewMessage, bool isBase64String)
        {
            if (!IsAuthorized())
            {
                NuLogger.Error($"Unable to open model from Cloud.Received message:{webViewMessage}");
                return;
            }

            IOpenModelMessage msg = null;
            try
            {
                msg = isBase64String
                    ? OpenModelMessage.FromBase64(webViewMessage)
                    : OpenModelMessage.FromString(webViewMessage);
            }
            catch (Exception)
            {
                ShowMessageDialog();
                return;
            }

            await Download(msg);
        }


        /// <summary>
        /// The dialog appears only when both the resource string service and the dialog service
        /// resolve; otherwise the failure is silent apart from any log entry.
        /// </summary>
        private void ShowMessageDialog()
        {
            if (ResourceStringService != null)
            {

                DialogService?.ErrorThreadSafe(ResourceStringService.OpenFromCloud,
                    ResourceStringService.OpenProjectFromModelManagementFailed, null);
            }
        }


        private async Task Download(IOpenModelMessage openedModelMessage)
        {
            try
            {
                using (ProgressService?.StartOpenModel())
                {
                    // Each progress report's Info text is shown as the progress message; a null or
                    // empty path means the download produced nothing.
                    var downloadedFile = await DownloadService.DownloadModel(openedModelMessage, GetToken()?.Token, progress => { ProgressService?.DisplayMessage(progress.Info); });
                    if (string.IsNullOrEmpty(downloadedFile))
                    {
                        ShowMessageDialog();
                        return;
                    }
                    var outputDirectory = Path.GetDirectoryName(downloadedFile);
                    var cloudOpenService = ServiceDirectory.GetService<IPipsModelStatusService>();

                    // GetDirectoryName gives null for a root or empty path; the exception thrown
                    // here is caught below, logged and reported through the dialog.
                    if (string.IsNullOrEmpty(outputDirectory))
                    {
                        throw new ArgumentNullException(nameof(outputDirectory));
                    }

                    // The archive is extracted into its own folder, overwriting files with the
                    // same name, so the searches below see every matching file in that folder.
                    SafeZipFile.ExtractToDirectory(downloadedFile, outputDirectory, true);
                    var openModelService = ServiceDirectory.GetService<IOpenModelService>();


                    // At least one .pip is required and more are accepted; for example, two .pip
                    // files and one .sim give a three-element array with the .sim last.
                    var pipsFiles = Directory.GetFiles(outputDirectory, "*.pip");
                    if (pipsFiles.Length == 0)
                    {
                        throw new Exception($"Error during processing of the project downloaded from the PIPSM Cloud. Expected 1 or 2 files, found {pipsFiles.Length}.");
                    }

                    var simsFiles = Directory.GetFiles(outputDirectory, "*.sim");
                    if (simsFiles.Length > 1)
                    {
                        throw new Exception($"Error during processing of the project downloaded from the PIPSM Cloud. The number of .pip expected to be 1 or 2, found {simsFiles.Length}.");
                    }

                    if (simsFiles.Length == 1)
                    {
                        pipsFiles = pipsFiles.Append(simsFiles[0]).ToArray();
                    }

                    var invokeMethodService = ServiceDirectory.GetService<IInvokeMethodService>();

                    // Opening runs through the invoke service at ContextIdle priority, only the
                    // first .pip is opened, and the notification afterwards receives the full file
                    // list.
                    invokeMethodService?.BeginInvoke(() =>
                    {
                        openModelService?.OpenPipsFile(pipsFiles[0]);
                        cloudOpenService?.OnModelOpenedFromModelManagement(openedModelMessage, pipsFiles);
                    }, PipesimDispatcherPriority.ContextIdle);
                }
            }
            catch (Exception ex)
            {
                NuLogger.Error("Unable to open model from Model Management." + ex.Message);
                ShowMessageDialog();
            }
        }

        /// <summary>
        /// Triggers a login when not yet authorized, shows the token's failure message when
        /// retrieval failed, and reports success only for a token retrieved successfully.
        /// </summary>
        private bool IsAuthorized()
        {
            if (AuthManager == null)
            {
                return false;
            }

            if (!AuthManager.IsAuthorized)
            {
                AuthManager.LogInOrOut(true);
            }

            var tokenInfo = AuthManager.GetTokenInfo();
            if (DialogService != null && tokenInfo != null && !string.IsNullOrEmpty(tokenInfo.FailureMessage) &&
                !tokenInfo.TokenRetrievedSuccessfully)
            {
                var resourceStringService = ServiceDirectory.GetService<IResourceStringService>();
                DialogService.Error(resourceStringService?.AuthorizationErrorDialogTitle, tokenInfo.FailureMessage, null);
            }

            return tokenInfo != null && tokenInfo.TokenRetrievedSuccessfully;
        }

        public void Dispose()
        {
        }
    }
}
