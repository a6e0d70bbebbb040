/*
 * Helpers that test a path for being an existing directory and whether a directory accepts new
 * files.
 */
using System.IO;

namespace Velroren.Production.Engineering.ModelConverter
{
    internal static class PathUtilities
    {
        internal static bool IsDirectoryPath(string path)
        {
            // Missing paths and paths naming files both fail this check, giving false.
            if (Directory.Exists(path))
            {
                var attributes = File.GetAttributes(path);

                return (attributes & FileAttributes.Directory) == FileAttributes.Directory;
            }
            return false;
        }

        internal static bool IsDirectoryWritable(string directory)
        {
            try
            {
                // Creates a randomly named file marked DeleteOnClose; the empty using closes and
                // removes it. Any exception means not writable.
                using (File.Create(Path.Combine(directory, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose)) { }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
