namespace Velroren.Ocean.Core
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    /// <summary>
    /// Class that stores the log messages and outputs the messages to the user defined logger once one is set
    /// </summary>
    internal class InternalCoreLogger
    {
        /// <summary>
        /// The maximum message cache size
        /// </summary>
        internal const int MessageCacheMaxSize = 10000;

        /// <summary>
        /// message to be logged when we cannot log any further messages
        /// </summary>
        internal static readonly string MessageCacheFullMessage = string.Format("Dropping further log-messages because the message-cache has reached it maximum capacity of {0} elements", MessageCacheMaxSize);

        /// <summary>
        /// The logger to which the messages are to be logged
        /// </summary>
        private Logger logger;

        /// <summary>
        /// The message cache
        /// </summary>
        private readonly IList<LogRecord> messageCache = new List<LogRecord>();

        /// <summary>
        /// Sets the logger.
        /// </summary>
        /// <value>The logger.</value>
        internal Logger Logger
        {
            set
            {
                // Rejecting null keeps the cached messages, which would otherwise be cleared with
                // no logger to flush them to.
                if (value == null)
                {
                    // Setting null does not help since the cached messages will be lost
                    throw new SystemInitializationException("Application defined logger cannot be null");
                }

                // The logger is assigned before the flush, so messages written during the flush go
                // straight to it. Replacing an existing logger flushes an empty cache.
                this.logger = value;
                foreach (LogRecord record in this.messageCache)
                {
                    this.logger.Write(record.Message, record.Category, record.Severity);
                }

                // If the logger throws during the flush, Clear is never reached and the records
                // that were already sent stay cached.
                this.messageCache.Clear();
            }
        }

        /// <summary>
        /// Writes the specified message with the Category and Severity specified
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="category">The category.</param>
        /// <param name="severity">The severity.</param>
        internal void Write(string message, string category, TraceEventType severity)
        {
            if (this.logger == null)
            {
                // The cache holds at most 10000 records. The 10001st message is replaced by a
                // single overflow notice logged as an Error, and later messages are dropped
                // silently.
                if (this.messageCache.Count < MessageCacheMaxSize)
                {
                    this.messageCache.Add(new LogRecord(message, category, severity));
                }
                else if (this.messageCache.Count == MessageCacheMaxSize)
                {
                    this.messageCache.Add(new LogRecord(MessageCacheFullMessage, CoreLogger.Category.General.ToString(), TraceEventType.Error));
                }
            }
            else
            {
                this.logger.Write(message, category, severity);
            }
        }
    }
}
