namespace Velroren.Ocean.Core
{
    using System.Diagnostics;

    /// <summary>
    /// Abstract class for application defined loggers
    /// </summary>
    public abstract class Logger
    {
        /// <summary>
        /// Write arbitrary severity messages
        /// </summary>
        /// <param name="message">message to be output</param>
        /// <param name="category">message-category.  Applications can use this to categorize messages</param>
        /// <param name="severity">severity level</param>
        public abstract void Write(string message, string category, TraceEventType severity);
    }
}
