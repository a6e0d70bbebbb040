using System.IO;
using Velroren.Petrel.Log.IO.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Provides the LAS configuration settings for a LAS writing operations.
    /// This also specifies whether to delete the file on errors and
    /// whether to validate the data against the LAS Certify standards.
    /// </summary>
    public class LasWriterConfiguration : FileWriterConfiguration
    {
        /// <summary>
        /// Initializes new instance of the <see cref="LasWriterConfiguration"/> object with the specified file name.
        /// The specified file name cannot be null.
        /// </summary>
        /// <param name="fileName">
        /// The name of the file to be set for writing.
        /// </param>
        public LasWriterConfiguration(string fileName)
            : base(fileName)
        {
        }

        /// <summary>
        /// Initializes new instance of the <see cref="LasWriterConfiguration"/> object with the specified stream. 
        /// The specified stream cannot be null.
        /// </summary>
        /// <param name="stream">
        /// Stream to be set for writing. 
        /// </param>
        public LasWriterConfiguration(Stream stream)
            : base(stream)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether to delete the incomplete file on unsuccessful write operation or not. In other words it deletes 
        /// the file on error.
        /// </summary>
        /// <value>
        /// <c>true</c> if delete the incomplete file on unsuccessful write operation else if <c>false</c>.
        /// </value>
        public bool DeleteFileOnError
        {
            // Read by the writer's error handling; when false a partly written file stays on disk
            // after an error.
            get;
            set;
        }




        /// <summary>
        /// Gets or sets a value indicating whether ignore Incorrect Format of the data or not. 
        /// if true ignores, reads the curve data to the best of its ability, If false validates for the data confirms the LAS Certify
        /// standards.
        /// </summary>
        /// <value>
        /// <c>true</c> if ignore otherwise <c>false</c>.
        /// </value>
        public bool IgnoreIncorrectFormat
        {
            // Not read anywhere in the writer shown.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether validation against LAS Certify
        /// standards is required or not. If true validation occurs for the wrap LAS data against LAS Certify standards.
        /// </summary>
        /// <value>
        /// <c>true</c> if validation occurs ; otherwise, <c>false</c>.
        /// </value>
        public bool ValidateAgainstLasCertify
        {
            // Controls whether a missing referenced channel section in a 3.0 data set becomes a
            // write error.
            get;
            set;
        }

        /// <summary>
        /// Indicates whether the data is Wrapped or not.
        /// </summary>
        internal bool Wrap
        {
            // Internal flag; the writer shown never reads it.
            get;
            set;
        }
    }
}
