namespace Velroren.Ocean.Core
{
    using System.Diagnostics;
    using System;
    using System.IO;

    /// <summary>
    /// Internal class for application defined loggers
    /// </summary>
    internal class FileLogger : Logger
    {
        /// <summary>
        /// The file path where logs are written
        /// </summary>
        private readonly string filePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileLogger"/> class.
        /// </summary>
        /// <param name="filePath">The file path where logs are written</param>
        public FileLogger(string filePath)
        {
            // The path is not checked here, so an invalid path only surfaces when writing, where
            // the error is swallowed.
            this.filePath = filePath;
        }

        /// <summary>
        /// Write a message into file.
        /// </summary>
        /// <param name="message">message to be output</param>
        /// <param name="category">message-category.  Applications can use this to categorize messages</param>
        /// <param name="severity">severity level</param>
        public override void Write(string message, string category, TraceEventType severity)
        {
            try
            {
                // Each record becomes one line of the form "severity, category, message". For
                // example: "Error, General, Failed".
                File.AppendAllText(this.filePath, string.Format("{0}, {1}, {2}{3}", 
                    severity, 
                    category, 
                    message, 
                    Environment.NewLine));
            }
            catch (Exception)
            {
                // Exceptions should not be rethrown in dumping the logs to the file.
            }
        }
    }
}
