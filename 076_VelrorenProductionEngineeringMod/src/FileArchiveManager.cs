using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Velroren.Production.Common.ActiveServices;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.FeatureCompatible;
using Velroren.Production.Engineering.Model.StandardDomain.Impl;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;

namespace Velroren.Production.Engineering.Model.StandardDomain {
    internal sealed class FileArchiveManager : IArchiveService, IDisposable, IJsonVersionInfoProvider, IStorageLocations {
        public const string CurveFileFolder = "CurveFiles";

        // The ID of the stream part that contains the pips.xml file
        private static readonly Uri PipsDocumentUri = new Uri("/StudyData/pips.xml", UriKind.Relative);
        private IResultStorageService m_ResultStorageService;
        private IDirectoryService m_directoryService;
        private readonly CancellationTokenSource m_cancellationTokenSource;
        private readonly Task m_cleanTempDirectoryTask;
        private const string ZipExtension = ".zip";
        // The Package that contains a Pipesim 2012 project file
        private Package m_archivePackage;
        private bool m_IsUpgradeRequired = false;

        // The path to the project's local working model file
        public string WorkingModelPath
        {
            get { return m_WorkingProjectFile; }
            private set { m_WorkingProjectFile = value; }
        }

        #region IStorageLocations Members

        public string WorkingWellModelPath
        {
            get { return m_WorkingWellFile; }
            private set { m_WorkingWellFile = value; }
        }

        /// <summary>
        /// The path of the model file the project was opened from or saved to
        /// </summary>
        public string ReferenceModelPath
        {
            get { return m_ReferenceModelPath; }
            private set { m_ReferenceModelPath = value; }
        }
        /// <summary>
        /// The Delfi server service used for cloud projects
        /// </summary>
        public Delfi.IDelfiServerService DelfiService
        {
            get { return m_DelfiService; }
            set { m_DelfiService = value; }
        }

        /// <summary>
        /// The path of the well model file the well was opened from
        /// </summary>
        public string ReferenceWellModelPath
        {
            get { return m_ReferenceWellModelPath; }
            private set { m_ReferenceWellModelPath = value; }
        }

        private IDirectoryService DirectoryService
        {
            get { return m_directoryService ?? (m_directoryService = ServiceDirectory.GetService<IDirectoryService>()); }
        }

        private string TempDirectoryRoot
        {
            get { return DirectoryService.TempDirectoryRoot; }
        }

        private string ProjectFolder
        {
            get { return DirectoryService.ProjectFolder; }
        }

        // Backing fields of the storage locations
        private string m_WorkingProjectFile;
        private string m_WorkingWellFile;
        private string m_ReferenceModelPath;
        private string m_ReferenceWellModelPath;
        private Delfi.IDelfiServerService m_DelfiService;

        #endregion

        private readonly Dictionary<DurableId, string> m_StorageLocationFileMap = new Dictionary<DurableId, string>();
        private readonly Dictionary<DurableId, string> m_StorageLocationNameMap = new Dictionary<DurableId, string>();

        public FileArchiveManager() {
            // initiate clean temp directory task.
            this.m_cancellationTokenSource = new CancellationTokenSource();
            this.m_cleanTempDirectoryTask = Task.Factory.StartNew(this.RunCleanTempDirectory, this.m_cancellationTokenSource.Token);

            // Create services
            this.m_ResultStorageService = new ResultStorageService(this);
            // Create secondary providers and register with service directory
            // that all can find us at runtime (e.g. ModelCoreImpl)
            ServiceDirectory.RemoveService(typeof(IResultStorageService));
            ServiceDirectory.AddService(typeof(IResultStorageService), this.m_ResultStorageService);
        }

        ~FileArchiveManager() {
            this.DeleteProjectFolder();
        }

        public bool IsUpgradeRequired
        {
            get { return m_IsUpgradeRequired; }
            private set { m_IsUpgradeRequired = value; }
        }

        public bool IsWritable
        {
            get
            {
                try
                {
                    return !(ReferenceModelPath == null || !File.Exists(ReferenceModelPath) ||
                           (File.GetAttributes(ReferenceModelPath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly ||
                           IsUpgradeRequired);
                }
                catch (IOException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Creates temporary, unmapped project files. This is used
        /// to make a project based on another erstwhile project.
        /// </summary>
        public string Create(string sourcePath)
        {
            var ownPipsFilePath = NativeMethods.GetTempFileName(ProjectFolder);
            // Copy the optional source file to an editable location
            if(sourcePath != null && File.Exists(sourcePath))
                File.Copy(sourcePath, ownPipsFilePath, true);
            // Cleanup existing project
            if (m_archivePackage != null)
                Close();
            // Prepare for new project
            ReferenceModelPath = null;
            WorkingModelPath = ownPipsFilePath;

            m_StorageLocationFileMap.Clear();
            m_StorageLocationNameMap.Clear();
            return WorkingModelPath;
        }

        public string CreateForWellExport(string sourcePath) {
            var file = NativeMethods.GetTempFileName(ProjectFolder);
            if(sourcePath != null && File.Exists(sourcePath))
                File.Copy(sourcePath, file, true);
            return file;
        }

        /// <summary>
        /// Creates local copies of the pips.xml, zip and supporting study files
        /// depending on whether the source project is in new format (Pipesim 2012)
        /// or old format (Pipesim 2010 and before). Note: This will cleanup any 
        /// already open project.
        /// </summary>
        public string OpenPrimaryFile(string referenceModelPath, Delfi.IDelfiServerService delfiService = null) {
            DelfiService = delfiService;
            if (delfiService != null) {
                if (!DelfiService.IsValid) {
                    throw new ArgumentException(PipesimCoreStrings.NotificationMessage_InvalidProject);
                }

                referenceModelPath = delfiService.TempPipsPath;
            }

            if (m_archivePackage != null)
                Close();
            ReferenceModelPath = referenceModelPath;

            if(ArchiveHelpers.IsArchiveFile(referenceModelPath)) {
                try {
                    m_archivePackage = Package.Open(referenceModelPath, FileMode.Open, FileAccess.Read);
                }
                catch(Exception e) when (e is FileFormatException || e is IOException) {
                    m_archivePackage = null;
                }
            }

            if(m_archivePackage != null) {
                IsUpgradeRequired = true;
                WorkingModelPath = CopyPartToFile(m_archivePackage, PipsDocumentUri);
            }
            else {
                IsUpgradeRequired = false;
                WorkingModelPath = NativeMethods.GetTempFileName(ProjectFolder);

                var isCompressed = FileCompressor.IsCompressed(ReferenceModelPath);

                if(isCompressed) { // Extract model file (workspace)
                    FileCompressor.DecompressTo(ReferenceModelPath, WorkingModelPath, CoreStrings.coreImplM_progressStatus_extractingModelFile);
                }
                else { // Work from a copy (legacy models .pips)
                    File.Copy(ReferenceModelPath, WorkingModelPath, true);
                    File.SetAttributes(WorkingModelPath, FileAttributes.Normal);
                }
                // Copy the optional simulation results data archive (only in uncompressed archives)
                var fileNoExt = Path.GetFileNameWithoutExtension(ReferenceModelPath);
                ExtractFileToWorkingModelPath(fileNoExt + ZipExtension, false);
                // Copy optional Pipesim 2024.1+ model archive (V01.113 PIM) (only in uncompressed archives)
                PipsSingleFileArchiveHelper_ExtractFilesToWorkingLocation(false);
            }
            m_StorageLocationFileMap.Clear();
            // Clean up
            if (this.DelfiService != null)
            {
                DelfiService.DeleteTempFolder();
            }

            return WorkingModelPath;
        }
        public string OpenWellPrimaryFile(string referenceModelPath) {
            if(m_archivePackage != null)
                Close();
            ReferenceWellModelPath = referenceModelPath;

            // Is this an archive that contains a pips.xml at the root?
            if(ArchiveHelpers.IsArchiveFile(referenceModelPath)) {
                try {
                    m_archivePackage = Package.Open(referenceModelPath, FileMode.Open, FileAccess.Read);
                }
                catch(Exception e) when (e is FileFormatException || e is IOException) {
                    m_archivePackage = null;
                }
            }

            // Yes - this is new format so copy pips.xml file out of the package,
            // upgrade is required to support any updates
            if(m_archivePackage != null) {
                IsUpgradeRequired = true;
                WorkingWellModelPath = CopyPartToFile(m_archivePackage, PipsDocumentUri);
            }
            else {
                IsUpgradeRequired = false;
                WorkingWellModelPath = NativeMethods.GetTempFileName(ProjectFolder);

                var isCompressed = FileCompressor.IsCompressed(ReferenceWellModelPath);

                if (isCompressed) 
                { // Extract model file (workspace)
                    FileCompressor.DecompressTo(ReferenceWellModelPath, WorkingWellModelPath, CoreStrings.coreImplM_progressStatus_extractingModelFile);
                }
                else 
                { // Work from a copy (legacy models .pips)
                    File.Copy(ReferenceWellModelPath, WorkingWellModelPath, true);
                    File.SetAttributes(WorkingWellModelPath, FileAttributes.Normal);
                }
                // Copy the optional simulation results data archive (only in uncompressed archives)
                var fileNoExt = Path.GetFileNameWithoutExtension(ReferenceWellModelPath);
                ExtractFileToWorkingModelPath(fileNoExt + ZipExtension, true);
            }
            m_StorageLocationFileMap.Clear();
            return WorkingWellModelPath;
        }
        public void PrepareSecondaryFiles(IEnumerable<KeyValuePair<DurableId, string>> storageLocationNames) {
            // First, save a map of storage location ID -> storage location name
            foreach(var kvp in storageLocationNames)
                m_StorageLocationNameMap[kvp.Key] = kvp.Value;
            if(m_archivePackage != null) {
                m_archivePackage.Close();
                m_archivePackage = null;
            }
        }

        public string GetPipsProjectFileForPublish(string referenceModelPath, IStatus status = null) {
            PublishStatusSetup(status, string.Format(CoreStrings.CoreM_PublishToPipesimDirectoryStatus, referenceModelPath));
            FeatureCompatibleManager.UpdateFeatureTable();

            ReferenceModelPath = referenceModelPath;
            var projectFolder = Path.GetDirectoryName(referenceModelPath);
            if(string.IsNullOrEmpty(projectFolder))
                throw new ArgumentNullException();
            // To create or update the project we save into a temp file
            if(!Directory.Exists(projectFolder))
                Directory.CreateDirectory(projectFolder);

            var tempFile = GetTempPipsFileForSave();

            var archiveHelper = new ArchiveSaveHelper(WorkspaceDataRoot.Current, Model.GetCurrentModel(), tempFile, ReferenceModelPath);

            try {
                archiveHelper.SaveModelAndMetadata();
                var workspaceModel = DataHelper.GetCurrentWorkspaceModel();
                if(workspaceModel != null) {
                    // Using NuLogger here because messages are displayed on console.
                    NuLogger.Info(workspaceModel.ReportChangedWells);

                    // Reset modified wells
                    workspaceModel.ResetModifiedWells();
                }
            }
            finally {
                File.Delete(tempFile);
            }

            return ReferenceModelPath;
        }

        public string Publish(string referenceModelPath, IStatus status = null)
        {
            if (DelfiService == null)
                throw new ArgumentNullException(CoreStrings.CloudServiceNotInitialized);
            PublishStatusSetup(status, string.Format(CoreStrings.CoreM_PublishToPipesimDirectoryStatus, referenceModelPath));
            FeatureCompatibleManager.UpdateFeatureTable();

            ReferenceModelPath = referenceModelPath;
            var projectFolder = Path.GetDirectoryName(referenceModelPath);
            if (string.IsNullOrEmpty(projectFolder))
                throw new ArgumentNullException();
            // To create or update the project we save into a temp file
            if (!Directory.Exists(projectFolder))
                Directory.CreateDirectory(projectFolder);

            var tempFile = GetTempPipsFileForSave();

            var archiveHelper = new ArchiveSaveHelper(WorkspaceDataRoot.Current, Model.GetCurrentModel(), tempFile, ReferenceModelPath);

            try
            {
                archiveHelper.SaveModelAndMetadata();
                var uploadFlag = DelfiService.Upload();
                if (!uploadFlag)
                {
                    return string.Join(Environment.NewLine, DelfiService.ErrorMessages);
                }

                var workspaceModel = DataHelper.GetCurrentWorkspaceModel();
                if (workspaceModel != null)
                {
                    // Using NuLogger here because messages are displayed on console.
                    NuLogger.Info(workspaceModel.ReportChangedWells);
                    // Reset modified wells
                    workspaceModel.ResetModifiedWells();
                }

            }
            finally
            {
                File.Delete(tempFile);
                DelfiService.DeleteTempFolder();
            }
            return string.Empty;
        }

        private void FlushAllDb() {
            var schemaGen = ServiceDirectory.GetService<IDatabaseService>();
            var currentModel = Model.GetCurrentModel();
            if(currentModel == null)
                return;
            var dataSource = ((DomainObjectBase)currentModel).DataSource;

            var dataSourceConnection = ((OdtDataSource)dataSource).DataAccessor.Connection;
            if(dataSourceConnection == null)
                return;
            using(var connectionWrapper = dataSourceConnection.GetConnection()) {
                // Check connection
                if(connectionWrapper == null)
                    return;
                // Ensure the connection is valid
                if(connectionWrapper.Connection == null || string.IsNullOrEmpty(connectionWrapper.Connection.ConnectionString))
                    return;
                try {
                    // prior to saving
                    // flush all the databases to sync with server
                    schemaGen.FlushDatabase(connectionWrapper.Connection);
                }
                catch(Exception exception) {
                    NuLogger.Error(CoreStrings.CoreM_ModelData_Exception_FlushDatabase, exception);
                }
            }
        }

        /// <summary>
        /// We can save into an existing project or into a new project
        /// We will extract all the locally cached files to a temp folder and then archive
        /// or copy these secondary files along with the main PIPS file to the target location.
        /// </summary>
        /// <param name="referenceModelPath"></param>
        /// <param name="updatedStorageLocationNames"></param>
        /// <param name="status"></param>
        public void Save(string referenceModelPath, IDictionary<DurableId, string> updatedStorageLocationNames, IStatus status = null) {
            PublishStatusSetup(status, string.Format(CoreStrings.CoreM_SaveToDestinationStatus, referenceModelPath));
            FeatureCompatibleManager.UpdateFeatureTable();
            var oldReferenceModelPath = ReferenceModelPath;
            ReferenceModelPath = referenceModelPath;
            var tempFile = GetTempPipsFileForSave();
            
            var archiveHelper = new ArchiveSaveHelper(WorkspaceDataRoot.Current, Model.GetCurrentModel(), tempFile, ReferenceModelPath);
            try {
                archiveHelper.SaveModelAndMetadata();
                if (this.DelfiService != null) {
                    this.SaveInCloud();
                    return;
                }
            }
            finally {
                File.Delete(tempFile);
            }

            var logBuilder = new StringBuilder();
            try {
                logBuilder.AppendLine("Start save to path: " + ReferenceModelPath);
                var archiveTmpPath = ArchiveHelpers.PrepareModelDirectory(ReferenceModelPath, true);
                logBuilder.AppendLine("Start saving Published Files to path: " + ReferenceModelPath + ZipExtension);
                //Copy Delfi Publish zip file
                this.CopyPipsPublishedFile(Path.GetFileNameWithoutExtension(ReferenceModelPath) + ZipExtension);
                logBuilder.AppendLine("Start saving Pipesim 2024 PIM Files");

                this.CopyCurveArchiveToArchive();
                logBuilder.AppendLine("Start saving Delfi PIPS files");
                foreach (var kvp in updatedStorageLocationNames) {
                    logBuilder.AppendLine(kvp.ToString() + " : " + kvp.Value);
                }
                m_ResultStorageService.CopyStorageFiles(updatedStorageLocationNames, archiveTmpPath);
                logBuilder.AppendLine("Done saving Delfi PIPS Files from old path: " + oldReferenceModelPath + " to path: " + archiveTmpPath);
                m_ResultStorageService.CopyFilesIfModelPathChanged(updatedStorageLocationNames, oldReferenceModelPath, archiveTmpPath);
                logBuilder.AppendLine("Start saving Opened Files");
                m_ResultStorageService.CopyChangedFiles(updatedStorageLocationNames, archiveTmpPath);
                logBuilder.AppendLine("Done saving Opened Files");
                m_ResultStorageService.CleanupStorageFiles(updatedStorageLocationNames, archiveTmpPath);
                IsUpgradeRequired = false;
                logBuilder.AppendLine("Done publish.");
            }
            catch (Exception e) {
                NuLogger.Error("FileArchiveManager.Save Save error:", e);
                var resultStables = logBuilder.ToString().Split(new string[] {Environment.NewLine, "."}, StringSplitOptions.None);
                foreach (var item in resultStables) {
                    NuLogger.Info(item);
                }
                throw;
            }
        }

        /// <summary>
        /// Creates the temporary project file.
        /// Copies the original (or intermediate) project file to a temporary file that
        /// will be saved later as the target project file.
        /// </summary>
        /// <returns></returns>
        private string GetTempPipsFileForSave() {
            var tempFile = TempRandomFile.GetTempFileName();
            try {
                // prior to saving
                // flush all the databases to sync with server
                FlushAllDb();
                File.Copy(WorkingModelPath, tempFile, true);
            }
            catch (Exception) {
                NuLogger.Error("FileArchiveManager orginal file:" + WorkingModelPath + " temp file:" + tempFile + ".");
                throw;
            }
            return tempFile;
        }

        public string GetPathToJsonVersionFingerPrint(PipesimVersion pipesimVersion) {
            if(pipesimVersion == null)
                return string.Empty;
            var tempFile = TempRandomFile.GetTempFileName();
            JsonVersionFingerPrint.CreateJsonVersionFile(pipesimVersion, tempFile);
            return tempFile;
        }

        private void SaveInCloud() {
            var uploadFlag = this.DelfiService.Upload();
            if (!uploadFlag)
            {
                string returningMessage = string.Join(Environment.NewLine, DelfiService.ErrorMessages);
            }
        }

        private static void PublishStatusSetup(IStatus status, string caption) {
            var model = DataHelper.GetCurrentWorkspaceModel();
            if(model == null)
                return;

            // Use the executable for reporting
            var hostName = Process.GetCurrentProcess().ProcessName;
            // Strip off unnecessary extensions that may require additional handling
            hostName = hostName.Replace(".vshost", "");
            // Also record the executing assembly's version so we cannot get confused if multiple
            // editor instances running different Pipesim version executables
            model.SetStringOption(Constants.StandardModelHostName, hostName);
            string applicationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            model.SetStringOption(Constants.StandardModelApplicationVersion, applicationVersion);
            var message = "Host: " + hostName + ", version: " + applicationVersion;

            ContextCoreLogger.Info(message, caption, LogCategories.User);

            if(status != null)
                status.SignalMessage(message);
        }

        /// <summary>
        /// Save result data to result archive file (.zip result archive file)
        /// </summary>
        /// <param name="defaultNameAndExtension"></param>
        /// <returns></returns>
        public string Export(string defaultNameAndExtension) {
            var archiveFileName = defaultNameAndExtension;
            if(!string.IsNullOrWhiteSpace(ReferenceModelPath))
                archiveFileName = Path.GetFileName(ReferenceModelPath);
            var archiveFileNameOnly = Path.GetFileNameWithoutExtension(archiveFileName);
            var archiveFileExt = Path.GetExtension(archiveFileName);
            var archiveTmpPath = TempRandomFile.GetTempPath();
            var i = 0;
            string tempArchiveFullPath;
            while(true) {
                tempArchiveFullPath = Path.Combine(archiveTmpPath, string.Format("{0}{1}{2}", archiveFileNameOnly, (i > 0 ? string.Format("[{0}]", i) : string.Empty), archiveFileExt));
                i++;

                if(File.Exists(tempArchiveFullPath))
                    continue;

                try {
                    using(new FileStream(tempArchiveFullPath, FileMode.Create)) {
                        break;
                    }
                }
                catch(IOException) { }
            }
            var tempFile = TempRandomFile.GetTempFileName();
            File.Copy(WorkingModelPath, tempFile, true);
            try {
                FileCompressor.CompressTo(tempFile, tempArchiveFullPath);
            }
            finally {
                File.Delete(tempFile);
            }
            return tempArchiveFullPath;
        }

        public void Close() {
            // Close any opened archive
            if(m_archivePackage != null) {
                m_archivePackage.Close();
                m_archivePackage = null;
            }
            // Cleanup primary file (can fail if file is locked)
            if(WorkingModelPath != null && File.Exists(WorkingModelPath)) {
                try {
                    File.Delete(WorkingModelPath);
                }
                catch(IOException) {
                }
            }
            // Cleanup storage files (can fail if file is locked)
            foreach(var fileName in m_StorageLocationFileMap.Values) {
                try {
                    File.Delete(fileName);
                }
                catch(IOException) {
                }
            }
            m_StorageLocationFileMap.Clear();
            m_StorageLocationNameMap.Clear();
        }

        private void CleanTempDirectory(CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var processIds = Process.GetProcesses().Select(i => i.Id.ToString(CultureInfo.InvariantCulture)).ToList();
            var tempDirectoryPath = Path.Combine(TempRandomFile.GetTempPath(), this.TempDirectoryRoot);
            var tempDirectoryInfo = new DirectoryInfo(tempDirectoryPath);

            // If tempDirectory not exist then return
            if (!tempDirectoryInfo.Exists) return;

            var subDirectories = Directory.GetDirectories(tempDirectoryPath);
            foreach (var subDirectoryPath in subDirectories)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var subDirectoryInfo = new DirectoryInfo(subDirectoryPath);
                if (!processIds.Contains(subDirectoryInfo.Name))
                {
                    TryDeleteDirectory(subDirectoryPath);
                }
            }

        }

        private static void TryDeleteDirectory(string directoryPath)
        {
            try //to delete a set of files and its folder
            {
                Directory.Delete(directoryPath, true);
            }
            catch (IOException exception) {//access denied or file in use
                NuLogger.Error("Silently ignoring crashed when deleting unused temp files.", exception);
            }
            catch (UnauthorizedAccessException exception)
            {//access denied
                NuLogger.Error("Silently ignoring crashed when deleting unused temp files.", exception);
            }
        }

        private void DeleteProjectFolder() {
            if(DirectoryService.ProjectFolder != null && Directory.Exists(DirectoryService.ProjectFolder)) {
                try {
                    Directory.Delete(DirectoryService.ProjectFolder, true);
                }
                catch(IOException) {
                    // The directory can contain log files that are currently
                    // being accessed. We can safely ignore any exception.
                }
            }
        }

        public string CopyPartToFile(Package package, Uri partUri) {
            return CopyPartToFile(package.PartExists(partUri) ? package.GetPart(partUri) : null);
        }

        private string CopyPartToFile(PackagePart part) {
            var tempFile = NativeMethods.GetTempFileName(ProjectFolder);
            if(part != null) {
                using(var source = part.GetStream(FileMode.Open, FileAccess.Read)) {
                    using(var target = new FileStream(tempFile, FileMode.Create, FileAccess.Write)) {
                        source.Seek(0, SeekOrigin.Begin); // To be on the safe side
                        source.CopyTo(target);
                    }
                }
            }
            return tempFile;
        }

        /// <summary>
        /// Copy the file with the given name from the model directory of the
        /// project (or well) file to the working directory
        /// No error if the file does not exist
        /// </summary>
        /// <param name="archiveFileNameOnly"></param>
        /// <param name="isWell"></param>
        private void ExtractFileToWorkingModelPath(string archiveFileNameOnly,bool isWell = false) {
            // ReSharper disable once InconsistentNaming
            var archiveFileNameOnly_l = isWell ? ArchiveHelpers.PrepareModelDirectory(ReferenceWellModelPath, false) : ArchiveHelpers.PrepareModelDirectory(ReferenceModelPath, false);
            var archiveFullPath = Path.Combine(archiveFileNameOnly_l, archiveFileNameOnly);

            if(File.Exists(archiveFullPath)) {
                var dest = isWell ? Path.Combine(Path.GetDirectoryName(WorkingWellModelPath), archiveFileNameOnly) : Path.Combine(Path.GetDirectoryName(WorkingModelPath), archiveFileNameOnly);
                File.Copy(archiveFullPath, dest, true);
                // Ensure the file is writable - needed by SetSimulationResult
                File.SetAttributes(dest, FileAttributes.Normal);
            }
        }

        /// <summary>
        /// Copy the published file with the given name from the working directory
        /// to the model directory
        /// </summary>
        /// <param name="pipsPublishedFileName"></param>
        private void CopyPipsPublishedFile(string pipsPublishedFileName) {
            // Model directory next to the reference model file
            var archiveFileNameOnlyLocation = ArchiveHelpers.PrepareModelDirectory(ReferenceModelPath, true);
            // Working directory
            var workingDir = Path.GetDirectoryName(WorkingModelPath);
            // Published file in the working directory
            var workingFullPath = Path.Combine(workingDir, pipsPublishedFileName);

            // Check if PipsPublished file exists
            if (!File.Exists(workingFullPath)) return;
            // Combine the filenamePath
            var dest = Path.Combine(archiveFileNameOnlyLocation, pipsPublishedFileName);

            // Perform file copy
            File.Copy(workingFullPath, dest, true);
        }

        /// <summary>
        /// Copy the Pipesim2024 PIM file if it exists from the workspace folder to the archive location
        /// </summary>
        private void CopyCurveArchiveToArchive() {
            // Copy the optional archive file from the working folder, extract with renaming to clean
            const string curveFilename = CurveFileArchive.DefaultCurveArchiveName;

            var workingDir = Path.GetDirectoryName(WorkingModelPath);
            var workingPath = Path.Combine(workingDir, CurveFileArchive.DefaultCurveArchiveName);
            if (!Directory.Exists(workingPath)) {
                // no Curves nothing to do
                return;
            }
            var archiveTmpPath = ArchiveHelpers.PrepareModelDirectory(ReferenceModelPath, true);
            var archiveFullPath = Path.Combine(archiveTmpPath, curveFilename);
            // Clean the folders hierarchy before export
            CurveFileArchive.FixStudyFoldersNamesAndRemoveInvalidOnes();
            var newFile = Path.ChangeExtension(archiveFullPath, CurveFileArchive.PimExtension);
            FileCompressor.CompressFolderToFile(workingPath, newFile, true);
        }

        /// <summary>
        /// Extract the curve archive from the model directory of the project (or well) file
        /// into the working model directory
        /// </summary>
        /// <param name="isWell"></param>
        private void PipsSingleFileArchiveHelper_ExtractFilesToWorkingLocation(bool isWell = false)
        {
            var archiveFileNameOnlyLocation = isWell ? ArchiveHelpers.PrepareModelDirectory(ReferenceWellModelPath, false) : ArchiveHelpers.PrepareModelDirectory(ReferenceModelPath, false);
            // Use extension to extract the data
            var archiveFullPath = Path.Combine(archiveFileNameOnlyLocation, CurveFileArchive.DefaultCurveArchiveName);
            var workingPath = isWell ? Path.GetDirectoryName(WorkingWellModelPath) : Path.GetDirectoryName(WorkingModelPath);
            if (!DeleteCurveFolderIfExists(workingPath)) { return; }
            var newFile = Path.ChangeExtension(archiveFullPath, CurveFileArchive.PimExtension);
            SafeZipFile.ExtractToDirectory(newFile, workingPath, false);
        }

        private static bool DeleteCurveFolderIfExists(string workingPath) {
            if (workingPath == null)
                return false;
            var target = Path.Combine(workingPath, CurveFileArchive.DefaultCurveArchiveName);
            try {
                if (!Directory.Exists(target)) { return true; } // Ok, we are ready to extract!
                var deleter = ServiceDirectory.GetService<IDirectoryService>();
                deleter.DeleteDirectory(target, 3);
                return true;
            }
            catch (Exception exception) {
                ContextCoreLogger.Error(CoreStrings.CoreM_N_msp0pi9nbxf2_CannotDeleteCurveFile + target, exception, "Curve files", LogCategories.User);
                return false;
            }
        }

        public void Dispose() {
            this.m_cancellationTokenSource.Cancel();
            try
            {
                this.m_cleanTempDirectoryTask.Wait();
            }
            catch (AggregateException e)
            {
                e.Handle(x => x is TaskCanceledException);
            }
            this.m_cancellationTokenSource.Dispose();
            this.DeleteProjectFolder();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Map Durable id to storage file name for
        /// local files in the project folder
        /// </summary>
        public Dictionary<DurableId, string> StorageLocationNameMap
        {
            get { return m_StorageLocationNameMap; }
        }

        /// <summary>
        /// Maps IDs of StorageLocationNode to storage file names for 
        /// locally saved files
        /// </summary>
        public Dictionary<DurableId, string> StorageLocationFileMap
        {
            get { return m_StorageLocationFileMap; }
        }

        public Package ArchivePackage
        {
            get { return m_archivePackage; }
        }

        private void RunCleanTempDirectory() {
            CleanTempDirectory(this.m_cancellationTokenSource.Token);
        }
    }
}
