namespace Velroren.Production.Engineering.Model.Infrastructure.System
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Logger;

    /// <summary>
    /// Main class for logging facilities.
    /// </summary>
    public class NuLogger
    {
        /// <summary>
        /// One static list shared by every caller; it has no locking, so registering or
        /// unregistering while another thread writes a message can throw during enumeration.
        /// </summary>
        private static readonly List<ILogger> loggers = new List<ILogger>();

        protected NuLogger()
        {
        }

        /// <summary>
        /// Register a logger.
        /// </summary>
        /// <param name="logger">The logger to register.</param>
        /// <exception cref="ArgumentException">If this instance has been registered already.</exception>
        public static void RegisterLogger(ILogger logger)
        {
            // Contains uses the logger's Equals, so two distinct instances that compare equal
            // count as duplicates.
            if (loggers.Contains(logger))
            {
                throw new ArgumentException("Logger has already been registered");
            }

            loggers.Add(logger);
        }

        /// <summary>
        /// Gets an enumerable collection of all registered loggers
        /// </summary>
        public static IEnumerable<ILogger> Loggers
        {
            // Hands out the live list, so casting back to List and changing it bypasses the
            // duplicate check.
            get { return loggers; }
        }

        /// <summary>
        /// Unregister a logger.
        /// </summary>
        /// <param name="logger">The logger to unregister.</param>
        /// <exception cref="ArgumentException">If this instance has not been registered.</exception>
        public static void UnregisterLogger(ILogger logger)
        {
            if (!loggers.Contains(logger))
            {
                throw new ArgumentException("Logger has not been registered");
            }

            loggers.Remove(logger);
        }

        /// <summary>
        /// Writes a message with <see cref="LogCategories.Diagnostic"/> to the trace listener. Use this method to log debug messages, e.g. diagnosis.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public static void Debug(string message)
        {
            // Despite the name, debug output goes out with Information severity, the same as Info.
            Info(message, LogCategories.Diagnostic);
        }

        public static void DebugPublic(string message)
        {
            Info(message, LogCategories.Diagnostic);
        }

        /// <summary>
        /// Writes a message with <see cref="LogCategories.Diagnostic"/> and a message severity value of <c>Information</c> to the trace listener. Use this method to log debug messages, e.g. diagnosis.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public static void Info(string message)
        {
            Info(message, LogCategories.Diagnostic);
        }

        /// <summary>
        /// Writes a message with the specified category and a message severity value of <c>Information</c> to the trace listener.
        /// </summary>
        /// <param name="message">The message to write.</param>
        /// <param name="category">The log category name to set.</param>
        public static void Info(string message, LogCategories category)
        {
            Write(message, category, TraceEventType.Information);
        }

        /// <summary>
        /// Writes a message with <see cref="LogCategories.Diagnostic"/> and a message severity value of <c>Warning</c> to the trace listener. Use this method to report possible problems.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public static void Warn(string message)
        {
            Warn(message, LogCategories.Diagnostic);
        }

        /// <summary>
        /// Writes a message with the specified category and a message severity value of <c>Warning</c> to the trace listener.
        /// </summary>
        /// <param name="message">The message to write.</param>
        /// <param name="category">The log category name to set.</param>
        public static void Warn(string message, LogCategories category)
        {
            Write(message, category, TraceEventType.Warning);
        }

        /// <summary>
        /// Writes a message with <see cref="LogCategories.Diagnostic"/> and a message severity value of <c>Error</c> to the trace listener. Use this method to report errors.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public static void Error(string message, Exception ex)
        {
            Error(message, LogCategories.Diagnostic, ex);
        }

        /// <summary>
        /// Writes a message with the specified category and a message severity value of <c>Error</c> to the trace listener.
        /// </summary>
        /// <param name="message">The message to write.</param>
        /// <param name="category">The log category name to set.</param>
        public static void Error(string message, LogCategories category, Exception ex)
        {
            if (ex != null)
            {
                // The exception text, including its stack trace, is appended after a newline so
                // that one entry carries the full detail.
                Error(message + "\n" + ex, category);

                var aggEx = ex as AggregateException;
                // Each inner exception of an aggregate also gets its own Error entry, but only its
                // stack trace and always in the Diagnostic category, whatever category was passed.
                if (aggEx != null)
                {
                    var innerEx = aggEx.InnerExceptions.ToList();
                    innerEx.ForEach(x => Error(x.StackTrace));
                }

                // Return here so the plain message is not logged a second time.
                return;
            }

            Error(message, category);
        }

        /// <summary>
        /// Writes a message with <see cref="LogCategories.Diagnostic"/> and a message severity value of <c>Error</c> to the trace listener. Use this method to report errors.
        /// </summary>
        /// <param name="message">The message to write.</param>
        public static void Error(string message)
        {
            Error(message, LogCategories.Diagnostic);
        }


        /// <summary>
        /// Writes a message with the specified category and a message severity value of <c>Error</c> to the trace listener.
        /// </summary>
        /// <param name="message">The message to write.</param>
        /// <param name="category">The log category name to set.</param>
        public static void Error(string message, LogCategories category)
        {
            Write(message, category, TraceEventType.Error);
        }

        /// <summary>
        /// Writes a message with the specified category and severity to the trace listener.
        /// </summary>
        /// <param name="message">The message to write.</param>
        /// <param name="category">The log category name to set.</param>
        /// <param name="severity">The severity of the messate.</param>
        public static void Write(string message, LogCategories category, TraceEventType severity)
        {
            Write(message, string.Empty, category, severity);
        }


        /// <summary>
        /// Writes a message with the specified title, category and severity to the trace listener.
        /// </summary>
        /// <param name="message">The message to write.</param>
        /// <param name="title">Title of the log entry</param>
        /// <param name="category">The log category name to set.</param>
        /// <param name="severity">The severity of the messate.</param>
        public static void Write(string message, string title, LogCategories category, TraceEventType severity)
        {
            // With no loggers registered, the entry is never built, so logging costs next to
            // nothing.
            if (!loggers.Any())
            {
                return;
            }

            var logEntry = new LogEntryItem
            {
                Message = message,
                Title = title,
                Category = category,
                Severity = severity
            };

            // Every logger receives the same entry object; an exception from one logger stops
            // delivery to the rest and reaches the caller.
            loggers.ForEach(logger => logger.Write(logEntry));
        }
    }
}
