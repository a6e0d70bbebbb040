using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace NORVOTOR.Utilities
{
    /// <summary>
    /// Collection of common file/folder-based functions to be used sitewide.
    /// </summary>
    public static class FileFunctions
    {
        /// <summary>
        /// Used as the initial buffer size for WNetGetConnection.
        /// </summary>
        public const int MaxPath = 260;
        public const string LocalHost = "localhost";

        // Function to retrieve network UNC name
        [DllImport("mpr.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName,
           [MarshalAs(UnmanagedType.LPTStr)] System.Text.StringBuilder remoteName, ref int length);

        /// <summary>
        /// Determines if the path describes an existing folder, and that the current user has WRITE access to it.
        /// </summary>
        /// <param name="folderName"></param>
        /// <returns>True if the folder exists and the user has WRITE access to it.</returns>
        public static bool CanWriteToFolder(string folderName)
        {
            // Any failure, including a null or malformed folderName, yields false rather than an
            // exception.
            var retVal = false;
            try
            {
                if (Directory.Exists(folderName))
                {
                    var tempFile = Path.Combine(folderName, Path.GetRandomFileName());
                    // The loop keeps the probe from touching an existing file, which
                    // CanCreateOrModifyFile could otherwise open for writing.
                    while (File.Exists(tempFile))
                        tempFile = Path.Combine(folderName, Path.GetRandomFileName());
                    retVal = CanCreateOrModifyFile(tempFile);
                }
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// Determines whether a file, that does or does not already exist, can be created and/or modified.
        /// </summary>
        /// <param name="fileName">The full path and file name of the file to access. File may not exist.</param>
        /// <remarks>
        /// There are many different cases that could make a file not accessible even if it exists. The most
        /// common case is that the file is open in an application and is locked. This may also fail if there
        /// are some Security Access settings that prevent opeing group policy settings.
        /// </remarks>
        /// <returns>True if file can be created and/or modified. False otherwise.</returns>
        public static bool CanCreateOrModifyFile(string fileName)
        {
            var retVal = false;
            try
            {
                // An existing writable file is opened but not deleted; only a newly created probe
                // file is removed.
                retVal = CanModifyFile(fileName);
                if (!retVal)
                {
                    // Try to create the file (may not exist yet)
                    using (File.Create(fileName))
                    {
                        // If no exception happens above, permissions are granted on the file
                        retVal = true;
                    }
                    // A failed delete leaves the probe file behind but still reports true.
                    try
                    {
                        // Since we really just needed to check if we could create, delete the file at this point.
                        File.Delete(fileName);
                    }
                    catch { }
                }
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// Determines whether a file, that does already exist, can be modified.
        /// </summary>
        /// <param name="fileName">The full path and file name of the file to access. File may not exist.</param>
        /// <remarks>
        /// There are many different cases that could make a file not accessible even if it exists. The most
        /// common case is that the file is open in an application and is locked. This may also fail if there
        /// are some Security Access settings that prevent opeing group policy settings.
        /// </remarks>
        /// <returns>True if file can be created and/or modified. False otherwise.</returns>
        public static bool CanModifyFile(string fileName)
        {
            var retVal = false;
            try
            {
                // A missing file returns false, which is how CanCreateOrModifyFile knows to try
                // creating it.
                if (File.Exists(fileName))
                {
                    // Try to open the file for writing, if it works, the file is not already open in another
                    // application and can be modified.
                    using (File.OpenWrite(fileName))
                    {
                        // If no exception happens above, permissions are granted on the file
                        retVal = true;
                    }
                }
            }
            catch { }
            return retVal;
        }

        /// <summary>
        /// Determines whether the file is virtualized. 
        /// </summary>
        /// <param name="fileName">Fully qualified path and file name as a string.</param>
        /// <remarks>
        /// If the file is within the Program Files or Windows folder structure then it may be a virtualized file. Such files
        /// are not able to be modified without the additional permissions acquired by running as Administrator. This function
        /// should not flag a file within the OneDrive folder structure, and thus might actually allow saves and/or modifications
        /// without an error being thrown. DO NOT rely on this function guaranteeing that the file in question is modifiable.
        /// </remarks>
        /// <returns>True if the file appears to be virtualized, false otherwise.</returns>
        public static bool IsFileVirtualized(string fileName)
        {
            // Wrap everything in its own Try so we can return 'false' after swallowing any exception
            try
            {
                // Tests FILE_ATTRIBUTE_VIRTUAL (0x10000); a missing file or bad path throws inside
                // the try and gives false.
                if ((Convert.ToInt64(File.GetAttributes(fileName)) & 0x10000) == 0x10000)
                {
                    return true;
                }
            }
            catch { }

            return false;
        }

        public static bool BrowseForFolder(string description, string startPath, bool allowCreate, bool forWriting, out string path)
        {
            return BrowseForFolder(description, startPath, allowCreate, forWriting, Environment.SpecialFolder.Desktop, out path);
        }
        public static bool BrowseForFolder(string description, string startPath, bool allowCreate, bool forWriting, Environment.SpecialFolder browserRoot, out string path)
        {
            // path stays empty on cancel, on lack of write access, and on any exception.
            path = string.Empty;

            try
            {
                // Form it with Using to make sure it disposes properly
                using (var folderDialog = new System.Windows.Forms.FolderBrowserDialog())
                {
                    folderDialog.Description = description;
                    folderDialog.RootFolder = browserRoot;
                    folderDialog.SelectedPath = startPath;
                    folderDialog.ShowNewFolderButton = allowCreate;

                    // In the unlikely case that there is some other 'path' value that we don't know about, 
                    // a loop is used for retrying until canceled.
                    bool doLoop = true;
                    while (doLoop)
                    {
                        // Only the Retry answer to the write-permission warning sets doLoop back
                        // to true; Cancel or Cancel in the dialog ends the loop.
                        doLoop = false;
                        var retVal = folderDialog.ShowDialog();

                        if (retVal == System.Windows.Forms.DialogResult.OK)
                        {
                            // Without forWriting, any chosen folder is accepted unchecked.
                            if (!forWriting || CanWriteToFolder(folderDialog.SelectedPath))
                            {
                                path = folderDialog.SelectedPath;
                                return true;
                            }
                            else
                            {
                                if (forWriting)
                                {
                                    // warn users if the chosen directory doesn't have write access
                                    retVal = System.Windows.Forms.MessageBox.Show("You do not appear to have write permissions to the selected folder!", System.Windows.Forms.Application.ProductName,
                                        System.Windows.Forms.MessageBoxButtons.RetryCancel, System.Windows.Forms.MessageBoxIcon.Error);
                                    doLoop = (retVal == System.Windows.Forms.DialogResult.Retry);
                                }
                            }
                        }
                    }
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Get a random file name with the specified extension, or random extension if not specified.
        /// </summary>
        /// <param name="extension">The extension to use for the random file, defaults to temp extension.</param>
        /// <returns>Empty string if an error occurs, otherwise a specific random file name.</returns>
        public static string GetTempFileName(string extension)
        {
            return GetTempFileName(extension, false);
        }

        /// <summary>
        /// Get a random file name with the specified extension, or random extension if not specified.
        /// </summary>
        /// <param name="extension">The extension to use for the random file, defaults to temp extension.</param>
        /// <param name="create">Determines whether to create a temporary file with random file name.</param>
        /// <returns>Empty string if an error occurs, otherwise a specific random file name.</returns>
        /// <remarks>If create option is requested, the file creation is best-effort.</remarks>
        public static string GetTempFileName(string extension, bool create)
        {
            try
            {
                string random = null;
                var retriedCreate = false;
                // Loops until an unused name is found; with create set, a failed creation gets
                // one more attempt under a new name before the name is returned regardless.
                while (random is null)
                {
                    // get a random file name
                    random = Path.GetRandomFileName();
                    random = Path.Combine(Path.GetTempPath(), random);
                    if (!string.IsNullOrEmpty(extension)) // Extensions are optional
                    {
                        // ChangeExtension accepts the extension with or without a leading dot, for
                        // example "log" or ".log".
                        random = Path.ChangeExtension(random, extension);
                    }

                    // see if it currently exists so we can keep trying if necessary
                    if (File.Exists(random))
                    {
                        // Resetting to null forces another random name on collision.
                        random = null;
                    }
                    else if (create) // Do we want to create the file
                    {
                        try // The creation is best effort, not required to succeed.
                        {
                            using (File.Create(random))
                            {
                                // The using does the create for us.
                            }
                        }
                        catch { } // It's best effort, so we don't care about any errors.
                        if (!File.Exists(random) && !retriedCreate)
                        {
                            retriedCreate = true;
                            random = null; // Not required, but gives us one more chance to change the name
                        }
                    }
                }

                return random;
            }
            catch (Exception e)
            {
                // Errors such as an unreadable temp path end here and return an empty string
                // rather than throwing.
                ExceptionHandler.HandleQuietlyInRelease(e);
            }

            // on error, return empty string
            return string.Empty;
        }

        /// <summary>
        /// Determines whether a file is in a valid format for the OS. Does not determine whether a
        /// file exists or the current user has permissions for the file.
        /// </summary>
        /// <param name="path">The file name and path to check as a string.</param>
        /// <returns>True if the file is a valid format for the OS, false otherwise.</returns>
        public static bool IsValidFileName(string path)
        {
            // Null, empty and whitespace-only paths are rejected before GetFullPath would throw
            // for them.
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }

            var status = false;

            try
            {
                // Will throw exceptions pretty much guaranteeing the checks used in this function will not throw them later
                Path.GetFullPath(path);
                // Only the syntax is checked; the file need not exist.
                status = true;
            }
            catch (ArgumentException) { }
            catch (SecurityException) { }
            catch (NotSupportedException) { }
            catch (PathTooLongException) { }
            catch (Exception) { }

            return status;
        }

        /// <summary>
        /// Convert an invalid file name to a valid file name.
        /// </summary>
        /// <param name="path">The invalid file name as a string.</param>
        /// <param name="replacementChar">The replacement character to use for bad characters. Default: underscore "_"</param>
        /// <returns>The same string passed in, but with illegal characters replaced.</returns>
        /// <remarks>This replaced all bad character. Additional options such as trimming are available in the .NET Framework, but not provided here.</remarks>
        public static string GetValidFileName(string path, char replacementChar = '_')
        {
            // Replaces characters one at a time, so a path containing separators, e.g. "a\b.txt",
            // becomes "a_b.txt"; a null path throws.
            string validFileName = path;
            foreach (var c in Path.GetInvalidFileNameChars())
            {
                validFileName = validFileName.Replace(c, replacementChar);
            }

            return validFileName;
        }

        /// <summary>
        /// Determines if a path is a network path or a local file.
        /// </summary>
        /// <param name="path">The path to be tested, a UNC path or a path containing a network drive</param>
        /// <returns>True if path is a path to a network location</returns>
        public static bool IsNetworkPath(string path)
        {
            // An empty host from GetHost counts as a network path.
            return GetHost(path) != LocalHost;
        }

        /// <summary>
        /// Determine the name of the computer a path references
        /// </summary>
        /// <param name="path">The path whose host to check. Could be full path, or be partial path with mapped network drive.</param>
        /// <returns>Name of network host. 'localhost' if it is not a network resource.</returns>
        /// <exception cref="ArgumentException">If the path is null or empty.</exception>
        public static string GetHost(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("Path cannot be empty.");
            }

            // we are a URI, we can return the host
            if (Uri.TryCreate(path, UriKind.Absolute, out var uri) && uri.IsUnc)
            {
                // UNC paths such as \\server\share give the host directly without a drive lookup.
                return uri.Host;
            }

            // Get absolute path
            if (!Path.IsPathRooted(path))
            {
                // Relative paths resolve against the current directory, so the result depends on
                // it.
                path = Path.GetFullPath(path);
            }

            // determine the root of the drive
            var root = Path.GetPathRoot(path);

            // use DriveInfo to get more info about the drive
            var info = new System.IO.DriveInfo(root);
            // Local, removable and other non-network drives all count as localhost.
            if (info.DriveType != System.IO.DriveType.Network)
            {
                // Not a network path, hostname is localhost
                return LocalHost;
            }

            try
            {
                // strip the directory separators so only the drive name is passed on
                var source = root.Replace(Path.DirectorySeparatorChar.ToString(), "");

                // we might have a unc path here
                var length = MaxPath;
                var buffer = new System.Text.StringBuilder(length);
                // The return code is not checked; on failure the buffer may be empty and new Uri
                // throws, which the catch turns into an empty string.
                WNetGetConnection(source, buffer, ref length);

                var buffUri = new Uri(buffer.ToString());
                if (buffUri.IsUnc)
                    return buffUri.Host;
            }
            catch (Exception e)
            {
                var msg = e.Message;
            }

            // Reached when the mapped drive cannot be resolved to a UNC host.
            return string.Empty;
        }
    }
}
