/*
 * Runs a cloud model session from command-line settings: the constructor reads a file service,
 * decides validity and model type, and builds the launch data for a download/upload helper.
 * Callers are expected to construct, then Download (which records the temporary model path),
 * optionally UpdateProductionData, then Upload, and finally remove the temporary files through
 * DeleteTempFolder or the static Cleanup. IsValid is the shared gate: it is false when startup is
 * not Server, is recomputed by Download, and stops UpdateProductionData and Upload when false. The
 * static helpers keep at most one instance registered in the service directory.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Cloud;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.CommandLine;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;
using Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi.ProductionData;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain.Ext.Delfi
{
    public class DelfiServerService : IDelfiServerService
    {
        /// <summary>
        /// Static, so the version is read once and shared by every instance; CurrentVersion fills
        /// it on first access.
        /// </summary>
        private static Version _currentVersion;
        private readonly ModelDownloadUpload _loader;

        public const string DefaultProdOpsStudyName = "ProdOps Operational";

        /// <summary>
        /// Download appends the loader's errors without clearing, while Upload clears the list
        /// first, so after Upload only that call's errors remain.
        /// </summary>
        private readonly List<PtsError> _errorMessages = new List<PtsError>();

        /// <summary>
        /// When the startup type is not Server, construction stops early, so _loader stays null and
        /// later Download calls would fail on it.
        /// </summary>
        public DelfiServerService(IPipesimFileService pipsFileService)
        {
            _errorMessages.Clear();
            IsValid = pipsFileService.StartupType == StartupTypes.Server;
            if (!IsValid)
            {
                _errorMessages.Add(new PtsError(ErrorTypes.General, "Commandline is not a cloud project"));
                return;
            }

            SetModelType(pipsFileService);
            ExportAllWells = pipsFileService.ExportAllWells;
            ServerVersion = pipsFileService.ServerVersion;

            // An empty or null app key from the command line falls back to GetAppKey, which reads
            // the environment or returns a placeholder.
            var appKey = string.IsNullOrEmpty(pipsFileService.AppKey) ? GetAppKey() : pipsFileService.AppKey;
            var data = new CloudLaunchInputData
            {
                ModelUpdateUrl = pipsFileService.ModelUpdateUrl,
                AccessToken = pipsFileService.AccessToken,
                EntityId = pipsFileService.EntityId,
                AppKey = appKey,
                CallbackUrl = pipsFileService.Url,
                DataPartitionId = pipsFileService.PartitionId,
                ModelId = pipsFileService.ModelId,
                ExportAllWells = ExportAllWells,
                PassThrough = pipsFileService.PassThrough
            };

            // Every later download, update request and upload goes through this loader, which
            // receives the launch data and a new token service.
            _loader = new ModelDownloadUpload(data, new Cloud.Utils.CloudTokenService());

            // A missing or whitespace-only study name becomes DefaultProdOpsStudyName.
            ProdOpsStudyName =
                string.IsNullOrWhiteSpace(pipsFileService.OperationalStudy)
                    ? DefaultProdOpsStudyName
                    : pipsFileService.OperationalStudy;

            EntityId = pipsFileService.EntityId;
            // Only when a model-update URL was supplied does UpdateProductionData do any work.
            NeedsProductionDataUpdate = !string.IsNullOrEmpty(pipsFileService.ModelUpdateUrl);
        }

        private bool NeedsProductionDataUpdate { get; set; }

        private string ProdOpsStudyName { get; }

        private string EntityId { get; } = string.Empty;

        /// <summary>
        /// Starts as Well; SetModelType switches it to Network only for the network model type
        /// string.
        /// </summary>
        public WorkspaceType ModelType { get; private set; } = WorkspaceType.Well;

        public string PublishedModelId { get; private set; } = string.Empty;

        public bool IsValid { get; private set; }

        public IEnumerable<string> ErrorMessages => _errorMessages.Select(e => e.ErrorMessage);

        public bool ExportAllWells { get; private set; }

        public Version ServerVersion { get; private set; }

        public Version CurrentVersion
        {
            get
            {
                if (_currentVersion != null)
                {
                    return _currentVersion;
                }

                _currentVersion = Helper.VersionInfo;
                return _currentVersion;
            }
        }

        public string TempPipsPath { get; private set; }

        /// <summary>
        /// Compares major first, then minor; build and revision are ignored. For example, server
        /// 4.0 against current 3.9 gives true, 3.1 against 3.2 gives false, and 3.2 against 3.2
        /// gives true.
        /// </summary>
        public bool ServerVersionCompatible
        {
            get
            {
                if (ServerVersion.Major > CurrentVersion.Major)
                {
                    return true;
                }

                if (ServerVersion.Major < CurrentVersion.Major)
                {
                    return false;
                }

                return ServerVersion.Minor >= CurrentVersion.Minor;
            }
        }

        /// <summary>
        /// Success needs both the loader's report and the downloaded file existing on disk;
        /// TempPipsPath is only set on success, so it stays null after a failed download.
        /// </summary>
        public void Download()
        {
            IsValid = _loader.Download() && System.IO.File.Exists(_loader.PipsFile);
            _errorMessages.AddRange(_loader.Errors);
            if (IsValid)
            {
                TempPipsPath = _loader.PipsFile;
            }
        }

        /// <summary>
        /// Returns quietly when invalid or when no update URL was given. Any model type other than
        /// Well takes the network path.
        /// </summary>
        public void UpdateProductionData()
        {
            if (!IsValid || !NeedsProductionDataUpdate)
            {
                return;
            }

            NuLogger.Info("Starting update production data ...", LogCategories.Cloud);

            var updateJson = _loader.GetModelUpdateJSON();

            if (ModelType == WorkspaceType.Well)
            {
                UpdateSingleWellProperties(updateJson);
            }
            else
            {
                UpdateNetworkProperties(updateJson);
            }
        }

        /// <summary>
        /// Empty update JSON is logged and thrown as ProductionDataException; the other failures
        /// below are only logged and return, so the caller cannot tell them from success.
        /// </summary>
        private void UpdateSingleWellProperties(string jsonModelUpdate)
        {
            if (string.IsNullOrEmpty(jsonModelUpdate))
            {
                const string ERR_MSG = "Failed to get any property for model update";
                ContextCoreLogger.Error(ERR_MSG, "Operational data");
                NuLogger.Error(ERR_MSG);
                throw new ProductionDataException(CoreResourceStrings.UpdateProductionDataFailedMessage);
            }

            // Template wells are excluded, so only real wells count toward the single-well
            // requirement.
            var wellCriteria = new WellHeadAccessor.QueryCriteria {IsTemplate = false};
            var wellHeads = FacadeAccessor.Query<WellHead>(WorkspaceDataRoot.Current.Model.DataSource, wellCriteria).ToList();

            if (wellHeads.Count != 1)
            {
                var msg = string.Format("Need exactly one well to update the production data. Found:{0}", wellHeads.Count);
                ContextCoreLogger.Error(msg, "Production data update");
                NuLogger.Error(msg);
                return;
            }

            // The updater is built from the one well, the study name and the entity id; an empty
            // RequestString means the well has no properties to request.
            var prodDataManager = ProductionDataManager.WellUpdater(wellHeads.First(), ProdOpsStudyName, EntityId);
            if (string.IsNullOrEmpty(prodDataManager.RequestString))
            {
                var msg = "Did not find any property to update";
                ContextCoreLogger.Error(msg, "Operational data");
                NuLogger.Error(msg);
                return;
            }

            // A returned error text is only logged; it is not added to ErrorMessages.
            var errorString = prodDataManager.SetUpdatedProperties(jsonModelUpdate);
            if (!string.IsNullOrEmpty(errorString))
            {
                NuLogger.Error(errorString);
            }
        }

        /// <summary>
        /// Same checks as the single-well path, but the network updater needs only the study name
        /// and no well lookup.
        /// </summary>
        private void UpdateNetworkProperties(string jsonModelUpdate)
        {
            if (string.IsNullOrEmpty(jsonModelUpdate))
            {
                const string ERR_MSG = "Failed to get any property for model update";
                ContextCoreLogger.Error(ERR_MSG, "Operational data", LogCategories.Cloud);
                NuLogger.Error(ERR_MSG);
                throw new ProductionDataException(CoreResourceStrings.UpdateProductionDataFailedMessage);
            }

            var prodDataManager = ProductionDataManager.NetworkUpdater(ProdOpsStudyName);
            if (string.IsNullOrEmpty(prodDataManager.RequestString))
            {
                var msg = "Did not find any property to update";
                ContextCoreLogger.Error(msg, "Operational data");
                NuLogger.Error(msg);
                return;
            }

            var errorString = prodDataManager.SetUpdatedProperties(jsonModelUpdate);
            if (!string.IsNullOrEmpty(errorString))
            {
                NuLogger.Error(errorString);
            }
        }

        /// <summary>
        /// Clears earlier errors, throws when the loader was never built, and returns false when
        /// invalid. Any exception from the loader is caught, recorded as a general error naming
        /// TempPipsPath, logged, and reported as false.
        /// </summary>
        public bool Upload()
        {
            _errorMessages.Clear();

            if (_loader == null)
            {
                throw new ArgumentNullException(nameof(_loader));
            }

            if (!IsValid)
            {
                return false;
            }

            try
            {
                var success = _loader.Upload();

                // The published model id is taken whenever the loader exposes one, even if the
                // upload reported failure.
                if (_loader.PublishedModel != null)
                {
                    PublishedModelId = _loader.PublishedModel.Id;
                }

                _errorMessages.AddRange(_loader.Errors);

                if (success)
                {
                    // The export-all-wells flag follows the loader's value only after a successful
                    // upload.
                    ExportAllWells = _loader.ExportAllWells;
                }

                return success;
            }
            catch (Exception e)
            {
                var errorMessage = "Publish " + TempPipsPath + " failed";
                _errorMessages.Add(new PtsError(ErrorTypes.General, errorMessage));
                NuLogger.Error(errorMessage, e);
            }

            return false;
        }

        /// <summary>
        /// Deletes the downloaded file and then its directory. Directory.Delete without the
        /// recursive flag throws when other files remain; that and any other failure is logged, not
        /// rethrown. With a null TempPipsPath, GetDirectoryName returns null and File.Exists
        /// returns false, so nothing is deleted.
        /// </summary>
        public void DeleteTempFolder()
        {
            try
            {
                var tempDir = System.IO.Path.GetDirectoryName(TempPipsPath);
                if (System.IO.File.Exists(TempPipsPath))
                {
                    System.IO.File.Delete(TempPipsPath);
                }

                if (!string.IsNullOrEmpty(tempDir) && System.IO.Directory.Exists(tempDir))
                {
                    System.IO.Directory.Delete(tempDir);
                }
            }
            catch (Exception e)
            {
                var errorMessage = "Delete " + TempPipsPath + " failed";
                NuLogger.Error(errorMessage, e);
            }
        }

        /// <summary>
        /// Reaches the instance through the archive service; if either the service or its Delfi
        /// service is null, nothing happens.
        /// </summary>
        public static void Cleanup()
        {
            var archiveService = ServiceDirectory.GetService<IArchiveService>();
            archiveService?.DelfiService?.DeleteTempFolder();
        }

        /// <summary>
        /// Removing first keeps a single registration for the interface, replacing any earlier
        /// instance.
        /// </summary>
        public static void AddService(IDelfiServerService service)
        {
            RemoveService();
            ServiceDirectory.AddService(typeof(IDelfiServerService), service);
        }

        public static void RemoveService()
        {
            if (ServiceDirectory.GetService<IDelfiServerService>() != null)
            {
                ServiceDirectory.RemoveService(typeof(IDelfiServerService));
            }
        }

        /// <summary>
        /// The match is case-insensitive; any other value, including null or empty, leaves the
        /// model type as Well.
        /// </summary>
        private void SetModelType(IPipesimFileService pipsFileService)
        {
            ModelType = WorkspaceType.Well;
            if (!string.IsNullOrEmpty(pipsFileService.ModelType) && string.Equals(pipsFileService.ModelType, "pipesim-network", StringComparison.InvariantCultureIgnoreCase))
            {
                ModelType = WorkspaceType.Network;
            }
        }

        /// <summary>
        /// A missing or whitespace-only environment variable yields the placeholder constant;
        /// otherwise the variable's value is returned and its use is logged.
        /// </summary>
        internal static string GetAppKey()
        {
            const string DefKey = "YOUR_APP_KEY";
            var envKey = Environment.GetEnvironmentVariable("PROJECT_PIPESIMMODELCONTEXTAPPKEY");

            if (string.IsNullOrWhiteSpace(envKey))
            {
                return DefKey;
            }

            NuLogger.Info("Get AppKey from environment variable.");
            return envKey;
        }
    }
}
