namespace Velroren.Ocean.Core
{
    using System.Diagnostics;

    /// <summary>
    /// Represents a log message record in the message cache
    /// </summary>
    internal class LogRecord
    {
        /// <summary>
        /// Gets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the message category.
        /// </summary>
        /// <value>The category.</value>
        public string Category { get; private set; }

        /// <summary>
        /// Gets the message severity.
        /// </summary>
        /// <value>The severity.</value>
        public TraceEventType Severity { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogRecord"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="category">The category.</param>
        /// <param name="severity">The severity.</param>
        public LogRecord(string message, string category, TraceEventType severity)
        {
            // The record keeps the message, category and severity as given, for a later flush.
            this.Message = message;
            this.Category = category;
            this.Severity = severity;
        }
    }
}
