using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using LogCategories = Velroren.Production.Engineering.Model.Infrastructure.Logger.LogCategories;
using NuLogger = Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    public static class FileHelper
    {
        /// <summary>
        /// Checks whether a file could be opened with permission to read.
        /// </summary>
        /// <param name="fileName">Name of the file to check.</param>
        /// <returns>A log entry; if the file could not be opened it has error severity and the reason why.</returns>
        public static LogEntryItem CanOpenFileLogEntry(string fileName)
        {
            var result = new LogEntryItem { Severity = TraceEventType.Start };
            try
            {
                File.Open(fileName, FileMode.Open, FileAccess.Read).Dispose();
            }
            catch (Exception e)
            {
                result.Message = e.Message;
                result.Severity = TraceEventType.Error;
            }
            return result;
        }

        /// <summary>
        /// Checks whether a file is existing and can be read
        /// The function doesn't raise exceptions.
        /// </summary>
        /// <param name="fileName">Name of the file to check.</param>
        /// <returns>true if file exists and can be opened, false otherwise.</returns>
        public static bool CanOpenFile(string fileName) => CanOpenFileLogEntry(fileName).Severity != TraceEventType.Error;

        /// <summary>
        /// Returns an IDisposable token that will delete a file when disposed.
        /// </summary>
        /// <param name="fileName">Name of the file to delete.</param>
        /// <returns>An IDisposable token.</returns>
        public static IDisposable DeleteFileAfterUse(string fileName)
        {
            Action action = () =>
            {
                try
                {
                    File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            };

            return new DisposableToken(action);
        }

        /// <summary>
        /// Make a copy of a the file to Nu temporary folder to allow the original file to be used for writing
        /// For example when opening a zip file which should be modified.
        /// </summary>
        /// <param name="originalFilePath">The full path to the original file to copy.</param>
        /// <param name="newExtension">(Optional) value to substitute the file extension.</param>
        /// <returns>Full path to the new file</returns>
        public static string CopyFileToTempFolder(string originalFilePath, string newExtension = null)
        {
            // Copy the file so it can be persisted independently from Nu.gui instance.
            var tempFilePath = TempRandomFile.GetTempFileName();
            if (!string.IsNullOrEmpty(newExtension))
            {
                tempFilePath = Path.ChangeExtension(TempRandomFile.GetTempFileName(), newExtension);
            }

            File.Copy(originalFilePath, tempFilePath);

            var attributes = File.GetAttributes(tempFilePath);
            if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                attributes = RemoveAttribute(attributes, FileAttributes.ReadOnly);
                File.SetAttributes(tempFilePath, attributes);
            }

            return tempFilePath;
        }
        public static FileAttributes RemoveAttribute(FileAttributes attributes, FileAttributes attributesToRemove) => attributes & ~attributesToRemove;

        /// <summary>
        /// Get All file names inside a folder by file extension
        /// Only look in top directory (not recursively)
        /// </summary>
        /// <param name="folder">The folder to search for the files</param>
        /// <param name="extension">The file extenstion to look for</param>
        /// <returns>An array of file names (only file names, not the full path)</returns>
        public static IEnumerable<string> GetFileNamesOfExtension(string folder, string extension)
        {
            if (!extension.StartsWith("."))
            {
                extension = "." + extension;
            }
            var files = Directory.GetFiles(folder, "*" + extension, SearchOption.TopDirectoryOnly);
            var filesWithExt = FilterByExtension(files, extension);
            var onlyFileNames = GetFileNames(filesWithExt);
            return onlyFileNames;
        }


        /// <summary>
        /// Open the folder Where Nu stores the temporary file of the model path
        /// </summary>
        public static void OpenTempFolder()
        {
            try
            {
                var archiveService = ServiceDirectory.GetService<IArchiveService>();
                if (archiveService == null)
                {
                    NuLogger.Error("Failed to get IArchiveService from ServiceManager");
                    return;
                }

                // Get the .nu_ fie's directory
                if (string.IsNullOrEmpty(archiveService.WorkingModelPath) ||
                    !File.Exists(archiveService.WorkingModelPath))
                {
                    var msg = "Failed to open temp folder because the model archive path is empty WorkingModelPath=" + archiveService.WorkingModelPath;
                    NuLogger.Error(msg);
                    ContextCoreLogger.Error(msg, "Open Temp Folder", LogCategories.User);
                    return;
                }

                var tempFilePath = Path.GetDirectoryName(archiveService.WorkingModelPath);
                Process.Start(new ProcessStartInfo(tempFilePath) { UseShellExecute = true });

            }
            catch (Exception ex)
            {
                NuLogger.Error("Unable to open Temp folder", ex);
            }
        }

        private static IEnumerable<string> FilterByExtension(IEnumerable<string> files, string @extension)
        {
            var ext = extension;
            ext = ext.ToLower();
            if (ext.StartsWith("."))
            {
                ext = ext.Substring(1);
            }

            return files.Where(file => file.ToLower().EndsWith(ext));
        }

        private static IEnumerable<string> GetFileNames(IEnumerable<string> files)
        {
            return files.Select(Path.GetFileName);
        }
    }
}
