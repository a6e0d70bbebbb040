/*
 * Opens plug-in settings stored in an XML file: setting Location loads the file into an
 * XmlDocument, and IsReady reports whether that document has a root element. The constructor sets
 * Location, so a built instance always has a loaded document and file, or construction throws.
 * Plugins is not supported and throws on access.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

namespace Velroren.Ocean.Core
{
    /// <summary>
    /// Represents a repository for plug-in settings stored
    /// in an XML file.
    /// </summary>
    class XmlRepository : IRepository
    {
        private Collection<System.Exception> _exceptions = new Collection<Exception>();

        /// <summary>
        /// Initializes a new instance of the XmlRepository class.
        /// </summary>
        /// <param name="fileName">Path to the XML file.</param>
        public XmlRepository(string fileName)
        {
            ArgumentValidation.CheckForEmptyString(fileName, "fileName");
            this.Location = fileName;
        }

        #region properties

        private FileInfo XmlFile { get; set; }

        /// <summary>
        /// Gets the XML document which is currently open.
        /// </summary>
        private XmlDocument Document { get; set; }

        /// <summary>
        /// See IRepository.
        /// </summary>
        public Collection<System.Exception> Exceptions
        {
            get { return _exceptions; }
        }

        /// <summary>
        /// See IRepository.
        /// </summary>
        public string Location
        {
            get
            {
                // Reports the full path of the file loaded by the last successful assignment.
                return XmlFile.FullName;
            }

            set
            {
                // Every failure, including the missing-file and invalid-XML ArgumentExceptions
                // raised inside, is rethrown as the outer "cannot be open" ArgumentException.
                try
                {
                    FileInfo file = new FileInfo(value);

                    if (file.Exists)
                    {
                        this.Document = new XmlDocument();
                        // With no resolver, loading does not fetch external DTDs or entities the
                        // file references.
                        this.Document.XmlResolver = null;
                        try
                        {
                            this.Document.Load(value);
                        }
                        catch (Exception)
                        {
                            throw new ArgumentException(value + " is not a valid xml file.");
                        }
                        this.XmlFile = file;
                    }
                    else
                    {
                        throw new ArgumentException(value + " does not exist.");
                    }
                }
                catch (Exception)
                {
                    throw new ArgumentException(value + " cannot be open.");
                }
            }
        }

        public IEnumerable<PluginRuntimeInformation> Plugins
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region methods

        #region public methods

        /// <summary>
        /// See IRepository.
        /// </summary>
        public bool IsReady()
        {
            return this.Document.DocumentElement != null;
        }

        #endregion

        #endregion
    }
}
