namespace Velroren.Ocean.Core
{
    using System.Diagnostics;

    /// <summary>
    /// Class that serve as default implementation of Logger class
    /// </summary>
    internal class NullLogger : Logger
    {
        /// <summary>
        /// Write arbitrary severity messages to null
        /// </summary>
        /// <param name="message">message to be output</param>
        /// <param name="category">message-category.  Applications can use this to categorize messages</param>
        /// <param name="severity">severity level</param>
        public override void Write(string message, string category, TraceEventType severity)
        {
        }
    }
}
