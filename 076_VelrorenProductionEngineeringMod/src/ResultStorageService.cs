using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    internal sealed class ResultStorageService : IResultStorageService
    {
        private readonly IStorageLocations m_storageContext;

        public const string SqliteExtension = "sqlite";

        private IDirectoryService m_directoryService;
        private IArchiveService m_archiveService;

        private IDictionary<DurableId, string> StorageLocationNameMap => m_storageContext.StorageLocationNameMap;
        private IDictionary<DurableId, string> StorageLocationFileMap => m_storageContext.StorageLocationFileMap;
        private string ResultFileDirectory => DirectoryService.ProjectFolder;
        private IDirectoryService DirectoryService => m_directoryService ?? (m_directoryService = ServiceDirectory.GetService<IDirectoryService>());
        private IArchiveService ArchiveService => m_archiveService ?? (m_archiveService = ServiceDirectory.GetService<IArchiveService>());

        #region IStorageLocations Members
        public IDictionary<DurableId, string> GetStorageLocations()
        {
            return StorageLocationNameMap;
        }
        #endregion

        #region IResultStorageService Members

        public ResultStorageService(IStorageLocations storageLocations)
        {
            m_storageContext = storageLocations;
        }

        public void CheckForOldHdfResultFiles()
        {
            // We check if results for any studies in the model are. Getting particular results at this point is not feasible
            // since I don't even know what named result set is going to be limited and I don't call GetResult myself, that
            // is rather done by the controls that I am giving models to and letting them request the results. Hence I can only
            // tell that there are any results for this model and must put a warning that reoptimization for some results may be
            // required. However if there are no result files at all I should assume there never were any results and don't issue
            // any warning.
            Model model = Model.GetCurrentModel();
            if (model == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(ArchiveService.ReferenceModelPath))
            {
                // Since model is on the disk and it has not been transferred by package then all studies are referring to where the model is.
                return;
            }


            StudyAccessor.QueryCriteria criteria = new StudyAccessor.QueryCriteria { };
            IList<Study> studies = FacadeAccessor.Query<Study>(model.DataSource, criteria);
            foreach (Study study in studies)
            {
                string prefix;
                m_storageContext.StorageLocationNameMap.TryGetValue(study.DurableId, out prefix);
                string modelFolder = ArchiveHelpers.PrepareModelDirectory(ArchiveService.ReferenceModelPath, false);
                string originalStorageFileName = Path.Combine(modelFolder, ArchiveHelpers.GetPartFileName(study.DurableId, prefix));
                if (File.Exists(originalStorageFileName))
                {
                    // At least one of the studies has an old storage file with results in it so let the warning be issued.
                    ContextCoreLogger.Warn(CoreStrings.ResultsNotAvailableWarning, study.Name);
                    return;
                }
            }
        }

        private static string GetStorageFileName(string folder, DurableId studyDroid, string prefix, FileAccess access)
        {
            bool needRead = (access & FileAccess.Read) == FileAccess.Read;
            string storageFileName = GetStorageFileName(folder, studyDroid, prefix);

            if (!File.Exists(storageFileName) && needRead)
            {
                // The proper file does not exist. As we needed to read from it, perhaps this is an old model. Then look for it in the root of the current project.
                storageFileName = Path.Combine(folder, ArchiveHelpers.GetPartFileName(studyDroid, null));
                storageFileName = Path.ChangeExtension(storageFileName, ".sqlite");
            }

            return storageFileName;
        }

        /// <summary>
        /// Makes a (temporary) copy of the study persistence file, so some undo could be performed at later time.
        /// </summary>
        /// <param name="receiptFolder">Folder to or from which the files are copied.</param>
        /// <param name="studyDroid">the Durable Id of the study to copy for.</param>
        /// <param name="prefix">Prefix to be appended to file name to insure name uniqueness. </param>
        /// <returns></returns>
        private String CopyStorageFile(string receiptFolder, DurableId studyDroid, string prefix)
        {
            string finalLocationFullName = GetStorageFileName(receiptFolder, studyDroid, prefix, FileAccess.Read);

            string tmpName = NativeMethods.GetTempFileName(ResultFileDirectory);
            tmpName = Path.ChangeExtension(tmpName, ".sqlite");
            
            if (File.Exists(finalLocationFullName))
            {
                File.Copy(finalLocationFullName, tmpName, true);
            }

            return tmpName;
        }

        public void CopyStorageFiles(System.Collections.Generic.IDictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId, string> updatedStorageLocationNames, string resultFileFolder)
        {
            foreach (KeyValuePair<DurableId, string> locationKVP in StorageLocationFileMap)
            {
                string currentStorageLocationName;
                StorageLocationNameMap.TryGetValue(locationKVP.Key, out currentStorageLocationName);

                string receiverStorageLocationName;
                updatedStorageLocationNames.TryGetValue(locationKVP.Key, out receiverStorageLocationName);

                if (!string.Equals(currentStorageLocationName, receiverStorageLocationName, StringComparison.OrdinalIgnoreCase))
                {
                    // if the storage location hasn't changed, then skip to prevent deletion of data, for example DataItem expressions.
                    string receiptOldLocationFullName = GetStorageFileName(resultFileFolder, locationKVP.Key, currentStorageLocationName, FileAccess.Read);
                    try
                    {
                        File.Delete(receiptOldLocationFullName);
                    }
                    catch (IOException ex)
                    {
                        NuLogger.Error("", ex);
                    }
                }

                // receiverStorageLocationName may be null if the receiver doesn't use a partitioned file structure, for example Pipesim .PPS
                if (!string.IsNullOrEmpty(receiverStorageLocationName))
                {
                    CopyFilesToFile(resultFileFolder, locationKVP.Value, locationKVP.Key, receiverStorageLocationName);
                }
            }
        }

        private static void CopyFilesToFile(string receiptFolder, string senderFile, DurableId studyDroid, string receiverStorageLocationName)
        {
            if (senderFile == null || !File.Exists(senderFile))
            {
                return;
            }

            string finalLocationFullName = ArchiveHelpers.GetPartFilePath(receiptFolder, studyDroid, receiverStorageLocationName, FileAccess.Write);

            if (File.Exists(finalLocationFullName))
            {
                try
                {
                    File.Delete(finalLocationFullName);
                }
                catch (Exception exc)
                {
                    NuLogger.Error("Unable to delete current file " + finalLocationFullName, exc);
                }
            }
            string finalLocationFullSqliteName = Path.ChangeExtension(finalLocationFullName, ".sqlite");
            File.Copy(senderFile, finalLocationFullSqliteName, true);
        }

        public string PrepareStorageLocation(DurableId studyDroid)
        {
            string filePath;
            if (StorageLocationFileMap.TryGetValue(studyDroid, out filePath))
            {
                return filePath;
            }

            // If the package was transferred, then use data from the package. Otherwise, if the model has been moved then copy the results in its original location, else just create a temporary file.
            if (m_storageContext.ArchivePackage != null)
            {
                filePath = m_storageContext.CopyPartToFile(m_storageContext.ArchivePackage, ArchiveHelpers.GetPartUri(studyDroid));
            }
            else if (!string.IsNullOrWhiteSpace(ArchiveService.ReferenceModelPath))
            {
                string prefix;
                StorageLocationNameMap.TryGetValue(studyDroid, out prefix);
                string modelFolder = ArchiveHelpers.PrepareModelDirectory(ArchiveService.ReferenceModelPath, false);
                filePath = CopyStorageFile(modelFolder, studyDroid, prefix);
            }
            else
            {
                filePath = NativeMethods.GetTempFileName(ResultFileDirectory);
            }
            StorageLocationFileMap.Add(studyDroid, filePath);

            IDatabaseService databaseService = ServiceDirectory.GetService<IDatabaseService>();

            if (!File.Exists(filePath))
            {
                CreateStudySummaryDb(databaseService, filePath);
            }
            else
            {
                var file = new FileInfo(filePath);

                file.IsReadOnly = false;

                if (RunningOnPipesim3)
                    return filePath;

                if (databaseService != null && !databaseService.IsDatabaseFileSupported(filePath))
                {
                    CreateStudySummaryDb(databaseService, filePath);
                }
            }

            return filePath;
        }

        internal static bool RunningOnPipesim3 { get; set; }

        private static string GetStorageFileName(string folder, DurableId studyDroid, string prefix)
        {
            string storageFileName = Path.Combine(folder, ArchiveHelpers.GetPartFileName(studyDroid, prefix));
            storageFileName = Path.ChangeExtension(storageFileName, ".sqlite");
            return storageFileName;
        }

        public void CleanupStorageFiles(IDictionary<DurableId, string> updatedStorageLocationNames, string resultFileFolder)
        {
            List<DurableId> unnecessaryIds = new List<DurableId>();

            foreach (KeyValuePair<DurableId, string> currentRecord in StorageLocationNameMap.Where(x => !updatedStorageLocationNames.ContainsKey(x.Key)))
            {
                // There used to be a leftover problem: if a document was "Saved As" a different name then all the old files remained beind (this is implementation bug).
                // This will be corrected, all leftover storage locations will be removed during save. However if the user made multiple successibve saveases we are still left
                // with the management problem: we either delete (and thus survive saveases but lose undo support across the saveas boundary) or let them remain in the files 
                // and keep increasing storage sizes with every saveas. The latter should not happen as we will delete the orphaned location (which for the final save may be a new name)
                // however generating temporary file will be a best-we-can-do trick for undone as that rather avoids inflating file sizes.
                string storedPath = GetStorageFileName(resultFileFolder, currentRecord.Key, currentRecord.Value);

                try
                {
                    unnecessaryIds.Add(currentRecord.Key);
                    File.Delete(storedPath);

                }
                catch (IOException exc)
                {
                    NuLogger.Error("", exc);
                }
            }

            // Remove the items we do not need from our internal storage locations dictionary.
            unnecessaryIds.ForEach(
                x =>
                {
                    StorageLocationNameMap.Remove(x);
                    StorageLocationFileMap.Remove(x);
                });

            // Update our own storage location dictionary.
            foreach (var dictionaryRecord in updatedStorageLocationNames)
            {
                StorageLocationNameMap[dictionaryRecord.Key] = dictionaryRecord.Value;
            }
        }

        public void CopyFilesIfModelPathChanged(IDictionary<DurableId, string> updatedStorageLocationNames, string originalModelPath, string resultFileFolder)
        {
            if (originalModelPath == null) // In this case it is a new model, so simply keep this folder where it is.
            {
                return;
            }
            string originalModelFolder = ArchiveHelpers.PrepareModelDirectory(originalModelPath, false);
            if (string.Equals(resultFileFolder, originalModelFolder, StringComparison.OrdinalIgnoreCase)) 
            {
                return; // The data is already in its new home, so nothing needs to be done here.
            }
            
            foreach (var record in updatedStorageLocationNames.Where(q => !StorageLocationFileMap.ContainsKey(q.Key))) // This is the case that they saveas to a new folder. The data needs to move...
            {
                string previousPosition;
                StorageLocationNameMap.TryGetValue(record.Key, out previousPosition);
                string oldStoredPath = GetStorageFileName(originalModelFolder, record.Key, previousPosition);
                if (File.Exists(oldStoredPath))
                {
                    string newStoredPath = GetStorageFileName(resultFileFolder, record.Key, record.Value, FileAccess.Write);
                    File.Copy(oldStoredPath, newStoredPath, true);
                    // Now we don't delete the old file as we don't know if other tabs are using it!
                }
                else
                {
                    // Hm, no file found, simply assume there are no results otherwise we should have found the file.
                    // Old implementation would create a new name there and thus creating an invalid name->file mapping,
                    // so I shall rather avoid inserint their name to the map as this would at least flag a problem later on.
                    // Primary reason not to create a file there is we DO NOT know whehter the solve had CREATED results.
                    // AT THIS POINT WE HAVE LOST it already!
                    // So assume the user had removed it. No undo, but at least no file survives.
                }
            }
        }

        public void CopyChangedFiles(IDictionary<DurableId, string> updatedStorageLocationNames, string resultFileFolder)
        {
            foreach (KeyValuePair<DurableId, string> record in updatedStorageLocationNames)
            {
                if (StorageLocationFileMap.ContainsKey(record.Key))
                {
                    // If the file HAS been changed it will be updated form the oldfile name to the new one at some later point, if hte difference is not just the prefix
                    continue;
                }

                string oldname;
                StorageLocationNameMap.TryGetValue(record.Key, out oldname);
                string sourceFileName = GetStorageFileName(resultFileFolder, record.Key, oldname, FileAccess.Read);
                string targetFileName = GetStorageFileName(resultFileFolder, record.Key, record.Value, FileAccess.Write);
                if (!string.Equals(sourceFileName, targetFileName, StringComparison.OrdinalIgnoreCase) && File.Exists(sourceFileName))
                {
                    File.Move(sourceFileName, targetFileName); // This is the case that the folder containign the model has been changed but the data was not.
                }
            }
        }

        #endregion

        #region private methods
        private static void CreateStudySummaryDb(IDatabaseService databaseService, string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                databaseService.CreateDatabase(filePath);
            }
            catch (Exception exc)
            {
                NuLogger.Error(CoreStrings.UnableToCreateStudySummary, exc);
            }
        }
        #endregion
    }
}
