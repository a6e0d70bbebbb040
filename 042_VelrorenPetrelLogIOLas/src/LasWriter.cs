using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using Velroren.Petrel.Log.IO.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Writes LAS files in the supported formats, by need to store the LAS file to file system,writes LAS object model to a specified file
    /// </summary>
    public sealed class LasWriter : FileWriter<LasWriterConfiguration, LasFile>, IDisposable
    {
        #region private fields
        /// <summary>
        /// Number of sections in the LAS file
        /// </summary>
        private int sectionCount;
        /// <summary>
        /// Count of sections already written.
        /// </summary>
        private int sectionNumber;
        /// <summary>
        /// The write percentage of the file.
        /// </summary>
        private int writePercentage;
        #endregion

        #region public method
        /// <summary>
        /// Writes the LAS file to file system or data stream, to ensures that the LAS object model is written to either a file or
        /// a stream. Its specifies the configuration details (FileName, StreamWriter).
        /// This facilitates in providing version to LAS file it generates based on object model given as an input and
        /// also whether data has to be validated for wrap and non wrap data or not. 
        /// </summary>
        /// <param name="dataFile">The data file needs to be written.</param>
        /// <param name="fileWriterConfig">The file writer configuration.</param>
        /// <returns>Collection that describes any errors encountered while writing the LAS file; null if an argument is null.</returns>
        public override ICollection<Exception> Write(LasFile dataFile, LasWriterConfiguration fileWriterConfig)
        {
            // The file is written under the invariant culture, so numbers and dates get the dot
            // and separators that the reader expects whatever the machine's culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                return WriteLasFile(dataFile, fileWriterConfig);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
        #endregion

        #region internal property
        internal IServiceProvider ServiceProvider { get; set; }
        #endregion

        #region Dispose
        /// <summary>
        /// Disposes the allocated resources. 
        /// </summary>
        public void Dispose()
        { }
        #endregion

        #region private method

        /// <summary>
        /// Write files of type LAS 
        /// </summary>
        /// <param name="dataFile">LAS data file to write</param>
        /// <param name="fileWriterConfig">LAS writer configuration</param>
        /// <returns>Collection that describes any errors encountered while writing the LAS file.</returns>
        private ICollection<Exception> WriteLasFile(LasFile dataFile, LasWriterConfiguration fileWriterConfig)
        {
            // If either argument is null nothing is checked or written, and null is returned
            // rather than an error collection.
            if ((dataFile != null) && (fileWriterConfig != null))
            {
                // Errors from an earlier write of the same object are cleared, so every HasErrors
                // check below sees only this call's failures.
                dataFile.Errors.Clear();
                this.ServiceProvider = dataFile.ServiceProvider;
                // The configuration is registered only when the provider has none; the cast
                // assumes the provider is a ServiceContainer, and an earlier configuration stays
                // in place on later calls.
                if (!(this.ServiceProvider.GetService(typeof(LasWriterConfiguration)) is LasWriterConfiguration))
                {
                    (this.ServiceProvider as ServiceContainer).AddService(typeof(LasWriterConfiguration), fileWriterConfig);
                }
                StreamWriter file;
                FileInfo fileInfo = null;
                // A non-null FileName means file mode; otherwise the configured Stream is used and
                // must be non-null.
                if (fileWriterConfig.FileName != null)
                {
                    string fileWriterConfigFileName = fileWriterConfig.FileName;
                    fileInfo = new FileInfo(fileWriterConfigFileName);
                    string fileFullName = fileInfo.FullName;
                    string filePath = fileInfo.DirectoryName;
                    string fileExtn = fileInfo.Extension;
                    if (!Directory.Exists(filePath))
                    {
                        dataFile.Errors.Add(new DirectoryNotFoundException(SR.InvalidDirectory));
                    }
                    // Each check is followed by its own HasErrors call so that later checks never
                    // run on a bad path, e.g. reading the access control list of a folder that
                    // does not exist.
                    if (HasErrors(dataFile, fileWriterConfig, fileInfo, null))
                    {
                        return dataFile.Errors;
                    }
                    if (!HasWritePermission(filePath))
                    {
                        dataFile.Errors.Add(new UnauthorizedAccessException(SR.FilePathAccessException));
                    }
                    if (HasErrors(dataFile, fileWriterConfig, null, null))
                    {
                        return dataFile.Errors;
                    }
                    // The extension is compared case-insensitively, so ".LAS" passes; a missing
                    // extension is an error.
                    if (string.IsNullOrEmpty(fileExtn) || fileExtn.ToLower(CultureInfo.InvariantCulture) != ".las")
                    {
                        dataFile.Errors.Add(new InvalidDataException(SR.InvalidExtension));
                    }
                    if (HasErrors(dataFile, fileWriterConfig, null, null))
                    {
                        return dataFile.Errors;
                    }
                    // An existing file is never overwritten; FileMode.Create below is reached only
                    // when the file is absent.
                    if (fileInfo.Exists)
                    {
                        dataFile.Errors.Add(new InvalidDataException(SR.FileAlreadyExist));
                    }
                    if (HasErrors(dataFile, fileWriterConfig, null, null))
                    {
                        return dataFile.Errors;
                    }
                    // The model is validated before the file is created, so a model error leaves
                    // nothing on disk.
                    LasWriterHelper.ValidateObjectModel(dataFile);
                    if (HasErrors(dataFile, fileWriterConfig, fileInfo, null))
                    {
                        return dataFile.Errors;
                    }
                    FileStream fileStream = new FileStream(fileFullName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                    file = new StreamWriter(fileStream);
                }
                else
                {
                    if (!fileWriterConfig.Stream.CanWrite)
                    {
                        dataFile.Errors.Add(new UnauthorizedAccessException(SR.FilePathAccessException));
                        // This check sits inside the if, so it runs only when the stream is not
                        // writable.
                        if (HasErrors(dataFile, fileWriterConfig, fileInfo, null))
                        {
                            return dataFile.Errors;
                        }
                    }
                    LasWriterHelper.ValidateObjectModel(dataFile);
                    if (HasErrors(dataFile, fileWriterConfig, fileInfo, null))
                    {
                        return dataFile.Errors;
                    }
                    // The writer wraps the caller's stream, and the Close at the end of the method
                    // closes that stream too.
                    file = new StreamWriter(fileWriterConfig.Stream);
                }
                // Every line ends in CR LF, as the header sections do, on every platform.
                file.NewLine = "\r\n";
                // Write state kept by the helper is reset for every file.
                LasWriterHelper.ResetWriteConfig();
                string versionNumber = dataFile.VersionSection.Version.Value.ToString();
                // sectionNumber starts at 1 so each successful HasErrors call from here on moves
                // progress one step; with 8 sections the first section reports 12% (100*1/8).
                sectionCount = LasWriterHelper.GetSectionCount(dataFile);
                sectionNumber = 1;
                file.Write(dataFile.VersionSection.ToString());
                if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                {
                    return dataFile.Errors;
                }
                file.Write(dataFile.WellSection.ToString());
                if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                {
                    return dataFile.Errors;
                }
                // Version 2.0 has a fixed section order: version, well, parameter, curve, other,
                // then the ~ASCII data.
                if (versionNumber.Equals(SR.Version2point0))
                {
                    file.Write(dataFile.ParameterSection.ToString());
                    if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                    {
                        return dataFile.Errors;
                    }
                    file.Write(dataFile.ChannelSection.ToString());
                    if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                    {
                        return dataFile.Errors;
                    }
                    // The cast assumes that every file whose version is 2.0 is a LasFile20.
                    file.Write(((LasFile20)dataFile).OtherSection.ToString());
                    if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                    {
                        return dataFile.Errors;
                    }
                    file.WriteLine("\r\n~ASCII");
                    LasWriterHelper.WriteData(file, dataFile, dataFile.ChannelSection);
                    if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                    {
                        return dataFile.Errors;
                    }
                }
                // For 3.0, a data set named by SR.LogDataSet replaces the top-level parameter and
                // channel sections and is written last, after every other data set.
                if (versionNumber.Equals(SR.Version3point0))
                {
                    LasFile30 lasFile = dataFile as LasFile30;
                    bool isLogDataSetExist = LasWriterHelper.IsLogDataSetExist(lasFile.LasDataSets);
                    if (!isLogDataSetExist)
                    {
                        file.Write(lasFile.ParameterSection.ToString());
                        if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                        {
                            return dataFile.Errors;
                        }
                        file.Write(lasFile.ChannelSection.ToString());
                        if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                        {
                            return dataFile.Errors;
                        }
                    }
                    //Write other LAS data sets
                    foreach (LasDataSet lasDataSet in lasFile.LasDataSets)
                    {
                        // The log data set is skipped here so that it is written last, below.
                        if (!lasDataSet.Name.Equals(SR.LogDataSet, StringComparison.OrdinalIgnoreCase))
                        {
                            var errorCollection = WriteDataSets(lasDataSet, dataFile, file, fileWriterConfig, fileInfo);
                            if (errorCollection != null)
                            {
                                return dataFile.Errors;
                            }
                        }
                    }
                    //Write LAS data sets
                    if (!isLogDataSetExist)
                    {
                        file.WriteLine("\r\n~ASCII");
                        LasWriterHelper.WriteData(file, dataFile, lasFile.ChannelSection);
                        if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                        {
                            return dataFile.Errors;
                        }
                    }
                    else
                    {
                        if (lasFile != null)
                        {
                            LasDataSet lasDataSet = lasFile.GetLasDataSetByName(SR.LogDataSet);
                            if (lasDataSet != null)
                            {
                                var errorCollection = WriteDataSets(lasDataSet, lasFile, file, fileWriterConfig, fileInfo);
                                if (errorCollection != null)
                                {
                                    return dataFile.Errors;
                                }
                            }
                        }
                    }
                }
                // The writer is closed only on success; every early return after the writer is
                // created closes it inside HasErrors.
                file.Close();
                return dataFile.Errors;
            }
            return null;
        }

        /// <summary>
        /// Returns true , if validation occurs for the object model errors; otherwise, false.
        /// </summary>
        /// <param name="dataFile">The data file.</param>
        /// <param name="fileWriterConfig">The file writer config.</param>
        /// <param name="fileInfo">The file info.</param>
        /// <param name="fileStream">The file stream.</param>
        /// <returns></returns>
        private bool HasErrors(LasFile dataFile, LasWriterConfiguration fileWriterConfig, FileInfo fileInfo, StreamWriter fileStream)
        {
            // Any error closes the writer, and deletes the file only when DeleteFileOnError is
            // set; FileInfo.Delete does nothing when the file is absent and fileInfo is null in
            // stream mode, so pre-write failures delete nothing.
            if (dataFile.Errors.Count > 0)
            {
                if (fileWriterConfig.DeleteFileOnError)
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                    if (fileInfo != null)
                    {
                        fileInfo.Delete();
                    }
                }
                else
                {
                    if (fileStream != null)
                    {
                        fileStream.Close();
                    }
                }
                return true;
            }
            // With zero sections progress stays at its last value; integer division rounds down,
            // so the last section reports 100 only when sectionNumber reaches sectionCount.
            if (sectionCount > 0)
            {
                writePercentage = (100 * sectionNumber) / sectionCount;
                sectionNumber++;
            }
            ProgressChangedEventArgs eventArgs = new ProgressChangedEventArgs(writePercentage, null);
            OnProgressUpdate(eventArgs);
            return false;
        }

        /// <summary>
        /// Writes LAS data sets.
        /// </summary>
        /// <param name="lasDataSet">The LAS data set.</param>
        /// <param name="dataFile">The LAS data file.</param>
        /// <param name="file">The file writer.</param>
        /// <param name="fileWriterConfig">The LAS writer configuration.</param>
        /// <param name="fileInfo">The LAS file information.</param>
        /// <returns>ICollection describes any errors</returns>
        private ICollection<Exception> WriteDataSets(LasDataSet lasDataSet, LasFile dataFile, StreamWriter file, LasWriterConfiguration fileWriterConfig, FileInfo fileInfo)
        {
            string lcaseLetter = string.Empty;
            // A data set with indexed sub-sets writes one block per sub-set, with the index in
            // brackets after the name, e.g. "~Log_Data[1]".
            if (lasDataSet.IndexerCount > 0)
            {
                foreach (var lasSubDataSet in lasDataSet.LasDataSets)
                {
                    file.Write(lasSubDataSet.ToString());
                    if (lasSubDataSet.ChannelSection.IsReferenced)
                    {
                        lcaseLetter = LasWriterHelper.ConvertFirtsLetterToUpperCase(lasSubDataSet.Name);
                        var parent = lasSubDataSet.ChannelSection.ReferencedSection.Parent as LasDataSet;
                        // When the referenced section's parent is not a LasDataSet no ~_Data
                        // header line is written, but the data rows still are.
                        if (parent != null)
                        {
                            // A missing referenced channel section counts as an error only when
                            // LAS Certify validation is on; the data header is still written, and
                            // HasErrors catches the error after the data.
                            if (fileWriterConfig.ValidateAgainstLasCertify && !LasWriterHelper.IsRefferedChannelSectionExist(dataFile, parent))
                            {
                                dataFile.Errors.Add(new InvalidDataException(lcaseLetter + "_Data - " + SR.ReferenceSectionNotFoundException));
                            }

                            file.WriteLine("\r\n~" + lcaseLetter + "_Data[" + lasSubDataSet.CurrentIndex + "] | " + LasWriterHelper.GetLasDataDefinitionName(parent));
                        }
                    }
                    else
                    {
                        lcaseLetter = LasWriterHelper.ConvertFirtsLetterToUpperCase(lasSubDataSet.Name);
                        file.WriteLine("\r\n~" + lcaseLetter + "_Data[" + lasSubDataSet.CurrentIndex + "] | " + LasWriterHelper.GetLasDataDefinitionName(lasSubDataSet));
                    }
                    LasWriterHelper.WriteData(file, dataFile, lasSubDataSet.ChannelSection);
                    if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                    {
                        return dataFile.Errors;
                    }
                }
            }
            else
            {
                file.Write(lasDataSet.ToString());
                if (lasDataSet.ChannelSection.IsReferenced)
                {
                    lcaseLetter = LasWriterHelper.ConvertFirtsLetterToUpperCase(lasDataSet.Name);
                    var parent = lasDataSet.ChannelSection.ReferencedSection.Parent as LasDataSet;
                    if (parent != null)
                    {
                        if (fileWriterConfig.ValidateAgainstLasCertify && !LasWriterHelper.IsRefferedChannelSectionExist(dataFile, parent))
                        {
                            dataFile.Errors.Add(new InvalidDataException(lcaseLetter + "_Data - " + SR.ReferenceSectionNotFoundException));
                        }
                        file.WriteLine("\r\n~" + lcaseLetter + "_Data | " + LasWriterHelper.GetLasDataDefinitionName(parent));
                    }
                }
                else
                {
                    lcaseLetter = LasWriterHelper.ConvertFirtsLetterToUpperCase(lasDataSet.Name);
                    file.WriteLine("\r\n~" + lcaseLetter + "_Data | " + LasWriterHelper.GetLasDataDefinitionName(lasDataSet));
                }
                LasWriterHelper.WriteData(file, dataFile, lasDataSet.ChannelSection);
                if (HasErrors(dataFile, fileWriterConfig, fileInfo, file))
                {
                    return dataFile.Errors;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true or false for the write permission of a directory
        /// </summary>
        /// <param name="fileName">Name of the directory to check for the write permission</param>
        /// <returns>true or false of the write permission of a directory</returns>
        private static bool HasWritePermission(string fileName)
        {
            // Windows access control lists exist only on Windows; elsewhere the system is asked
            // whether this process may write in the folder.
            if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
            {
                return access(fileName, 2) == 0;
            }

            bool get_allowed = false;
            bool get_denied = false;

            // Throws if the folder has no readable access control list; the caller runs this only
            // after the folder is known to exist.
            DirectorySecurity get_ds = Directory.GetAccessControl(fileName);
            AuthorizationRuleCollection get_authRules = get_ds.GetAccessRules(true, true, typeof(SecurityIdentifier));

            // Only rules granting the full Write flag count; one Deny rule overrides every Allow,
            // and no Allow rule means no permission. Rules are not matched against the current
            // user's identity.
            foreach (FileSystemAccessRule get_rule in get_authRules)
            {
                if ((get_rule.FileSystemRights & FileSystemRights.Write) == FileSystemRights.Write)
                {
                    if (get_rule.AccessControlType == AccessControlType.Allow)
                    {
                        get_allowed = true;
                    }
                    else if (get_rule.AccessControlType == AccessControlType.Deny)
                    {
                        get_denied = true;
                    }
                }
            }
            return get_allowed && !get_denied;
        }

        /// <summary>
        /// The POSIX access check; mode 2 asks for write permission. Returns 0 when it is granted.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int access(string path, int mode);
        #endregion
    }
}
