/*
 * Loads a batch XML file and fills a Workspaces tree from its reporttestsuite root. Every progress
 * and problem message goes into one static list that all readers in this namespace append to. The
 * constructor clears that list first, so it holds the messages of the latest batch only. An
 * exception during loading or reading is caught and recorded there, and whatever was read so far
 * stays in Workspaces.
 */
namespace Velroren.Production.Ofm.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;

    public class ExecuteBatchReport
    {
        private Workspaces _workspaces = new Workspaces();
        private string _batchFile = "";
        private static List<string> _errorStrings = new List<string>();

        public ExecuteBatchReport(string batchFile)
        {
            _errorStrings.Clear();
            this.BatchFile = batchFile;
            // This must be set before Read, because Workspaces resolves the LogFile path against
            // this file's folder.
            this._workspaces.BatchFileName = batchFile;
            if (File.Exists(this.BatchFile))
            {
                try
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, the document loads without fetching external DTDs or
                    // entities.
                    document.XmlResolver = null;
                    document.Load(this.BatchFile);
                    foreach (XmlNode node in document.ChildNodes)
                    {
                        // The name is matched in lower case, so ReportTestSuite in the file is
                        // found. Other top-level nodes, such as the XML declaration, are skipped.
                        if (node.Name.ToLower() == "reporttestsuite")
                        {
                            this._workspaces.Read(node);
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Exceptions are added to ErrorStrings. They are also written when a LogFile
                    // attribute was read before the failure. The writer overwrites that
                    // file.
                    _errorStrings.Add(exception.Message);
                    if (!string.IsNullOrEmpty(this._workspaces.LogFileName))
                    {
                        StreamWriter writer = new StreamWriter(this._workspaces.LogFileName);
                        writer.WriteLine(exception.Message);
                        writer.Close();
                    }
                }
            }
            else
            {
                _errorStrings.Add(string.Format("Batch File missing : {0}", this.BatchFile));
            }
        }

        /// <summary>
        /// The list is static and shared by every instance, so creating a new ExecuteBatchReport
        /// clears the previous batch's messages. The setter swaps the list that all readers write
        /// to.
        /// </summary>
        public static List<string> ErrorStrings
        {
            get
            {
                return _errorStrings;
            }
            set
            {
                _errorStrings = value;
            }
        }

        private string BatchFile
        {
            get
            {
                return this._batchFile;
            }
            set
            {
                this._batchFile = value;
            }
        }

        public Workspaces Workspaces
        {
            get
            {
                return this._workspaces;
            }
            set
            {
                this._workspaces = value;
            }
        }
    }
}
