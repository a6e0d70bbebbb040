/*
 * Manages how a saved model is laid out on disk: part files named from a cleaned user name and the
 * part's DurableId instance, a companion folder beside the model file, and recognising zip-based
 * model files by their extension and signature. ArchiveSaveHelper writes a version fingerprint
 * file and a JSON export of the model to temporary files in its constructor. SaveModelAndMetadata
 * then zips those two files with the project file and hands their deletion to a token. The
 * constructor must therefore finish before saving.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region using .NET

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Engine;
    using Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport;

    #endregion using .NET

    /// <summary>
    /// Functions extracted from the system to be testable. 
    /// </summary>
    internal static class ArchiveHelpers
    {
        #region supportive functions

        /// <summary>
        /// Extensions that make a file a zip candidate; the lookup uses the lower-cased extension
        /// of the path.
        /// </summary>
        private static readonly HashSet<string> zipExtensions = new HashSet<string>(new[] { FileDialogFilters.LegacyModelFileExtension, FileDialogFilters.ArchiveModelFileExtension });

        public static void CopyFileToPart(string baseDirectory, string sourcePath, DurableId partId, string userDefinedPartName)
        {
            // A null or missing source does nothing, and an existing part file is overwritten.
            if (sourcePath != null && File.Exists(sourcePath))
            {
                var filePath = GetPartFilePath(baseDirectory, partId, userDefinedPartName, FileAccess.Write);
                File.Copy(sourcePath, filePath, true);
            }
        }

        /// <summary>
        /// Write access always targets the user-named file. With any Read flag (Read or ReadWrite),
        /// a missing user-named file falls back to the name built from the instance alone.
        /// </summary>
        public static string GetPartFilePath(string baseDirectory, DurableId partId, string userDefinedPartName, FileAccess fileAccess)
        {
            var filePath = Path.Combine(baseDirectory, GetPartFileName(partId, userDefinedPartName));
            if (!File.Exists(filePath) &&
                (fileAccess & FileAccess.Read) == FileAccess.Read)
            {
                filePath = Path.Combine(baseDirectory, GetPartFileName(partId, null));
            }

            return filePath;
        }

        public static string GetPartFileName(DurableId partId, string userDefinedPartName)
        {
            // Only null skips the user name; an empty name is still formatted. The name is
            // stripped of every CodeIdentifier match and trimmed before being combined with the
            // instance through PART_FILE_FORMAT.
            if (userDefinedPartName != null)
            {
                var cleanedUserPartName = SafeRegex.Replace(userDefinedPartName, RegexHelpers.CodeIdentifier, string.Empty);
                return string.Format(Constants.PART_FILE_FORMAT, cleanedUserPartName.Trim(), partId.Instance);
            }

            return partId.Instance;
        }

        public static bool IsArchiveFile(string filePath)
        {
            try
            {
                var extension = (Path.GetExtension(filePath) ?? string.Empty).ToLowerInvariant();
                if (zipExtensions.Contains(extension))
                {
                    const int ZipFileSignature = 0x04034b50;
                    using (var fileStream = File.OpenRead(filePath))
                    {
                        using (var reader = new BinaryReader(fileStream))
                        {
                            // BinaryReader reads the first four bytes as a little-endian Int32. A
                            // file shorter than four bytes throws EndOfStreamException, which is
                            // an IOException, so it ends in the catch and returns false.
                            if (reader.ReadInt32() == ZipFileSignature)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
// ReSharper disable EmptyGeneralCatchClause
            catch (IOException)
// ReSharper restore EmptyGeneralCatchClause
            {
                // Fail silently
            }

            return false;
        }

        public static string PrepareModelDirectory(string modelPath, bool createIfMissing)
        {
            // For example, dir\Well.ext gives dir\Well plus MODEL_DOT_FOLDER_EXTENSION. If that
            // equals the model path itself, ignoring case, the extension is appended to the full
            // file name instead, so the folder path differs from the model path.
            var modelDirectory = Path.Combine(Path.GetDirectoryName(modelPath), Path.GetFileNameWithoutExtension(modelPath) + Constants.MODEL_DOT_FOLDER_EXTENSION);
            if (string.Equals(modelPath, modelDirectory, StringComparison.OrdinalIgnoreCase))
            {
                modelDirectory = Path.Combine(Path.GetDirectoryName(modelPath), Path.GetFileName(modelPath) + Constants.MODEL_DOT_FOLDER_EXTENSION);
            }

            if (createIfMissing && !Directory.Exists(modelDirectory))
            {
                Directory.CreateDirectory(modelDirectory);
            }

            return modelDirectory;
        }


        public static Uri GetPartUri(DurableId droid)
        {
            // The URI is relative and is PART_URI followed directly by the instance, with no
            // separator added.
            return new Uri(Constants.PART_URI + droid.Instance, UriKind.Relative);
        }
        #endregion supportive functions
    }

    public class ArchiveSaveHelper
    {
        private readonly Model model;
        
        private readonly string currentProjectFullPath;
        private readonly string targetProjectFullPath;

        private readonly  string pathToJsonModelData;
        private readonly string pathToJsonFingerPrint;

        private Model CurrentModel
        {
            get
            {
                return model;
            }
        }

        private string CurrentProjectFullPath
        {
            get
            {
                return currentProjectFullPath;
            }
        }

        private string TargetProjectFullPath
        {
            get
            {
                return targetProjectFullPath;
            }
        }

        private string PathToJsonModelData
        {
            get
            {
                return pathToJsonModelData;
            }
        }

        private string PathToJsonFingerPrint
        {
            get
            {
                return pathToJsonFingerPrint;
            }
        }

        /// <remarks>
        /// The order of calls to the constructor matters as it calls service locator functions in order to generate paths to 
        /// be used. Future calls such as save or move operations might rely particularly on this order.
        /// </remarks>
        public ArchiveSaveHelper(WorkspaceDataRoot currentDataRoot, Model model, string currentProjectFullPath, string targetProjectFullPath)
        {
            this.model = model;
            this.currentProjectFullPath = currentProjectFullPath;
            this.targetProjectFullPath = targetProjectFullPath;

            var jsonVersionInfoProvider = ServiceDirectory.GetService<IJsonVersionInfoProvider>();
           
            // The fingerprint path comes from the entry that AddNewEntry returns for this data
            // root and model. The JSON export is also written to disk here, at construction time,
            // not when saving.
            this.pathToJsonFingerPrint = jsonVersionInfoProvider.GetPathToJsonVersionFingerPrint(PipesimVersion.AddNewEntry(currentDataRoot, model));

            this.pathToJsonModelData = this.GetPathToModelDataJsonFile();
        }
        public void SaveModelAndMetadata()
        {
            // DeleteTemporaryFiles is passed to a token that is disposed when this block ends,
            // even if compression throws.
            using (new DisposableToken(DeleteTemporaryFiles))
            {
                // The two lists are parallel: each source path is stored under the entry name at
                // the same position, so the project file, fingerprint and JSON export map in that
                // order.
                FileCompressor.CompressFilesToZipFile(new List<string> { CurrentProjectFullPath, PathToJsonFingerPrint, PathToJsonModelData }, new List<string> { Constants.PROJECT_TREE_XML_FILE, Constants.VERSION_FINGER_PRINT_FILE, Constants.MODEL_DATA_JSON_FILE }, TargetProjectFullPath);
            }
        }

        /// <summary>
        /// Exports the model to a JSON string and writes it to a new temporary file; the caller
        /// owns that file and must delete it.
        /// </summary>
        public static string GetPathToModelDataJsonFile(Model model)
        {
            var jsonExport = new JsonExportManager();
            var modelData = jsonExport.Export(model);

            var pathToMetaDataFile = TempRandomFile.GetTempFileName();
            File.WriteAllText(pathToMetaDataFile, modelData);

            return pathToMetaDataFile;
        }
        private string GetPathToModelDataJsonFile ()
        {
            return ArchiveSaveHelper.GetPathToModelDataJsonFile(CurrentModel);
        }


        private void DeleteTemporaryFiles()
        {
            // The empty and existence checks make cleanup harmless when a path was never set or
            // the file is already gone, as on a second call.
            if (!string.IsNullOrEmpty(PathToJsonFingerPrint))
            {
                if (File.Exists(PathToJsonFingerPrint))
                {
                    File.Delete(PathToJsonFingerPrint);
                }
            }

            if (!string.IsNullOrEmpty(PathToJsonModelData))
            {
                if (File.Exists(PathToJsonModelData))
                {
                    File.Delete(PathToJsonModelData);
                }
            }
        }
        
    }
}
