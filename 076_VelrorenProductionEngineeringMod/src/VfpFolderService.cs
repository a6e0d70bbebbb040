/*
 * Copies a file into a folder that sits beside the saved reference model and is named after it
 * with an "_vfp" suffix, creating the folder when needed. CanCreateVfpFolder checks three things:
 * an archive service exists, it has a model path, and that path's directory exists. Each failed
 * check records an error kind, and ErrorMessage looks up the text for that kind. CopyFile runs the
 * check before touching the file system, and it logs copy failures instead of throwing them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class VfpFolderService : IVfpFolderService
    {
        private enum VfpFolderErrorType
        {
            NoArchiveService,
            ProjectNotSave,
            ProjectPathNotFound,
            CannotCreateFolder
        }

        /// <summary>
        /// Runs the checks on every read and sets _lastError when a check fails, so ErrorMessage is
        /// only meaningful after this has been read.
        /// </summary>
        public bool CanCreateVfpFolder => CanCreateVfpFolderInnerPath();

        /// <summary>
        /// The three check errors start with empty text, so a failed check by itself logs no
        /// warning in CopyFile. The CannotCreateFolder entry is added only when folder creation
        /// fails.
        /// </summary>
        private readonly Dictionary<VfpFolderErrorType, string> _errors = new Dictionary<VfpFolderErrorType, string>
        {
            {VfpFolderErrorType.NoArchiveService, string.Empty },
            {VfpFolderErrorType.ProjectNotSave, string.Empty },
            {VfpFolderErrorType.ProjectPathNotFound, string.Empty }
        };
        /// <summary>
        /// Holds NoArchiveService, the enum's first value, until something assigns it.
        /// </summary>
        private VfpFolderErrorType _lastError;
        public string VfpFolder { get; private set; }
        public string ErrorMessage => _errors[_lastError];

        public void CopyFile(string vfpFilePath, string errorContextName, bool changeExtension)
        {
            if (CanCreateVfpFolder)
            {
                try
                {
                    CreateVfpFolderAndUpdateVfpFolder(errorContextName);
                    string destFileWithExtension = Path.GetFileName(vfpFilePath);
                    if (changeExtension)
                    {
                        // Example: "C:\data\run.out" becomes "run.vfp". With the flag off, the
                        // file name is kept unchanged.
                        destFileWithExtension = Path.ChangeExtension(destFileWithExtension, "vfp");
                    }
                    string destPath = Path.Combine(VfpFolder, destFileWithExtension);
                    // The true argument overwrites any file with the same name already in the
                    // folder.
                    File.Copy(vfpFilePath, destPath, true);
                }
                catch (Exception e)
                {
                    NuLogger.Error("Error Copying Vfp files.", e);
                }
            }
            else
            {
                // A warning is logged only when both the message text and the context name are
                // non-empty.
                if (!string.IsNullOrEmpty(ErrorMessage) && !string.IsNullOrEmpty(errorContextName))
                {
                    ContextCoreLogger.Warn(ErrorMessage, errorContextName);
                }
            }
        }

        private void CreateVfpFolderAndUpdateVfpFolder(string logErrorContextName)
        {
            var (projectPath, projectName) = GetProjectPathAndName();
            // Example: a model path "D:\p\Field.pem" gives the folder "D:\p\Field_vfp".
            string resultantPath = Path.Combine(projectPath, projectName + "_vfp");
            try
            {
                // CreateDirectory does nothing if the folder already exists, so repeated copies
                // reuse the same folder.
                Directory.CreateDirectory(resultantPath);
            }
            catch (Exception)
            {
                _lastError = VfpFolderErrorType.CannotCreateFolder;
                // Stores the warning text under this error kind so that ErrorMessage, read on the
                // next line, returns it.
                _errors[VfpFolderErrorType.CannotCreateFolder] = string.Format(CoreStrings.VfpFolderCreationWarning, resultantPath, CultureInfo.InvariantCulture);
                ContextCoreLogger.Warn(ErrorMessage, logErrorContextName);
            }

            // VfpFolder is assigned even after a creation failure. CopyFile then attempts the copy
            // and logs any exception it raises.
            VfpFolder = resultantPath;
        }

        private bool CanCreateVfpFolderInnerPath()
        {
            var archiveService = ServiceDirectory.GetService<IArchiveService>();
            if (archiveService == null)
            {
                _lastError = VfpFolderErrorType.NoArchiveService;
                return false;
            }

            // An empty model path means the project has no saved location, so there is no place
            // for the folder.
            if (string.IsNullOrEmpty(archiveService.ReferenceModelPath))
            {
                _lastError = VfpFolderErrorType.ProjectNotSave;
                return false;
            }

            var (projectPath, _) = GetProjectPathAndName();
            if (!Directory.Exists(projectPath))
            {
                _lastError = VfpFolderErrorType.ProjectPathNotFound;
                return false;
            }

            return true;
        }

        private (string, string) GetProjectPathAndName()
        {
            var archiveService = ServiceDirectory.GetService<IArchiveService>();
            // Dereferences the archive service without a null check. Both callers reach this only
            // after the null check in CanCreateVfpFolderInnerPath has passed.
            string path = Path.GetDirectoryName(archiveService.ReferenceModelPath);
            string name = Path.GetFileNameWithoutExtension(archiveService.ReferenceModelPath);
            return (path, name);
        }
    }
}
