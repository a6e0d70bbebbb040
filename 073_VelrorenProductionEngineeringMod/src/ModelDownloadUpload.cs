/*
 * Drives one model transfer against cloud storage or a local file. The public constructor copies
 * launch input into a LaunchData and registers default HTTP services. Download, Upload or
 * GetModelUpdateJSON then run the steps and report failure through a false or null result plus the
 * Errors list. A callback or update URL that is a file URI is read from disk instead of the
 * network. Download, Upload and the server path of GetModelUpdateJSON clear earlier errors first.
 * They then hand the work to a FileTransfer, which reads from and writes results into the same
 * LaunchData.
 */
using Velroren.Production.Engineering.Model.Cloud.Utils;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Velroren.Production.Engineering.Model.Cloud
{
    public class ModelDownloadUpload
    {
        private const string ApprovedUrlError = "Url is not approved";

        /// <summary>
        /// Errors exposes this same list instance, so a caller holding it sees it emptied when the
        /// next operation starts.
        /// </summary>
        private readonly List<PtsError> _errors = new List<PtsError>();

        private readonly IFileUtil _fileUtil;
        private readonly IFileTransfer _fileTransfer;
        private readonly IStaging _staging;
        private readonly ICallbackValidator _callbackValidator;
        /// <summary>
        /// Assigned only by the launch-input constructor; ExportAllWells and ClearErrors tolerate
        /// it being null.
        /// </summary>
        private readonly LaunchData _launchData;

        public IEnumerable<PtsError> Errors
        {
            get
            {
                return _errors;
            }
        }

        public string PipsFile { get; private set; } = string.Empty;

        public CloudModel PublishedModel { get; private set; }

        public bool ExportAllWells
        {
            get
            {
                return _launchData?.ExportAllWells ?? false;
            }
        }

        /// <summary>
        /// Chains to the three-argument constructor first, so the file-transfer factory is resolved
        /// before the launch data is built. The input token goes through the AccessToken setter, so
        /// it is reused until it nears expiry.
        /// </summary>
        public ModelDownloadUpload(CloudLaunchInputData data, ITokenService tokenService) :
            this(new Staging(), new FileUtil(), new CallbackValidator())
        {
            _launchData = new LaunchData(new TokenCache(tokenService));
            _launchData.CallbackUrl = data.CallbackUrl;
            _launchData.ModelId = data.ModelId;
            _launchData.DataPartitionId = data.DataPartitionId;
            _launchData.EntityId = data.EntityId;
            _launchData.AccessToken = data.AccessToken;
            _launchData.ModelUpdateUrl = data.ModelUpdateUrl;
            _launchData.AppKey = data.AppKey;
            _launchData.ExportAllWells = data.ExportAllWells;
            _launchData.PassThrough = data.PassThrough;

            // Default HTTP services are added only when none are registered yet, so any service
            // already in the directory is kept.
            if (ServiceDirectory.GetService<IHttpClientService>() == null)
            {
                ServiceDirectory.AddService(typeof(IHttpClientService), new HttpClientService());
            }
            if (ServiceDirectory.GetService<IHttpMessageService>() == null)
            {
                ServiceDirectory.AddService(typeof(IHttpMessageService), new HttpMessageService());
            }
        }
        /// <summary>
        /// Create object to be used for downloading or uploading model
        /// </summary>
        public ModelDownloadUpload(IStaging staging, IFileUtil fileUtil, ICallbackValidator callbackValidator)
        {
            _fileUtil = fileUtil;
            // The factory is shared through the service directory: the first instance registers a
            // default, and later instances reuse whatever is registered.
            var cfFactory = ServiceDirectory.GetService<ICloudFileTransferFactory>();
            if (cfFactory == null)
            {
                cfFactory = new CloudFileTransferFactory();
                ServiceDirectory.AddService(typeof(ICloudFileTransferFactory), cfFactory);
            }

            // With CloudFileTransferFactory each read of FileTransferService creates a new
            // service, so each instance gets its own.
            _fileTransfer = new FileTransfer(cfFactory.FileTransferService);
            _staging = staging;
            _callbackValidator = callbackValidator;
        }

        /// <summary>
        /// Get the most recently sent model update json, from a local file or from the model api
        /// </summary>
        public string GetModelUpdateJSON()
        {
            // A file URI in ModelUpdateUrl takes precedence over the server; GetAbsoluteFilePath
            // returns empty for anything else, including null or relative strings.
            string filePath = _callbackValidator.GetAbsoluteFilePath(_launchData.ModelUpdateUrl);
            if (!string.IsNullOrWhiteSpace(filePath))
            {
                return GetModelUpdateJSONFromFile(filePath);
            }
            if (!string.IsNullOrEmpty(_launchData.ModelUpdateUrl))
            {
                return GetModelUpdateJSONFromServer();
            }
            // Returns null without recording an error when no update URL was given.
            return null;
        }

        /// <summary>
        /// Unlike the server path, this does not clear earlier errors. A missing file or a read
        /// exception adds one General error and returns null.
        /// </summary>
        private string GetModelUpdateJSONFromFile(string filePath)
        {
            try
            {
                if(!File.Exists(filePath))
                {
                    var errMsg = "Update production data failed: " + filePath +  " does not exist";
                    NuLogger.Error(errMsg, LogCategories.User);
                    _errors.Add(new PtsError(ErrorTypes.General, errMsg));
                    return null;
                }
                return File.ReadAllText(filePath);
            }
            catch (Exception ex)
            {
                NuLogger.Error("Update production data failed", LogCategories.User, ex);
                _errors.Add(new PtsError(ErrorTypes.General, "Update production data failed"));
                return null;
            }
        }

        public string GetModelUpdateJSONFromServer()
        {
            ClearErrors();
            try
            {
                // The transfer is expected to fill _launchData.ModelUpdateJSON. On failure the
                // LaunchData errors are copied, and whatever the property holds is still returned.
                var success = _fileTransfer.GetModelUpdateJSON(_launchData);

                if (!success)
                {
                    AddErrors(_launchData);
                }

                return _launchData.ModelUpdateJSON;
            }
            catch (Exception ex)
            {
                NuLogger.Error("Update production data failed", LogCategories.User, ex);
                _errors.Add(new PtsError(ErrorTypes.General, "Update production data failed"));
                return null;
            }
        }

        /// <summary>
        /// Create a empyt staging folder and downloads the specified model and entity
        /// </summary>
        public bool Download()
        {
            // Logs the parameters before any validation, so rejected launches still show what was
            // passed.
            _launchData.DisplayDownloadParameters();

            ClearErrors();
            // The staging folder is created even for a local file, because DownloadLocalFile
            // copies into it.
            _launchData.StagingFolder = _staging.CreateStagingFolder();

            string filePath = _callbackValidator.GetAbsoluteFilePath(_launchData.CallbackUrl);

            // A file URI callback skips the model id, URL and token checks entirely.
            if (!string.IsNullOrWhiteSpace(filePath))
            {
                return DownloadLocalFile(filePath);
            }

            // Checks run in a fixed order: the model id must parse as a GUID, then the callback
            // URL must pass the host rule, then a token must be available. The first failure
            // records one error and returns false.
            bool isValidModelId = ValidateModelId(_launchData.ModelId);
            if (!isValidModelId)
            {
                _errors.Add(new PtsError(ErrorTypes.ModelIdError, "Model id " + _launchData.ModelId + " is not valid"));
                return false;
            }

            bool urlValidationSuccess = _callbackValidator.Validate(_launchData.CallbackUrl);
            if (!urlValidationSuccess)
            {
                NuLogger.Error(ApprovedUrlError, LogCategories.User);
                _errors.Add(new PtsError(ErrorTypes.UrlError, ApprovedUrlError));
                return false;
            }

            // Reading AccessToken may query the token cache, which also sets the
            // AccessTokenErrorMessage used just below.
            var token = _launchData.AccessToken;
            if (string.IsNullOrEmpty(token))
            {
                NuLogger.Error("Failed to GetAccessToken.", LogCategories.User);
                var message = "Failed to get a valid token";
                if (!string.IsNullOrEmpty(_launchData.AccessTokenErrorMessage))
                {
                    message += ". " + _launchData.AccessTokenErrorMessage;
                }
                _errors.Add(new PtsError(ErrorTypes.General, message));
                return false;
            }

            bool isSuccess = _fileTransfer.Download(_launchData);
            if (!isSuccess)
            {
                AddErrors(_launchData);
                return false;
            }

            // A successful transfer is not enough: a model file must also be found in the staging
            // folder, or Download still fails.
            PipsFile = _fileUtil.FindModelFile(_launchData.StagingFolder);
            if (!_fileUtil.FileExists(this.PipsFile))
            {
                _errors.Add(new PtsError(ErrorTypes.General, "Download failed"));
                return false;
            }

            NuLogger.Info("Download of model: " + _launchData.ModelId + " with Entity:" + _launchData.EntityId + " succeeded.");

            return true;

        }

        private bool DownloadLocalFile(string filePath)
        {
            if (!File.Exists(filePath))
            {
                var errMsg = "File " + filePath + " does not exist";
                NuLogger.Error(errMsg, LogCategories.User);
                _errors.Add(new PtsError(ErrorTypes.UrlError, errMsg));
                return false;
            }

            var file = new FileInfo(filePath);
            // The copy keeps the source file name, and PipsFile then points at the staged copy
            // rather than the original.
            PipsFile = Path.Combine(_launchData.StagingFolder, file.Name);
            File.Copy(filePath, PipsFile);
            NuLogger.Info("Copy of model: " + filePath + " to " + PipsFile + " succeeded.");
            return true;
        }

        /// <summary>
        /// Wraps each message collected on LaunchData as a General error, keeping their order.
        /// </summary>
        private void AddErrors(LaunchData arg)
        {
            foreach (var launchData in arg.Errors)
            {
                _errors.Add(new PtsError(ErrorTypes.General, launchData));
            }
        }

        public bool Upload()
        {
            ClearErrors();
            try
            {
                // A false result copies the LaunchData errors, while an exception becomes a single
                // "Upload failed" error.
                var isSuccess = _fileTransfer.Upload(_launchData);
                if (!isSuccess)
                {
                    AddErrors(_launchData);
                }

                // Copied whether or not the transfer succeeded, so it holds whatever
                // LaunchData.PublishedModel has at this point.
                PublishedModel = _launchData.PublishedModel;

                return isSuccess;
            }
            catch (Exception ex)
            {
                const string message = "Upload failed";
                NuLogger.Error("Upload failed", LogCategories.User, ex);
                _errors.Add(new PtsError(ErrorTypes.General, message));
                return false;
            }
        }

        /// <summary>
        /// Clears both lists, so a later AddErrors does not copy messages left from an earlier
        /// call.
        /// </summary>
        private void ClearErrors()
        {
            _errors.Clear();
            if (_launchData != null)
            {
                _launchData.Errors.Clear();
            }
        }

        private static bool ValidateModelId(string modelId)
        {
            // Any format Guid.TryParse accepts passes, for example with or without hyphens or
            // braces; null or empty fails.
            bool isValid = Guid.TryParse(modelId, out _);
            return isValid;
        }
    }
}
