using System;
using System.IO;
using System.IO.Compression;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    /// <summary>
    /// Unpacks a zip archive into a folder, stopping at the first entry that breaks a size, ratio
    /// or entry-count limit and skipping entries whose paths resolve outside the target folder.
    /// </summary>
    public static class SafeZipFile
    {
        private const string Context = "Extract files";

        /// <summary>
        /// Thresholds from OWASP, to prevent malicious zip extraction
        /// https://owasp.org/www-community/vulnerabilities/Zip_Slip
        /// they MIGHT need to be refined
        /// </summary >
        private const int THRESHOLD_ENTRIES = 100000; // can be way high if needed, original = 10K
        /// <summary>
        /// Limit on the sum of uncompressed bytes read across all entries of one archive.
        /// </summary>
        private const long THRESHOLD_SIZE = 10000000000; // [10Gb]to prevent attacker to write huge file : Zip bomb.  original = 1_000_000_000
        /// <summary>
        /// Limit on uncompressed bytes divided by compressed bytes for a single entry; 1 MB packed
        /// into 5 KB gives a ratio of 200, which stops the extraction.
        /// </summary>
        private const double THRESHOLD_RATIO = 100; // to prevent gzip most level compression : Zip bomb

        /// <summary >
        /// It is a simple wrapper to Microsoft's ZipArchive.ExtractToFile extension method, to work on .NET Framework 4.5.
        /// It checks, whether the extraction path is within the destination directory.
        /// If the entries refer to paths outside the destination directory, they are excluded from the extraction.
        /// </summary >
        public static void ExtractToDirectory(string sourceArchiveFile, string destinationDirectory, bool logErrorIfSourceFileDoesNotExist = true)
        {
            // A missing archive is not an error for the caller: nothing is extracted and nothing
            // is thrown.
            if (!File.Exists(sourceArchiveFile))
            {
                if (logErrorIfSourceFileDoesNotExist)
                {
                    ContextCoreLogger.Error("File " + sourceArchiveFile + " does not exist", Context, LogCategories.User);
                }
                return;
            }

            try
            {
                ExtractToDirectoryImpl(sourceArchiveFile, destinationDirectory);
            }
            catch (Exception ex)
            {
                ContextCoreLogger.Error("Failed to extract '" + sourceArchiveFile + "' to folder '" + destinationDirectory + "'", ex, Context, LogCategories.User);
                // The failure is logged here and then rethrown, so callers still see the
                // exception.
                throw;
            }
        }

        private static void ExtractToDirectoryImpl(string sourceArchiveFile, string destinationDirectory)
        {
            long totalSizeArchive = 0;
            int totalEntryArchive = 0;

            using (FileStream zipToOpen = new FileStream(sourceArchiveFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // A false result stops the whole extraction; entries already written stay
                        // on disk.
                        if (!ExtractEntry(sourceArchiveFile, destinationDirectory, entry, ref totalEntryArchive, ref totalSizeArchive))
                        {
                            return;
                        }
                    }
                }
            }
        }

        private static bool ExtractEntry(string sourceArchiveFile, string destinationDirectory, ZipArchiveEntry entry, ref int totalEntryArchive, ref long totalSizeArchive)
        {
            totalEntryArchive++;
            // The full path is resolved before any checks so that ".." segments in the entry name
            // are collapsed for the containment test further down.
            string fullFilePath = Path.GetFullPath(Path.Combine(destinationDirectory, entry.FullName));

            // Every entry is read in full before it is written, so the limits are enforced on the
            // real uncompressed size and not on the size the archive header claims.
            using (var inpStream = entry.Open())
            {
                byte[] buffer = new byte[1024];
                long totalSizeEntry = 0;
                int numBytes;
                do
                {
                    numBytes = inpStream.Read(buffer, 0, 1024);
                    totalSizeEntry += numBytes;
                    totalSizeArchive += numBytes;

                    // Integer division rounds the ratio down, and a compressed length of zero is
                    // treated as ratio 0 so the division never fails.
                    long compressionRatio = entry.CompressedLength == 0
                        ? 0
                        : totalSizeEntry / entry.CompressedLength;
                    if (compressionRatio > THRESHOLD_RATIO)
                    {
                        NuLogger.Error("Suspicious compression ratio detected in " + sourceArchiveFile);
                        return false; // the file seems to be a 'zip bomb'
                    }
                }
                while (numBytes > 0);
            }

            // These checks run after the entry has been counted and read, so the entry that
            // crosses a limit is never written.
            if (totalSizeArchive > THRESHOLD_SIZE)
            {
                NuLogger.Error("Suspicious total size detected in " + sourceArchiveFile);
                return false; // the file seems to be a 'zip bomb' but is not using compression -> no compression ratio
            }

            if (totalEntryArchive > THRESHOLD_ENTRIES)
            {
                NuLogger.Error("Suspicious total number of entries detected in " + sourceArchiveFile);
                return false; // the file seems to be a 'zip bomb' but is not using compression -> no compression ratio
            }

            // A trailing separator is appended so that a sibling such as "C:\outX" does not pass
            // the prefix test for "C:\out".
            string destinationRoot = Path.GetFullPath(destinationDirectory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!fullFilePath.StartsWith(destinationRoot, StringComparison.OrdinalIgnoreCase))
            {
                // Returning true skips only this entry; extraction carries on with the rest of the
                // archive.
                return true; // the entry points outside the destination directory and is skipped
            }

            CreateFolderIfNeeded(destinationDirectory);
            if (IsFolder(fullFilePath))
            {
                CreateFolderIfNeeded(fullFilePath);
            }
            else
            {
                CreateFolderIfNeeded(Path.GetDirectoryName(fullFilePath));
                // An existing file at the target path is overwritten.
                entry.ExtractToFile(fullFilePath, true);
            }

            return true;
        }

        private static bool IsFolder(string destinationPath)
        {
            string fileName = Path.GetFileName(destinationPath);
            // Entry names that end in a separator produce an empty file name and are treated as
            // folders.
            return fileName.Length == 0;
        }

        private static void CreateFolderIfNeeded(string folder)
        {
            if (folder != null && !Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
        }
    }
}
