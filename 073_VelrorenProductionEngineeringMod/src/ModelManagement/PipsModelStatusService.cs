/*
 * Tracks the identity of the currently open model and where it came from, updated by the open,
 * publish and save notifications. Opening from model management stores the open-model message and
 * its case and model ids. Opening or saving a local model clears the message and the ids but
 * records the file name. On a cloud open, production data may be refreshed through a registered
 * service. GetThumbnail asks a thumbnail service chosen by case type, falls back to the image
 * picked at open time, and moves the file next to the model file.
 */
using System.IO;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.CommonInterfaces.Enums;
using Velroren.Production.Engineering.Model.Cloud.Authorization;

using Basics = Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Cirrus = Velroren.Authentication.Cirrus;
using IOpenModelMessage = Velroren.Production.Engineering.Model.Cloud.Model.IOpenModelMessage;
using IPublishedMessage = Velroren.Production.Engineering.Model.Cloud.ModelManagement.Publish.IPublishedMessage;
using System.Linq;

namespace Velroren.Production.Engineering.Model.Cloud.ModelManagement {
    public class PipsModelStatusService : IPipsModelStatusService 
    {
        /// <summary>
        /// Non-null only between a model-management open and the next local open or save.
        /// IsModelOpenedFromCloud and the production-data refresh depend on it.
        /// </summary>
        private IOpenModelMessage _openedModel;

        public string CurrentProjectId { get; private set; }
        public string CurrentCaseId { get; private set; }
        public string CurrentCaseType { get; private set; } 
        public string CurrentProjectTitle { get; private set; }
        public string ModelId { get; private set; }
        public string ModelVersionId { get; private set; }
        private string CurrentThumbnailPath { get; set; }

        public bool IsModelOpenedFromCloud => _openedModel != null && PipsModelType == PipsModelTypeEnum.Cloud;
        public PipsModelTypeEnum PipsModelType { get; private set; }
        private string CurrentPipsFileName { get; set; }

        public void OnModelOpenedFromModelManagement(IOpenModelMessage openedModel, string[] pipsFileNames)
        {
            // An empty array throws here; a null array fails with NullReferenceException at
            // Length.
            if (pipsFileNames.Length < 1)
            {
                throw new System.ArgumentNullException("pipsFileNames must contain at least one element");
            }

            _openedModel = openedModel;
            PipsModelType = PipsModelTypeEnum.Cloud;
            // The first entry is taken as the model file. The thumbnail is the first entry, at any
            // position, that is an existing .png file, or null if there is none.
            CurrentPipsFileName = pipsFileNames[0];
            CurrentThumbnailPath = pipsFileNames.FirstOrDefault(IsValidThumbnailFile);
            CurrentProjectTitle = _openedModel.Model.CaseName;
            CurrentProjectId = _openedModel.Model.ProjectName;
            CurrentCaseId = _openedModel.Model.CaseName;
            CurrentCaseType = _openedModel.Model.CaseType;
            ModelId = _openedModel.Model.Id;
            ModelVersionId = _openedModel.Model.Version.ToString();
        }
        
        private bool IsValidThumbnailFile(string file) 
        {
            if (string.IsNullOrEmpty(file)) 
            {
                return false;
            }

            if (!File.Exists(file)) 
            {
                return false;
            }

            var extension = Path.GetExtension(file);
            if (string.IsNullOrEmpty(extension)) 
            {
                return false;
            }
            // The check is on the extension's ending, so "x.PNG" gives ".png" and passes, while
            // "x.jpg" fails.
            return extension.ToLower().EndsWith("png");
        }

        /// <summary>
        /// Marks the model as cloud and takes names and id from the published message. It leaves
        /// _openedModel, CurrentCaseType and ModelVersionId as they were, so IsModelOpenedFromCloud
        /// stays false after publishing a local model.
        /// </summary>
        public void OnModelPublishedToModelManagement(IPublishedMessage publishedModel)
        {
            // need this here to enable saving thumbnail when publishing from an opened cloud model
			PipsModelType = PipsModelTypeEnum.Cloud;
            CurrentProjectTitle = publishedModel.Model.Case.Name;
            CurrentProjectId = publishedModel.Model.Project.Name;
            CurrentCaseId = publishedModel.Model.Case.Name;
            ModelId = publishedModel.Model.Id;
        }

        public void OnModelOpened(string pipsFileName, PipsModelTypeEnum pipsModelType, string modelType)
        {
            PipsModelType = pipsModelType;

            // "reloaded" cloud model will have _openedModel populated
            if (_openedModel != null && pipsModelType != PipsModelTypeEnum.Cloud)
            {
                // local models will have a NetworkCaseType
                CurrentCaseType = modelType;
            }

            // A cloud open keeps every model-management field and the case type, and may only
            // trigger a production-data refresh.
            if (pipsModelType == PipsModelTypeEnum.Cloud)
            {
                CheckProductionDataUpdate(modelType);
                return;
            }

            // Any other type clears the ids and the open message, then records the file and the
            // case type.
            InvalidateModelManagementProperties(pipsFileName);
            CurrentCaseType = modelType;
        }

        private void CheckProductionDataUpdate(string modelType) 
        {
            // Each guard quietly skips the refresh: no open message, no model, or a model not
            // asking for an update on startup. A missing service is skipped as well.
            if (_openedModel == null)
            {
                return;
            }
            if (_openedModel.Model == null)
            {
                return;
            }

            if (!_openedModel.Model.UpdateOperationalDataOnStartup)
            {
                return;
            }

            var service = Basics.ServiceDirectory.GetService<IUpdateProductionDataService>();
            if (service != null) 
            {
                service.Update(_openedModel.Api.OperationalDataUrl, modelType);
            }
        }

        public void OnModelSaved(string pipsFileName)
        {
            // Saving always makes the model local, so a cloud model saved to disk loses its ids.
            PipsModelType = PipsModelTypeEnum.Local;
            InvalidateModelManagementProperties(pipsFileName);
        }

        /// <summary>
        /// Project title, case type, version id and thumbnail path are not reset here.
        /// </summary>
        private void InvalidateModelManagementProperties(string pipsFileName)
        {
            _openedModel = null;
            CurrentPipsFileName = pipsFileName;
            CurrentProjectId = string.Empty;
            CurrentCaseId = string.Empty;
            ModelId = string.Empty;
        }

        /// <summary>
        /// Sets only the project and case ids; the model type and the open message stay unchanged.
        /// </summary>
        public void OnModelPublishedAs(string modelId, string caseId)
        {
            CurrentProjectId = modelId;
            CurrentCaseId = caseId;
        }

        public string GetThumbnail()
        {
            IThumbnailService thumbnailService = null;
            // Only the network case type string selects the network service; any other value,
            // including null, uses the well service. Either lookup may return null, which the
            // null-conditional call below handles.
            if (CurrentCaseType == "pipesim-network")
            {
                thumbnailService = Basics.ServiceDirectory.GetService<IThumbnailNetworkService>();
            }
            else
            {
                thumbnailService = Basics.ServiceDirectory.GetService<IThumbnailWellService>();
            }

            var thumbnailPath = thumbnailService?.SaveThumbnail();
            if (string.IsNullOrWhiteSpace(thumbnailPath))
            {
                // if neither PIPE-SIM nor Network have requested the thumbnail path,
				// copy the one that was selected during model creation.
                thumbnailPath = CurrentThumbnailPath;
            }

            // After this call CurrentThumbnailPath may point at the moved file, so validity is
            // checked on it rather than on thumbnailPath.
            CopyThumbnailToWorkingFolder(thumbnailPath);

            return IsValidThumbnailFile(CurrentThumbnailPath) ? CurrentThumbnailPath : null;
        }

        private void CopyThumbnailToWorkingFolder(string file) 
        {
            // Each guard leaves the thumbnail where it is: no model file name, a model file that
            // does not exist, a file that is already the current thumbnail (a case-insensitive
            // match, which includes both being null), or no folder.
            if (string.IsNullOrEmpty(CurrentPipsFileName))
            {
                return;
            }
            if (!File.Exists(CurrentPipsFileName))
            {
                return;
            }
            if (string.Equals(file, CurrentThumbnailPath, System.StringComparison.InvariantCultureIgnoreCase))
            {
                // no need to copy the same file over itself
                return;
            }

            var workingFolder = Path.GetDirectoryName(CurrentPipsFileName);
            if (string.IsNullOrEmpty(workingFolder))
            {
                return;
            }
            // Example: model folder/case1.pips and a service file tmp/t.png give folder/case1.png.
            var fileName = Path.ChangeExtension(Path.GetFileName(CurrentPipsFileName), ".png");
            var filePath = Path.Combine(workingFolder, fileName);

            if (File.Exists(filePath))
            {
                // File.Move throws if the destination exists, so an older thumbnail is deleted
                // first.
                File.Delete(filePath);
            }
            // The file is moved, not copied, so the source path no longer exists afterwards; a
            // missing source makes Move throw.
            File.Move(file, filePath);         
            CurrentThumbnailPath = filePath;
        }
    }
}
