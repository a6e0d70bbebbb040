/*
 * Keeps per-well curve files on disk in a folder tree derived from the working model path. The
 * layout is "<model dir>/archiveOpenServer/<studyId>_<studyName>/<operationId>_<operationName>".
 * An instance is bound to one operation and builds its absolute folder once, in the constructor;
 * Save, the path queries and Delete all work inside that folder. The static members act on
 * study-level folders: deleting one, renaming one when the study's name changes, and pruning
 * folders that no longer match a current study. Every folder and file name passes through
 * ShortName, so names stay valid on the file system.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    using System;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
    #region Operation
    public partial class CurveFileArchive
    {
        /// <summary>
        /// Selects the file name suffix in WellPwiFilename: nothing for Pwi, "_transformed" or
        /// "_stabilized" for the other two.
        /// </summary>
        public enum PwiTypeEnum
        {
            Pwi,
            Transformed,
            Stabilized
        }

        #region Fields

        /// <summary>
        /// Held as the concrete Operation type because its Study, Id and Name supply the folder
        /// names built in the constructor.
        /// </summary>
        private readonly Velroren.Production.Engineering.Model.StandardDomain.Operation _operation;
        private readonly IArchiveService _archiveService;

        #endregion

        #region Constructor

        /// <summary>
        /// The path properties are fixed here and never recomputed, so a rename of the operation or
        /// study after construction is not reflected. For example, study 7 "North Field" with
        /// operation 3 "Test" gives the relative folder "7_North Field/3_Test".
        /// </summary>
        public CurveFileArchive(IOperation operation)
        {
            _operation = operation as Velroren.Production.Engineering.Model.StandardDomain.Operation;
            _archiveService = ServiceDirectory.GetService<IArchiveService>();
            StudyFolder = ShortStudyInfo(_operation.Study);
            OperationFolder = $@"{_operation.Id}_{ShortOperationName}";
            RelativeFolder = string.Format(@"{0}{1}{2}", StudyFolder, System.IO.Path.DirectorySeparatorChar, OperationFolder);

            DataRepositoryPath = System.IO.Path.GetDirectoryName(_archiveService.WorkingModelPath);
            // The archive root sits beside the working model file, not inside a per-user location.
            OperationAbsolutePath = System.IO.Path.Combine(DataRepositoryPath, @"archiveOpenServer", RelativeFolder);
        }

        #endregion

        #region Public Properties

        public string StudyFolder { get; private set; }

        public string OperationFolder { get; private set; }

        public string RelativeFolder { get; private set; }

        public string OperationAbsolutePath { get; private set; }

        #endregion

        #region Static Members

        /// <summary>
        /// Rebuilds the study folder name the same way ShortStudyInfo does and deletes it
        /// recursively. A missing folder is ignored.
        /// </summary>
        public static void DeleteStudyFolder(Study study)
        {
            IArchiveService archiveService = ServiceDirectory.GetService<IArchiveService>();
            string shortStudyName = ShortName(study.Name);
            string studyFolderName = $@"{study.Id}_{shortStudyName}";

            var projectFolder = System.IO.Path.GetDirectoryName(archiveService.WorkingModelPath);
            string studyPath = System.IO.Path.Combine(projectFolder, @"archiveOpenServer", studyFolderName);

            if (System.IO.Directory.Exists(studyPath))
                System.IO.Directory.Delete(studyPath, true);
        }

        /// <summary>
        /// Renames a study's archive folder after its name changed. The existing folder is found by
        /// its "&lt;id&gt;_" prefix, and the new name comes from the current study name. Failures,
        /// such as a destination that already exists, are logged and not rethrown.
        /// </summary>
        public static void StudyNameChanged(Study study)
        {
            try
            {
                IArchiveService archiveService = ServiceDirectory.GetService<IArchiveService>();

                string studyFolderId = study.Id.ToString()??"";
                var projectFolder = System.IO.Path.GetDirectoryName(archiveService.WorkingModelPath);

                if (string.IsNullOrEmpty(projectFolder))
                {
                    return;
                }

                string allStudiesPath = ArchiveFolder();

                var currentNames = System.IO.Directory.GetDirectories(allStudiesPath).Select(System.IO.Path.GetFileName);
                // The trailing underscore keeps id 12 from matching a folder such as "123_x"; only
                // a name like "12_Old" matches.
                string studyFolder = currentNames.FirstOrDefault(f => f.StartsWith(studyFolderId + "_", StringComparison.Ordinal));
                if (string.IsNullOrEmpty(studyFolder))
                    return;

                string newStudyPath = System.IO.Path.Combine(projectFolder, @"archiveOpenServer", ShortStudyInfo(study));
                string oldStudyPath = System.IO.Path.Combine(projectFolder, @"archiveOpenServer", studyFolder);
                // Paths are compared ignoring case, so a rename that changes only letter case
                // causes no move.
                if (newStudyPath.Equals(oldStudyPath, StringComparison.CurrentCultureIgnoreCase))
                    return;

                System.IO.Directory.Move(oldStudyPath, newStudyPath);

            }
            catch (Exception e)
            {
                ContextCoreLogger.Error("CurveFiles => StudyNameChanged", e, string.Empty);
            }
        }

        /// <summary>
        /// Renames every current study's folder to match its present name first. It then deletes
        /// any listed folder whose name equals, ignoring case, no current study's
        /// "&lt;id&gt;_&lt;name&gt;". All exceptions are logged and swallowed.
        /// </summary>
        public static void FixStudyFoldersNamesAndRemoveInvalidOnes()
        {
            try
            {
                string allStudiesPath = ArchiveFolder();

                var currentNames = System.IO.Directory.GetDirectories(allStudiesPath).Select(System.IO.Path.GetFileName).Where(s => !string.IsNullOrEmpty(s));

                if (WorkspaceDataRoot.Current == null || WorkspaceDataRoot.Current.Studies == null)
                {
                    return;
                }

                // Renaming runs before the deletion pass so a study whose name changed keeps its
                // files.
                foreach (Study study in WorkspaceDataRoot.Current.Studies)
                {
                    StudyNameChanged(study);
                }

                var currentStudyIdList = WorkspaceDataRoot.Current.Studies.Select(ShortStudyInfo).ToList();
                foreach (string studyFolder in currentNames)
                {
                    // A folder is kept only when it matches some current study; every other folder
                    // is removed through the directory service.
                    bool invalid = currentStudyIdList.Any(sid => studyFolder.Equals(sid, StringComparison.CurrentCultureIgnoreCase));
                    if (!invalid)
                    {
                        string path = System.IO.Path.Combine(allStudiesPath, studyFolder);
                        IDirectoryService directoryService = ServiceDirectory.GetService<IDirectoryService>();
                        directoryService.DeleteDirectory(path);
                    }
                }
            }
            catch (Exception e)
            {
                ContextCoreLogger.Error("CurveFiles => FixStudyFoldersNamesAndRemoveInvalidOnes", e, string.Empty);
            }
        }

        #endregion

        #region Archive File Related

        /// <summary>
        /// Only builds the path; it does not check that the file exists.
        /// </summary>
        public string GetWellPwiFullPath(WellHead well, PwiTypeEnum pwiType, string ext)
        {
            var fileName = WellPwiFilename(well, pwiType, ext);
            var fullPath = System.IO.Path.Combine(OperationAbsolutePath, fileName);

            return fullPath;
        }

        public bool HasPwiFile(WellHead well, PwiTypeEnum pwiType, string ext)
        {
            var fullPath = GetWellPwiFullPath(well, pwiType, ext);

            if (string.IsNullOrEmpty(fullPath))
                return false;

            return System.IO.File.Exists(fullPath);
        }

        public string GetPwiFilePath(WellHead well, PwiTypeEnum pwiType, string ext)
        {
            var fullPath = GetWellPwiFullPath(well, pwiType, ext);

            if (!string.IsNullOrEmpty(fullPath))
                return fullPath;

            return string.Empty;
        }

        /// <summary>
        /// Copies a source file into the operation folder under the well's name, keeping the source
        /// extension. For well "W1", Transformed, and source "a.csv", the target is
        /// "W1_transformed.csv". The folder is created on demand.
        /// </summary>
        public void Save(WellHead well, string sourceFileName, PwiTypeEnum pwiType, bool deleteSource = true)
        {
            EnsureArchiveFolder();

            var ext = System.IO.Path.GetExtension(sourceFileName);
            var fileName = WellPwiFilename(well, pwiType, ext);
            var fullPath = System.IO.Path.Combine(OperationAbsolutePath, fileName);

            var sourceUri = new Uri(sourceFileName);
            var destinationUri = new Uri(fullPath);
            // Comparing Uris catches a source that is already the archive file, which would
            // otherwise be deleted before it could be copied.
            if (sourceUri == destinationUri)
                return;

            // File.Copy is called without overwrite, so any existing target is removed first.
            SafeDelete(fullPath);
            System.IO.File.Copy(sourceFileName, fullPath);

            // With deleteSource true, the source is removed only after the copy succeeded.
            if (deleteSource)
            {
                if (System.IO.File.Exists(sourceFileName))
                {
                    SafeDelete(sourceFileName);
                }
            }
        }

        /// <summary>
        /// Deletion errors are logged and not rethrown.
        /// </summary>
        private void SafeDelete(string oldPath)
        {
            try
            {
                if (System.IO.File.Exists(oldPath))
                    System.IO.File.Delete(oldPath);
            }
            catch (Exception e)
            {
                NuLogger.Error("Exception while deleting archive file: " + oldPath, e);
            }
        }

        /// <summary>
        /// Removes the whole operation folder and its contents, if present.
        /// </summary>
        public void Delete()
        {
            if (System.IO.Directory.Exists(OperationAbsolutePath))
                System.IO.Directory.Delete(OperationAbsolutePath, true);
        }
        #endregion

        #region Conventions

        private string ShortStudyName => ShortName(_operation.Study.Name);
        private string ShortOperationName => ShortName(_operation.Name);
        private string DataRepositoryPath { get; set; }

        #endregion Conventions

        #region Helper member

        /// <summary>
        /// Empty or null names become "-". Each invalid file name character is replaced by "_", so
        /// "A/B" becomes "A_B".
        /// </summary>
        private static string ShortName(string name)
        {
            string outName = string.IsNullOrEmpty(name) ? @"-" : name;
            outName = ToValidPathName(outName);
            return outName;
        }

        private static string ShortStudyInfo(Study study)
        {
            return $@"{study.Id}_{ShortName(study.Name)}";
        }

        private static string ArchiveFolder()
        {
            IArchiveService archiveService = ServiceDirectory.GetService<IArchiveService>();
            var projectFolder = System.IO.Path.GetDirectoryName(archiveService.WorkingModelPath);
            var studies = System.IO.Path.Combine(projectFolder, @"archiveOpenServer");
            return studies;
        }

        /// <summary>
        /// Split on the invalid characters, then Join with "_", replaces each such character by one
        /// underscore.
        /// </summary>
        private static string ToValidPathName(String text)
        {
            return String.Join("_", text.Split(System.IO.Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// Builds "&lt;well&gt;&lt;suffix&gt;&lt;ext&gt;"; ext is appended as given, including its
        /// dot.
        /// </summary>
        private string WellPwiFilename(WellHead well, PwiTypeEnum pwiType, string ext)
        {
            var wellName = ShortName(well.Name);
            var wellPwiFilename = wellName;

            switch (pwiType)
            {
                case PwiTypeEnum.Transformed:
                    wellPwiFilename += "_transformed";
                    // Falls through to the Pwi case so the extension is appended after the suffix.
                    goto case PwiTypeEnum.Pwi;
                case PwiTypeEnum.Stabilized:
                    wellPwiFilename += "_stabilized";
                    goto case PwiTypeEnum.Pwi;
                case PwiTypeEnum.Pwi:
                    wellPwiFilename += ext;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pwiType), pwiType, null);
            }
            return wellPwiFilename;
        }

        /// <summary>
        /// Called before every Save, because File.Copy fails when the target folder is missing.
        /// </summary>
        private void EnsureArchiveFolder()
        {
            if (!System.IO.Directory.Exists(OperationAbsolutePath))
                System.IO.Directory.CreateDirectory(OperationAbsolutePath);
        }

        #endregion
    }
    #endregion
}
