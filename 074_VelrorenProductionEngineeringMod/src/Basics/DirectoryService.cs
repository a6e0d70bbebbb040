/*
 * Manages folders under a per-product temporary root: the root name comes from the executing
 * assembly's product attribute, and the project folder is created lazily as a subfolder named
 * after the current process id. It also copies directory trees recursively, deletes trees after
 * clearing file attributes, and exposes two fixed folders under local application data.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public class DirectoryService : IDirectoryService
    {
        /// <summary>
        /// Needs the assembly to carry an AssemblyProductAttribute; without one, reading Product
        /// throws while the type initializes.
        /// </summary>
        private static readonly string _tempDirectoryRoot =
            ((AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),
                typeof(AssemblyProductAttribute))).Product;

        private string _tempDirectory;

        /// <summary>
        /// Created on first access and cached; e.g. process 4120 gets the temp path plus the
        /// product name plus 4120, the same folder GetOrCreateTemporaryFolder returns for that id.
        /// </summary>
        public string ProjectFolder => _tempDirectory ?? (_tempDirectory = CreateTempDirectory());

        public string TempDirectoryRoot => _tempDirectoryRoot;

        public void Copy(string sourceDirectory, string targetDirectory, bool deleteExisting = false)
        {
            var source = new DirectoryInfo(sourceDirectory);
            var target = new DirectoryInfo(targetDirectory);
            // With deleteExisting the whole target tree is removed first, so files present only in
            // the target do not survive; otherwise CopyAll merges into it.
            if (deleteExisting && Directory.Exists(target.FullName))
                Directory.Delete(target.FullName, true);
            CopyAll(source, target);
        }

        public void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            Directory.CreateDirectory(target.FullName);


            // Copy each file into the new directory.
            foreach (var fi in source.GetFiles())
            {
                Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                // A file of the same name already in the target is overwritten.
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (var diSourceSubDir in source.GetDirectories())
            {
                // CreateSubdirectory returns an existing folder rather than failing, so copying
                // into an existing tree merges into it.
                var nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }

        public bool DeleteDirectory(string target_dir, int secondsToWait = 3)
        {
            if (string.IsNullOrEmpty(target_dir))
                return true; // Nothing to do.

            if (!Directory.Exists(target_dir))
                return true; // Nothing to do.

            var tempFiles = Directory.GetFiles(target_dir);
            var tempDirectories = Directory.GetDirectories(target_dir);

            foreach (var file in tempFiles)
            {
                // Clearing attributes first lets read-only files be deleted.
                File.SetAttributes(file, FileAttributes.Normal);
                File.Delete(file);
            }

            foreach (var directory in tempDirectories)
            {
                // Subfolders are removed recursively with the default three-second wait, whatever
                // secondsToWait the caller passed.
                DeleteDirectory(directory);
            }
            try
            {
                // Non-recursive delete, since the contents are already gone; a failure is logged
                // and the method still falls through to the wait.
                Directory.Delete(target_dir, false);
            }
            catch (Exception e)
            {
                ContextCoreLogger.Error("Cannot remove" + target_dir, e, "Deleting directory", LogCategories.User);
            }

            // Polls for up to secondsToWait seconds until the folder is gone; if it still exists
            // afterwards the failure is logged and false is returned.
            var until = DateTime.UtcNow + TimeSpan.FromSeconds(secondsToWait);
            while (DateTime.UtcNow < until)
            {
                if (!Directory.Exists(target_dir)) break;
            }

            if (!Directory.Exists(target_dir))
                return true;

            ContextCoreLogger.Error("Cannot remove" + target_dir, "Deleting directory", LogCategories.User);
            return false;
        }

        public string GetOrCreateTemporaryFolder(string folderName)
        {
            var path = Path.Combine(TempRandomFile.GetTempPath(), TempDirectoryRoot);
            var directoryInfo = new DirectoryInfo(path);

            if (!directoryInfo.Exists)
                directoryInfo.Create();

            // A null or empty name falls back to the current process id, so such callers in one
            // process share a folder.
            if (string.IsNullOrEmpty(folderName))
                folderName = Process.GetCurrentProcess().Id.ToString(CultureInfo.InvariantCulture);

            path = Path.Combine(path, folderName);
            directoryInfo = new DirectoryInfo(path);

            if (!directoryInfo.Exists)
                directoryInfo.Create();

            return path;
        }

        public string AppDataPipesimFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VELROREN", "Pipesim");

        public string AppDataFennovikPipesimFolder =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Fennovik",
                "Pipesim");

        private string CreateTempDirectory()
        {
            return GetOrCreateTemporaryFolder(Process.GetCurrentProcess().Id
                .ToString(CultureInfo.InvariantCulture));
        }
    }
}
