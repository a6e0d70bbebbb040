using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// FileValidationActions is a groupactions class which defines a group actions belong to file header section.
    /// This is used for the initial file level validation in LAS file.These actions are performed on the file header for
    /// the entire section found.
    /// 
    /// FileValidationActions performs actions based on the action id defined in the GenericValidationAction class. The action of each action id is
    /// predefined in the constructor of this class.
    /// </summary>
    internal class FileValidationActions : GroupValidationAction
    {
        #region Constructor

        /// <summary>
        /// Constructor to instantiate the FileValidationActions
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="CategoryId"></param>
        /// <param name="description"></param>
        /// <param name="parent"></param>
        public FileValidationActions(int actionId, int CategoryId, string description, LasValidator parent)
            : base(actionId, CategoryId, description, parent)
        {
            // The group's child actions exist before any evaluation, so the Check methods can look
            // them up by id and the validator can copy them in when the group is added.
            AddChildValidationActions();
        }

        #endregion
        #region Protected overriden Methods

        /// <summary>
        /// This method performs the actions defined in the GenericValidaionAction class
        /// on file header
        /// </summary>
        protected internal override bool Evaluate()
        {
            // Every check below is skipped when no path was set, so the child actions keep
            // whatever status they had and no completion event is raised for them.
            string filePath = Parent.FilePath;
            if (!string.IsNullOrEmpty(filePath))
            {
                this.CheckFileExists(filePath);
                this.CheckFileExtension(filePath);
                this.CheckFileSize(filePath);
                this.CheckFileAccessContentTermination(filePath);
            }
            
            // The group's own result is always false; the outcome of each check is carried by the
            // child actions and their events.
            return false;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Method to add child actions to the group
        /// </summary>
        private void AddChildValidationActions()
        {
            // The ids 101 to 106 are the keys the Check methods look up; changing one here without
            // changing the matching check leaves that check silently skipped.
            this.AddActionToGroup(101, 1, ActionDescriptions.FileExists);
            this.AddActionToGroup(102, 1, ActionDescriptions.FileExtension);
            this.AddActionToGroup(103, 1, ActionDescriptions.FileAccess);
            this.AddActionToGroup(104, 1, ActionDescriptions.FileSize);
            this.AddActionToGroup(105, 1, ActionDescriptions.FileContent);
            this.AddActionToGroup(106, 1, ActionDescriptions.FileLineTermination);
        }

        /// <summary>
        /// Add child actions to the group
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="categoryId"></param>
        /// <param name="description"></param>
        private void AddActionToGroup(int actionId, int categoryId, string description)
        {
            // A duplicate id is ignored, so the first action registered for an id is kept.
            if (!ValidationActions.ContainsKey(actionId))
            {
                ValidationActions.Add(actionId, new GenericValidationAction(actionId, categoryId, description));
            }
        }

        /// <summary>
        /// This method checks whether petrel is able to get the file. If the file is null 
        /// it is the condition when Petrel not able to load the file from the given file path.
        /// </summary>
        /// <param name="filePath">The Las file path for the file</param>
        private bool CheckFileExists(string filePath)
        {
            bool status = true;
            int actionId = 101;
            if (ValidationActions.ContainsKey(actionId))
            {
                if (!File.Exists(filePath))
                {
                    status = false;
                    SetErrors(actionId, SR.FileNotFound, string.Empty);
                }
            }
            
            // The event is raised even when the file is missing, and the later checks still run
            // against the same path.
            SetStatusAndRaiseEvent(actionId, status);

            return status;
        }

        /// <summary>
        /// This method checks for the file extension
        /// </summary>
        /// <param name="filePath">The Las file path for the file</param>
        private bool CheckFileExtension(string filePath)
        {
            bool status = true;
            int actionId = 102;
            if (ValidationActions.ContainsKey(actionId))
            {
                // Check whether the file is LAS file by looking at its extension. (*.las)
                if (!Path.GetExtension(filePath).ToUpper(CultureInfo.InvariantCulture).Equals(SR.LasFileExtension))
                {
                    status = false;
                    SetErrors(actionId, SR.FileExtensionIsNotLas, string.Empty);
                }
            }
            SetStatusAndRaiseEvent(actionId, status);
            return status;
        }

        /// <summary>
        /// This method validates whether the file is empty
        /// </summary>
        /// <param name="filePath">The Las file path for the file</param>
        private bool CheckFileSize(string filePath)
        {
            bool status = true;
            int actionId = 104;
            if (ValidationActions.ContainsKey(actionId))
            {
                //Check for file size
                FileInfo info = new FileInfo(filePath);
                // A missing file is reported by the existence check, so its size is not read here.
                if (info.Exists && info.Length <= 0)
                {
                    status = false;
                    SetErrors(actionId, SR.FileSizeZero, string.Empty);
                }
            }
            SetStatusAndRaiseEvent(actionId, status);
            return status;
        }

        /// <summary>
        /// This method checks whether the file has right access rights and the content is properly
        /// terminated.
        /// </summary>
        /// <param name="filePath">Thefile path for the file</param>
        private bool CheckFileAccessContentTermination(string filePath)
        {
            bool status = true;
            FileStream stream = null;
            int actionId = 103;

            if (ValidationActions.ContainsKey(actionId))
            {
                // Check whether the file has hidden attributes
                FileInfo finfo = new FileInfo(filePath);
                // Equals compares the whole attribute set, so this matches only a file whose sole
                // attribute is Hidden; a hidden file that is also read-only or archived takes the
                // other branch.
                if (finfo.Attributes.Equals(FileAttributes.Hidden))
                {
                    status = false;
                }
                else
                {
                    // Check whether file has proper access rights
                    try
                    {
                        if (File.Exists(filePath))
                        {
                            // FileShare.ReadWrite lets the file be opened while another process
                            // still has it open for writing.
                            stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                            // A constructor never returns null, so when no exception is thrown
                            // this branch always sets the status to true.
                            if (stream == null)
                            {
                                status = false;
                            }
                            else
                            {
                                status = true;
                            }
                        }
                        else
                        {
                            status = false;
                        }
                    }
                    catch (IOException)
                    { status = false; }
                    catch (UnauthorizedAccessException)
                    { status = false; }
                    catch (System.Security.SecurityException)
                    { status = false; }
                }
                if (!status)
                {
                    SetErrors(actionId, SR.FileAccessError, string.Empty);
                }
                SetStatusAndRaiseEvent(actionId, status);
            }

            // Checkpoint to avoid mislead duplicate errors
            status = true;

            //Check for the stream object, if null, open it before the checks below
            if (stream == null && File.Exists(filePath))
            {
                //Get file stream
                try
                {
                    stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                catch (IOException)
                { return false; }
                catch (UnauthorizedAccessException)
                { return false; }
                catch (System.Security.SecurityException)
                { return false; }
                //Check for file content
                if (stream == null || stream.Length <= 0)
                {
                    // An empty file fails both the content check and the line-ending check at
                    // once, and the method returns before any data is read.
                    if (stream != null)
                        stream.Close();
                    status = false;
                    actionId = 105;
                    SetErrors(actionId, SR.FileContentError, string.Empty);
                    SetStatusAndRaiseEvent(actionId, status);
                    actionId = 106;
                    SetErrors(actionId, SR.FileLineTerminationError, string.Empty);
                    SetStatusAndRaiseEvent(actionId, status);
                    return status;
                }
            }

            // Read the file contents          
            string firstDataSet = string.Empty;
            string lastDataSet = string.Empty;

            // If the file does not exist, the stream is still null at this point.
            GetFirstAndLastDataChunk(stream, out firstDataSet, out lastDataSet);
            stream.Close();

            actionId = 105;
            if (ValidationActions.ContainsKey(actionId))
            {
                // If no null char found and no binary data is found, check whether the data is in unix format.
                if ((firstDataSet.IndexOf('\0') <= 0 && lastDataSet.IndexOf('\0') <= 0 &&
                    !CheckContentHasBinary(firstDataSet) && !CheckContentHasBinary(lastDataSet)))
                {
                    // CheckUnix1 returns true only when it finds CR LF, so content whose lines end
                    // in a bare LF fails here.
                    if (!CheckUnix1(firstDataSet, lastDataSet))
                    {
                        SetErrors(actionId, SR.FileContentError, string.Empty);
                        SetStatusAndRaiseEvent(actionId, false);
                        status = false;
                    }
                    else
                        SetStatusAndRaiseEvent(actionId, true);
                }
                else
                {
                    SetErrors(actionId, SR.FileContentError, string.Empty);
                    SetStatusAndRaiseEvent(actionId, false);
                    status = false;
                }
            }
          
            actionId = 106;
            if (ValidationActions.ContainsKey(actionId))
            {
                // Line should begin and terminate with NL.
                if ((firstDataSet.IndexOf('\0') <= 0 || lastDataSet.IndexOf('\0') <= 0))
                {
                    // A true result from IsLineTerminated is reported here as a line-ending error.
                    if (IsLineTerminated(firstDataSet) || IsLineTerminated(lastDataSet))
                    {
                        SetErrors(actionId, SR.FileLineTerminationError, string.Empty);
                        SetStatusAndRaiseEvent(actionId, false);
                        status = false;
                    }
                    else
                        SetStatusAndRaiseEvent(actionId, true);
                }
                else
                {
                    SetErrors(actionId, SR.FileLineTerminationError, string.Empty);
                    SetStatusAndRaiseEvent(actionId, false);
                    status = false;
                }
            }
            
            return status;
        }

        /// <summary>
        /// Check for binary values
        /// </summary>
        /// <param name="content">All the ASCII Characters</param>
        /// <returns>The flag that determines whether the content has binary data</returns>
        private static bool CheckContentHasBinary(string content)
        {
            bool hasBinary = false;
            // The ASCII encoder turns every character above 127 into '?', which is byte 63, so
            // characters outside ASCII slip through and are not flagged as binary.
            byte[] values = ASCIIEncoding.ASCII.GetBytes(content);
            List<int> exceptions = new List<int>();
            // tab, enter, override to the enter
            exceptions.Add(9); exceptions.Add(10); exceptions.Add(13);
            foreach (byte b in values)
            {
                if (!exceptions.Contains(b))
                {
                    if (b < 32 || b > 126)
                    {
                        hasBinary = true;
                        break;
                    }
                }
            }
            return hasBinary;
        }

        /// <summary>
        /// Despite its name, the returned flag is true when the content counts as valid. A first
        /// chunk with no CR LF at all returns false.
        /// </summary>
        private static bool CheckUnix1(string firstDataSet, string lastDataSet)
        {
            bool isInvalid = false;
            // This builds the two-character string "\r\n" by adding a char to a string.
            string compareString = '\r' + '\n'.ToString();
            if (firstDataSet.IndexOf(compareString) >= 0)
            {
                string before, after;
                Get1CharBeforeAndAfter(firstDataSet, compareString, out before, out after);

                bool isValid = false;
                // before and after are strings, and Equals with a char argument is always false
                // between a string and a char, so only the two tests that do not use Equals can
                // set isValid.
                if (string.IsNullOrEmpty(after) && before.Equals('\r')) isValid = true;
                if (after.Equals('\n') && before.Equals('\r')) isValid = true;
                if (after.Equals('\n') && string.IsNullOrEmpty(before)) isValid = true;
                if (string.IsNullOrEmpty(after) && string.IsNullOrEmpty(before)) isValid = true;

                if (isValid)
                {
                    // lastDataSet is empty for files under 4096 bytes; an empty chunk gives empty
                    // before and after, which passes the next test.
                    Get1CharBeforeAndAfter(lastDataSet, compareString, out before, out after);
                    isValid = false;
                    if (string.IsNullOrEmpty(after) && before.Equals('\r')) isValid = true;
                    if (after.Equals('\n') && before.Equals('\r')) isValid = true;
                    if (after.Equals('\n') && string.IsNullOrEmpty(before)) isValid = true;
                    if (string.IsNullOrEmpty(after) && string.IsNullOrEmpty(before)) isValid = true;
                    if (isValid)
                        isInvalid = true;
                    else if (IsLineTerminated(lastDataSet))
                        isInvalid = false;
                    else
                        isInvalid = true;
                }
            }
            return isInvalid;
        }

        /// <summary>
        /// First data set and the last data set
        /// </summary>
        /// <param name="stream">The stream taken from the file</param>
        /// <param name="firstDataSet">The first data chunk</param>
        /// <param name="lastDataSet">The last data chunk</param>
        private static void GetFirstAndLastDataChunk(FileStream stream, out string firstDataSet, out string lastDataSet)
        {
            lastDataSet = string.Empty;
            // The first and last chunks are each 4096 bytes. Files of 8192 bytes or more skip the
            // middle of the file; smaller files are read whole.
            if (stream.Length >= 4096)//4kb
            {
                // Read first 4KB
                byte[] firstByteSet = new byte[4096];
                stream.Read(firstByteSet, 0, 4096);
                firstDataSet = ASCIIEncoding.ASCII.GetString(firstByteSet);


                if (stream.Length >= 8192)//8kb
                {
                    // Read last 4KB
                    byte[] lastByteSet = new byte[4096];
                    // The extra -1 puts the start one byte before the final 4096 bytes, so the
                    // last byte of the file is left out. For example, a 10000-byte file is read
                    // from offset 5903 to offset 9998.
                    stream.Position = stream.Length - 4096 - 1;
                    stream.Read(lastByteSet, 0, 4096);
                    lastDataSet = ASCIIEncoding.ASCII.GetString(lastByteSet);
                }
                else
                {
                    // Read rest of the file
                    byte[] lastByteSet = new byte[(int)(stream.Length - 4096)];
                    stream.Position = 4096;
                    // The length expression reduces to Length - 4096, which is the rest of the
                    // file after the first chunk.
                    stream.Read(lastByteSet, 0, (int)(stream.Length - 1 - 4096 + 1));
                    lastDataSet = ASCIIEncoding.ASCII.GetString(lastByteSet);
                }
            }
            else
            {
                // Read the rest
                byte[] firstByteSet = new byte[stream.Length];
                stream.Position = 0;
                stream.Read(firstByteSet, 0, (int)stream.Length);
                firstDataSet = ASCIIEncoding.ASCII.GetString(firstByteSet);
            }
        }


        private static void Get1CharBeforeAndAfter(string data, string compareString, out string before, out string after)
        {
            before = after = string.Empty;
            // Only the first occurrence of compareString is looked at. before and after are kept
            // only when they are themselves CR or LF, and are otherwise set to empty.
            if (data.IndexOf(compareString) >= 0)
            {
                if (data.IndexOf(compareString) > 0)
                {
                    before = data.Substring(data.IndexOf(compareString) - 1, 1);
                    if (before != '\r'.ToString() && before != '\n'.ToString())
                        before = string.Empty;
                }
                else
                    before = string.Empty;

                if (data.IndexOf(compareString) + compareString.Length < data.Length)
                {
                    after = data.Substring(data.IndexOf(compareString) + compareString.Length, 1);
                    if (after != '\r'.ToString() && after != '\n'.ToString())
                    {
                        after = string.Empty;
                        return;
                    }
                }
            }
            else
            {
                before = string.Empty;
                after = string.Empty;
            }
        }

        /// <summary>
        /// The method which checks Whether the lines are line terminated or not
        /// </summary>
        /// <param name="data">The file data</param>
        /// <returns>A boolean value which indicate whether the lines are line terminated or not</returns>
        private static bool IsLineTerminated(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                return false;
            }
            string before, after;
            // The check looks only around the first LF in the chunk.
            Get1CharBeforeAndAfter(data, '\n'.ToString(), out before, out after);

            // Every combination of results that this helper can produce returns true; false is
            // reached only when before or after ends up holding a carriage return.
            if (string.IsNullOrEmpty(before) && string.IsNullOrEmpty(after)) return true;
            if (string.IsNullOrEmpty(before) && after.Equals('\n'.ToString())) return true;
            if (before.Equals('\n'.ToString()) && string.IsNullOrEmpty(after)) return true;
            if (before.Equals('\n'.ToString()) && after.Equals('\n'.ToString())) return true;

            return false;
        }

        /// <summary>
        /// Set the action status and raise event
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="status"></param>
        private void SetStatusAndRaiseEvent(int actionId, bool status)
        {
            if (!ValidationActions.ContainsKey(actionId))
            {
                return;
            }
            ((GenericValidationAction)ValidationActions[actionId]).SetStatus(status);
            //Since this is an action for which we are not going to set any error information, we need to raise the event from the actions itself.
            Parent.RaiseActionCompleteEvent(ValidationActions[actionId]);
        }

        /// <summary>
        /// Set the errors in the action
        /// </summary>
        /// <param name="actionId"></param>
        /// <param name="errorMessage"></param>
        /// <param name="errorLine"></param>
        private void SetErrors(int actionId, string errorMessage, string errorLine)
        {
            if (!ValidationActions.ContainsKey(actionId))
            {
                return;
            }
            // Empty or null values leave any earlier message or data untouched, so repeated
            // failures keep the most recent non-empty message.
            if (!string.IsNullOrEmpty(errorMessage))
            {
                ValidationActions[actionId].ErrorMessage = errorMessage;
            }
            if (!string.IsNullOrEmpty(errorLine))
            {
                ValidationActions[actionId].ErrorData = errorLine;
            }
        }

        #endregion
    }
}
