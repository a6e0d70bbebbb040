/*
 * Detects whether a file is gzip, zip or uncompressed by reading its first bytes, and converts
 * files between those forms. DecompressTo acts on that result. A zip archive is unpacked into a
 * temporary directory, one named entry is copied out, and an optional version file is loaded into
 * the version handling service. Any other input is read as a gzip stream. CompressTo writes a
 * single gzip file, and CompressFilesToZipFile copies files under new names into a temporary
 * directory that CompressFolderToFile then packs into an archive.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade.VersionMapping;

using File = System.IO.File;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public class FileCompressor
    {
        public enum CompressionType
        {
            GZip,
            Zip,
            NotCompressed
        }

        /// <summary>
        /// The file is opened read-only with FileShare.ReadWrite, so it can be inspected while
        /// another handle has it open for writing. Each check seeks to the start itself, so gzip
        /// can be tested first and zip second on the same stream.
        /// </summary>
        [NotNull]
        public static CompressionType GetCompressionType([NotNull] string filePath)
        {
            // Null or empty paths are rejected before any file access; a missing file still
            // throws, from the FileStream constructor.
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentException(@"filePath");
            }

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                if (IsFileGzip(fs))
                {
                    return CompressionType.GZip;
                }

                if (IsZipFile(fs))
                {
                    return CompressionType.Zip;
                }

                return CompressionType.NotCompressed;
            }
        }

        static bool IsFileGzip([NotNull] FileStream fStream)
        {
            // Seeks to the start because the stream may already have been read by another check; a
            // file shorter than the three compared bytes cannot match.
            fStream.Seek(0, SeekOrigin.Begin);
            if (fStream.Length < 3)
            {
                return false;
            }

            byte[] bs = new byte[3];
            int readLength = 3;
            int byteReaded = 0;
            // Read may return fewer bytes than requested, so the loop keeps filling the remaining
            // slots until all three bytes are in the buffer.
            while (readLength > 0)
            {
                int count = fStream.Read(bs, byteReaded, readLength);
                readLength -= count;
                byteReaded += count;
            }

            // BitConverter.ToString writes bytes as uppercase hex pairs joined by hyphens, so a
            // stream starting 0x1F, 0x8B, 0x08 gives exactly the compared text.
            string fileclass = BitConverter.ToString(bs);
            return fileclass == "1F-8B-08";
        }

        static bool IsZipFile([NotNull] FileStream fStream)
        {
            // Works like the gzip check but compares four bytes; a stream starting 0x50, 0x4B,
            // 0x03, 0x04 formats as the compared text.
            fStream.Seek(0, SeekOrigin.Begin);
            if (fStream.Length < 4)
            {
                return false;
            }

            byte[] bs = new byte[4];
            int readLength = 4;
            int byteReaded = 0;
            while (readLength > 0)
            {
                int count = fStream.Read(bs, byteReaded, readLength);
                readLength -= count;
                byteReaded += count;
            }

            string fileclass = BitConverter.ToString(bs);
            return fileclass == "50-4B-03-04";
        }

        public static bool IsCompressed([NotNull] string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentException(@"filePath");
            }

            // Any detected format counts as compressed; a missing or unreadable file throws from
            // GetCompressionType instead of returning false.
            CompressionType type = GetCompressionType(filePath);
            return (type != CompressionType.NotCompressed);
        }

        public static void DecompressTo([NotNull] string fromFilePath, [NotNull] string toFilePath, string modelFileName = "Model")
        {

            CompressionType type = GetCompressionType(fromFilePath);
            // Only zip input takes the extraction path; everything else, including files detected
            // as not compressed, goes to the gzip decoder below.
            if (type == CompressionType.Zip)
            {
                //dual file support
                //extract to file
                ExtractFromZipFile(fromFilePath, toFilePath, modelFileName);
                return;
            }

            FileInfo fileToDecompress = new FileInfo(fromFilePath);
            using (FileStream originalFileStream = fileToDecompress.OpenRead())
            {
                // File.Create replaces any existing file at the destination.
                using (FileStream decompressedFileStream = File.Create(toFilePath))
                {
                    // The gzip stream reads from the source file, and the nested usings dispose it
                    // before either file is closed.
                    using (GZipStream decompressionStream = new GZipStream(originalFileStream, CompressionMode.Decompress))
                    {
                        decompressionStream.CopyTo(decompressedFileStream);
                    }
                }
            }
        }


        public static void CompressTo([NotNull] string fromFilePath, [NotNull] string toFilePath)
        {
            FileInfo fileToCompress = new FileInfo(fromFilePath);
            using (FileStream originalFileStream = fileToCompress.OpenRead())
            {
                using (FileStream compressedFileStream = File.Create(toFilePath))
                {
                    // As the innermost using, the gzip stream is disposed first, which writes its
                    // last block and footer before the output file closes.
                    using (GZipStream compressionStream = new GZipStream(compressedFileStream, CompressionMode.Compress))
                    {
                        originalFileStream.CopyTo(compressionStream);
                    }
                }
            }
        }

        //dual file support
        public static void CompressFilesToZipFile([NotNull] IList<string> fromFilePaths, [NotNull] IList<string> toFileNames, [NotNull] string toZipFilePath)
        {
            using (TempDirectory tempDictory = new TempDirectory())
            {
                string tempPath = tempDictory.FullName;
                // The count check runs before any copy, so mismatched lists leave nothing staged.
                if (fromFilePaths.Count != toFileNames.Count)
                {
                    throw new ArgumentException(@"fromFilePaths and toFilePaths have different length");
                }

                for (int i = 0; i < fromFilePaths.Count; i++)
                {
                    if (string.IsNullOrEmpty(fromFilePaths[i]))
                    {
                        NuLogger.Error(@"From file name is null or empty");
                    }

                    if (string.IsNullOrEmpty(toFileNames[i]))
                    {
                        throw new ArgumentException(@"From file name is null or empty");
                    }

                    // Each source is copied under its target name; File.Copy without overwrite
                    // throws if two target names repeat.
                    File.Copy(fromFilePaths[i], Path.Combine(tempPath, toFileNames[i]));
                }

                // Passing false keeps the temporary folder's name out of the archive, so entries
                // sit at its root under the names in toFileNames.
                CompressFolderToFile(tempPath, toZipFilePath, false);
            }
        }

        public static void CompressFolderToFile([NotNull] string sourceFolder, [CanBeNull] string zipFile, bool includeBaseFolder = true)
        {
            try
            {
                // An existing archive is deleted first because ZipFile.CreateFromDirectory throws
                // when the destination already exists.
                if ((zipFile != null) && File.Exists(zipFile))
                {
                    File.Delete(zipFile);
                }

                System.IO.Compression.ZipFile.CreateFromDirectory(sourceFolder, zipFile, CompressionLevel.Optimal, includeBaseFolder);
            }
            catch (Exception e)
            {
                ContextCoreLogger.Error(@"CompressFolder raise error with: " + zipFile, e, @"CompressAndUploadFolder", Infrastructure.Logger.LogCategories.User);
                // The exception is logged with the archive path and rethrown with a bare throw, so
                // callers still get the original exception and stack.
                throw;
            }
        }

        static void ExtractFromZipFile([NotNull] string zipFileFullName, [NotNull] string toFilePath, [NotNull] string modelFileName)
        {
            using (TempDirectory tempDictory = new TempDirectory())
            {
                SafeZipFile.ExtractToDirectory(zipFileFullName, tempDictory.FullName, true);
                // Only top-level files of the extracted folder are searched, and the name match is
                // exact and case-sensitive. If no entry matches, toFilePath is left untouched.
                FileInfo model = tempDictory.DirectoryInfo.GetFiles().FirstOrDefault(f => f.Name.Equals(modelFileName));
                if (model != null)
                {
                    File.Copy(model.FullName, toFilePath, true);
                }

                //version service
                FileInfo json = tempDictory.DirectoryInfo.GetFiles().FirstOrDefault(f => f.Name.Equals(NuVersionCommon.VersionFile));
                // An archive without the version file skips the metadata step; the model copy
                // above has already run.
                if (json == null)
                {
                    return;
                }

                IVersionHandlingService upgradeService = VersionHandlingService.GetService();
                JsonVersionFingerPrint metadata = JsonVersionFingerPrint.Load(json.FullName);
                upgradeService.SetMetadata(metadata);
            }
        }
    }
}
