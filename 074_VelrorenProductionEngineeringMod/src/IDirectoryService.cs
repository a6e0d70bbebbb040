/*
 * Contract for a project folder, a temp root and other fixed folder paths, plus directory
 * operations: copying with optional deletion of the existing target, copying between DirectoryInfo
 * objects, deleting with a wait in seconds that defaults to 3, and getting or creating a named
 * temporary folder.
 */
using System.IO;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
    public interface IDirectoryService
    {
        string ProjectFolder { get; }

        string TempDirectoryRoot { get; }

        void Copy(string sourceDirectory, string targetDirectory, bool deleteExisting = false);

        void CopyAll(DirectoryInfo source, DirectoryInfo target);

        bool DeleteDirectory(string target_dir, int secondsToWait = 3);

        string GetOrCreateTemporaryFolder(string folderName);

        string AppDataPipesimFolder { get; }

        string AppDataFennovikPipesimFolder { get; }
    }
}
