using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Serialization;

namespace Velroren.Production.Engineering.WebApi.Json
{
    /// <summary>
    /// Stores JSON results as BSON files under a per-instance directory, each paired with a ".mac"
    /// file holding its HMACSHA512. A pair missing either half, or failing the hash check, is
    /// deleted on read.
    /// </summary>
    public sealed class JsonStash : IDisposable, IJsonStash
    {
        /// <summary>
        /// Each tuning value comes from an environment variable; a value that is unparsable or
        /// outside [min, max] falls back to the default rather than being clamped.
        /// </summary>
        static readonly TimeSpan MaxUnusedFileAge = TimeSpan.FromDays(ReadTuningValue(
            "PIPESIM_WEBAPI_JSTASH_MAX_DAYS",
            1,
            10000,
            32));
        static readonly TimeSpan CleanupDelayTime = TimeSpan.FromMinutes(ReadTuningValue(
            "PIPESIM_WEBAPI_JSTASH_CLEANUP_DELAY_MINUTES",
            1,
            10000,
            1));
        /// <summary>
        /// With the range 10..1000 the largest result is 1048576 * 1000 = 1048576000, which still
        /// fits in an int; the default is 20 * 1048576 = 20971520 bytes.
        /// </summary>
        static readonly int MaxStashBytes = 1048576 * ReadTuningValue(
            "PIPESIM_WEBAPI_JSTASH_MAX_MB",
            10,
            1000,
            20);
        static readonly Byte[] SomeBytes = System.Text.Encoding.UTF8.GetBytes("<hmac-key-placeholder>");

        private Timer fileCleanupTimer;
        private string stashParentDirectory;
        private string stashDir;
        private string stashPath;
        private int haveCleanedDirectories;
        private bool created;

        public JsonStash(Guid uniqueIdentifier, string pipesimVersion, IStatus status)
        {
            stashParentDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "VELROREN",
                "Pipesim");

            stashParentDirectory = Path.Combine(stashParentDirectory, pipesimVersion, "W");

            // The "N" format gives 32 hex digits with no hyphens, so each instance gets its own
            // folder next to those of other runs under the same version.
            stashDir = uniqueIdentifier.ToString("N");
            stashPath = Path.Combine(
                stashParentDirectory,
                stashDir);
            this.haveCleanedDirectories = 0;

            try
            {
                Directory.CreateDirectory(stashPath);
                // A period of -1 ms disables repeats, so cleanup runs exactly once per instance,
                // CleanupDelayTime after construction.
                this.fileCleanupTimer = new Timer((o) => CleanupStashDirectory(), null, CleanupDelayTime, TimeSpan.FromMilliseconds(-1));
                this.created = true;
            }
            catch (Exception exception)
            {
                status.SignalException(exception);
                status.SignalWarning("Could not create JSON stash at: {0}", stashPath);
                fileCleanupTimer = null;
                // When creation fails, Stash reports an error and Unstash returns null instead of
                // touching the disk.
                created = false;
            }
        }

        /// <summary>
        /// Writes the specified object to the cache, and also computes a keyed hash (HMAC(512) of the data, saved to a separate file.
        /// </summary>
        public void Stash(string key, object o, IStatus status)
        {
            if (!this.created)
            {
                using (IStatus statusXsc = status.EnterIsolatedRegion("Stash method"))
                {
                    statusXsc.SignalError("Stash method failed because 'created' flag is false");
                }
                return;
            }

            // Runs in the background and is not awaited; StashImpl catches its own exceptions, so
            // a failed write surfaces only through status.
            Task.Run(() => this.StashImpl(key, o, status));
            return;
        }

        internal void StashImpl(string key, object o, IStatus status)
        {
            using (IStatus scope = status.EnterIsolatedRegion("Stashing JSON data for key " + key))
            {
                try
                {
                    string dataFilePath = this.MakeFilePath(key, false);
                    string macFilePath = this.MakeFilePath(key, true);
                    // Both old files are removed first, so a write that fails partway never leaves
                    // the new data beside an old hash. With either half missing, Unstash discards
                    // the entry.
                    TryDeleteFile(dataFilePath, scope);
                    TryDeleteFile(macFilePath, scope);

                    var s = new Stopwatch();
                    s.Start();

                    // Serialise and write the data
                    var serializer = new JsonSerializer();
                    using (var fs = new FileStream(dataFilePath, FileMode.Create, FileAccess.ReadWrite))
                    {
                        // fs is still used after this writer is disposed, for the seek and the
                        // hash, so the wrapper must leave it open. Disposing the writer first
                        // makes the BSON complete in fs before hashing.
                        using (var bdw = new BsonDataWriter(new NoCloseStream(fs)))
                        {
                            serializer.Serialize(bdw, o);
                        }

                        // Calculate the hash and write it to another file, so we can verify the cache integrity
                        // Note that we hash the same byte stream we used to write the data file, and then we seek
                        // back to the start of the file
                        fs.Seek(0, System.IO.SeekOrigin.Begin);

                        Byte[] HMAC;
                        using (HMACSHA512 hasher = MakeHasher())
                        {
                            HMAC = hasher.ComputeHash(fs);
                        }

                        // Written only after the data file is complete. If the process stops
                        // between the two writes, the data file has no ".mac" file and is deleted
                        // on the next Unstash.
                        File.WriteAllBytes(macFilePath, HMAC);
                        scope.SignalMessage("Written HMAC file: {0}", macFilePath);
                    }

                    scope.SignalMessage("Written data file: {0}", dataFilePath);
                    s.Stop();
                    scope.SignalMessage("Stashed in {0}ms", s.ElapsedMilliseconds.ToString());

                    // Only the first successful stash of an instance does this; see the
                    // Interlocked guard.
                    this.DeleteOtherStashDirectories(scope);
                }
                catch (Exception exception)
                {
                    scope.SignalException(exception);
                    scope.SignalError("Stash failed");
                }
            }
        }

        /// <summary>
        /// Reads the cache file for a given key, and deserializes the data, returning it as an object.
        /// Also checks to see if the keyed hash file is correct for this data, and removes the data file
        /// and hash file if they do not match
        /// </summary>
        public JObject Unstash(string key, IStatus status)
        {
            if (!this.created)
            {
                return null;
            }

            using (IStatus scope = status.EnterIsolatedRegion("Unstashing JSON data for key " + key))
            {
                string dataFilePath = null;
                string macFilePath = null;
                try
                {
                    dataFilePath = this.MakeFilePath(key, false);
                    if (!File.Exists(dataFilePath))
                    {
                        scope.SignalWarning("Data file doesn't exist");
                        return null;
                    }

                    macFilePath = this.MakeFilePath(key, true);
                    if (!File.Exists(macFilePath))
                    {
                        scope.SignalWarning("HMAC file doesn't exist");
                        TryDeleteFile(dataFilePath, scope);
                        return null;
                    }

                    var s = new Stopwatch();
                    s.Start();

                    // Create a Task to serialise the JSON from the binary file. Even with fully synchronous file I/O,
                    // this will allow the file I/O and serialisation to happen probably on different hardware threads,
                    // perhaps speeding things up a little.
                    Task<JObject> deserializeTask = Task.Run(() => DeserializeFile(dataFilePath));

                    using (HMACSHA512 hasher = MakeHasher())
                    {
                        FileInfo macFileInfo = new FileInfo(macFilePath);
                        // HashSize is 512 bits, so a valid mac file is exactly 64 bytes; any other
                        // length is rejected before reading.
                        if (macFileInfo.Length != (hasher.HashSize/8))
                        {
                            scope.SignalWarning("HMAC file is of incorrect size");
                            TryDeleteFile(dataFilePath, scope);
                            TryDeleteFile(macFilePath, scope);
                            return null;
                        }

                        // This is the same path as macFilePath.
                        Byte[] macFileBytes = File.ReadAllBytes(dataFilePath + ".mac");

                        // Open, but don't read yet, the data file
                        using (FileStream fs = new FileStream(dataFilePath, FileMode.Open, FileAccess.Read))
                        {
                            // Calculate the hash of the data file, then compare it with the hash file. Delete both files if
                            // they do not match, and return null
                            Byte[] fileHashBytes = hasher.ComputeHash(fs);
                            if (!ArraysAreEqual(macFileBytes, fileHashBytes))
                            {
                                scope.SignalWarning("Data and HMAC files don't match");
                                TryDeleteFile(dataFilePath, scope);
                                TryDeleteFile(macFilePath, scope);
                                return null;
                            }
                        }
                    }

                    // If the HMAC file and data file match then we're safe to use the deserialised data.
                    JObject result = deserializeTask.Result;

                    // Eviction goes by last access time, so touching both files keeps a pair in
                    // use together. Reading alone is not relied on to update that time.
                    TryTouchFile(dataFilePath, scope); // To reset the time for the cache eviction task.
                    TryTouchFile(macFilePath, scope);

                    s.Stop();
                    scope.SignalMessage("Unstashed in {0}ms", s.ElapsedMilliseconds.ToString());
                    return result;
                }
                catch (Exception exception)
                {
                    scope.SignalException(exception);
                    scope.SignalError("Unstash failed");
                    TryDeleteFile(dataFilePath, scope);
                    TryDeleteFile(macFilePath, scope);
                    return null;
                }
            }
        }

        private static JObject DeserializeFile(string filePath)
        {
            using (var ds = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                var serializer = new JsonSerializer();
                using (var reader = new BsonDataReader(ds))
                {
                    return serializer.Deserialize<JObject>(reader);
                }
            }
        }

        /// <summary>
        /// Get a path for a given cache key, with the option of returning the path to the HMAC file instead of the data file
        /// </summary>
        internal string MakeFilePath(string key, bool isAuthenticationCode)
        {
            // The key becomes a file name directly, so it must be a valid file name for this
            // folder.
            string fileName = Path.Combine(this.stashPath, key);
            return isAuthenticationCode ? fileName + ".mac" : fileName;
        }

        // once per run
        // Deletes all stash directories other than the one created for this run
        internal void DeleteOtherStashDirectories(IStatus status)
        {
            // Only the first caller sets the flag from 0 to 1. Concurrent stashes from Task.Run
            // therefore clean sibling folders once per instance.
            if (Interlocked.Exchange(ref this.haveCleanedDirectories, 1) != 0)
            {
                return;
            }

            using (IStatus scope = status.EnterIsolatedRegion("Cleaning up old JSON stash folders"))
            {
                foreach (string directory in Directory.EnumerateDirectories(this.stashParentDirectory))
                {
                    if (Path.GetFileName(directory) != this.stashDir)
                    {
                        // Removes whole stash folders left by other runs of the same version. The
                        // current run's folder is the only one kept.
                        TryDeleteDirectory(directory, scope);
                    }
                }
            }
        }

        /// <summary>
        /// Clean up routine called by the cache eviction task.
        /// Removes all files in the unique stash directory, that haven't been accessed within the last MaxUnusedFileAge (32 days by default)
        /// Checks stash directory size is less than MaxStashBytes (20MB by default) and if not, deletes files by date order.
        /// </summary>
        internal void CleanupStashDirectory()
        {
            DateTime oldestModificationDate = DateTime.UtcNow - MaxUnusedFileAge;
            string dateString = oldestModificationDate.ToString("O");
            // Runs on a timer thread with no caller, so it opens its own status scope. The catch
            // below stops an exception from escaping the timer callback, where it would end the
            // process.
            using (IStatus statusXsc = Status.Any("Cleaning the JSON stash folder"))
            {
                statusXsc.SignalMessage(
                    "Max unused file age is {0} days", MaxUnusedFileAge.Days.ToString());
                statusXsc.SignalMessage(
                    "Max stash size is {0} MB", (MaxStashBytes / 1048576).ToString());

                try
                {
                    statusXsc.SignalMessage(
                        "Removing files not accessed since {0}", dateString);
                    foreach (string currentFilename in Directory.EnumerateFiles(this.stashPath))
                    {
                        // Despite the variable name, this is the last access time, the same clock
                        // that TryTouchFile resets.
                        DateTime modificationDate = File.GetLastAccessTimeUtc(currentFilename);
                        if (modificationDate < oldestModificationDate)
                        {
                            statusXsc.SignalMessage("Deleting a cached unit file : " + currentFilename);
                            TryDeleteFile(currentFilename, statusXsc);
                        }
                    }

                    // Now check to see if we're under quota. If the stash directory total size is over the limit, remove
                    // files oldest first until we're below it.
                    statusXsc.SignalMessage("Enforcing max stash size quota");
                    // The folder is re-read here so that files deleted by the age pass are not
                    // counted.
                    var allFiles = new List<FileInfo>(from file in Directory.EnumerateFiles(this.stashPath) select new FileInfo(file));

                    // Get total file size - sum all file lengths
                    long runningTotal = allFiles.Select(fileInfo => fileInfo.Length).Sum();

                    // sort the files by last access time
                    allFiles.Sort((FileInfo a, FileInfo b) => DateTime.Compare(a.LastAccessTimeUtc, b.LastAccessTimeUtc));

                    // The sort puts the least recently accessed files first. For example, 25 MB
                    // against a 20 MB limit deletes the oldest files until the total drops below
                    // 20 MB. Data and ".mac" files are evicted separately; Unstash discards a half
                    // pair.
                    foreach (var file in allFiles)
                    {
                        if (runningTotal < JsonStash.MaxStashBytes)
                        {
                            break;
                        }
                        TryDeleteFile(file.FullName, statusXsc);
                        runningTotal -= file.Length;
                    }
                }
                catch (Exception exception)
                {
                    statusXsc.SignalException(exception);
                }
            }
        }

        /// <summary>
        /// Returns false on any length difference and otherwise compares byte by byte.
        /// </summary>
        internal static bool ArraysAreEqual(Byte[] arrayOne, Byte[] arrayTwo)
        {
            if (arrayOne.Length != arrayTwo.Length)
            {
                return false;
            }

            bool contentsEqual = true;
            for (int cnt = 0; cnt < arrayOne.Length; cnt++)
            {
                if (arrayOne[cnt] != arrayTwo[cnt])
                {
                    contentsEqual = false;
                    break;
                }
            }

            return contentsEqual;
        }

        /// <summary>
        /// Does nothing for an empty or missing path; failures become warnings and are not thrown.
        /// </summary>
        internal static void TryTouchFile(string filePath, IStatus status)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                return;
            }
            try
            {
                File.SetLastAccessTimeUtc(filePath, DateTime.UtcNow);
            }
            catch (Exception exception)
            {
                status.SignalException(exception);
                status.SignalWarning("Could not update the access time for file: {0}", filePath);
            }
        }

        /// <summary>
        /// Never throws, so callers can clean up inside catch blocks and paths that were never
        /// assigned.
        /// </summary>
        internal static void TryDeleteFile(string filePath, IStatus status)
        {
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                status.SignalWarning("Empty filename passed to TryDeleteFile:" + filePath + " ");
                return;
            }
            try
            {
                status.SignalMessage("Deleting file: {0}", filePath);
                File.Delete(filePath);
            }
            catch (Exception exception)
            {
                status.SignalException(exception);
            }
        }

        /// <summary>
        /// Deletes recursively; an empty or missing path is ignored.
        /// </summary>
        internal static void TryDeleteDirectory(string directoryPath, IStatus status)
        {
            if (string.IsNullOrEmpty(directoryPath) || !Directory.Exists(directoryPath))
            {
                return;
            }
            try
            {
                status.SignalMessage("Deleting directory: {0}", directoryPath);
                Directory.Delete(directoryPath, true);
            }
            catch (Exception exception)
            {
                status.SignalException(exception);
            }
        }


        static int ReadTuningValue(
            string name,
            int minValue,
            int maxValue,
            int defaultValue
        )
        {
            string envValue = System.Environment.GetEnvironmentVariable(name);
            if (String.IsNullOrEmpty(envValue)) return defaultValue;

            int ev;
            if (!int.TryParse(envValue, out ev) || (ev < minValue) || (ev > maxValue)) return defaultValue;

            return ev;
        }

        /// <summary>A local method to create the hashing object, passing in the (constant) crypto key</summary>
        /// <remarks>Local to prevent classic re-useability issues, and also because the cost of constructing is pretty small</remarks>
        static HMACSHA512 MakeHasher()
        {
            // A new instance per call means no hasher state is shared between threads. The key is
            // fixed at class load.
            return new HMACSHA512(JsonStash.SomeBytes);
        }

        public void Dispose()
        {
            // Stops the one-shot cleanup timer.
            if (this.fileCleanupTimer != null) { fileCleanupTimer.Dispose(); }
        }
    }
}
