namespace Velroren.Ocean.Core
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Internal logging functionality that forwards to the core logger
    /// </summary>
    internal class CoreLoggerInternal
    {
        /// <summary>
        /// outputs a debug message
        /// </summary>
        /// <param name="message">message text</param>
        internal static void Debug(string message)
        {
            // This mirrors CoreLogger for internal callers. The category names are taken from
            // CoreLogger.Category, so both paths tag messages the same way.
            Info(message, CoreLogger.Category.Debug.ToString());
        }

        /// <summary>
        /// outputs a debug message that shall be disabled in a public build
        /// </summary>
        /// <param name="message">message text</param>
        internal static void DebugPublic(string message)
        {
            Info(message, CoreLogger.Category.DebugPublic.ToString());
        }

        /// <summary>
        /// outputs a info message
        /// </summary>
        /// <param name="message">message text</param>
        internal static void Info(string message)
        {
            Info(message, CoreLogger.Category.General.ToString());
        }

        /// <summary>
        /// outputs an info message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="category">message category</param>
        internal static void Info(string message, string category)
        {
            // Information, Warning and Error severities all funnel into Write, as they do in
            // CoreLogger.
            Write(message, category, TraceEventType.Information);
        }

        /// <summary>
        /// outputs a warning message
        /// </summary>
        /// <param name="message">message text</param>
        internal static void Warn(string message)
        {
            Warn(message, CoreLogger.Category.General.ToString());
        }

        /// <summary>
        /// outputs a warning message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="category">message category</param>
        internal static void Warn(string message, string category)
        {
            Write(message, category, TraceEventType.Warning);
        }

        /// <summary>
        /// outputs an error message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="ex">exception object</param>
        internal static void Error(string message, Exception ex)
        {
            Error(message, CoreLogger.Category.General.ToString(), ex);
        }

        /// <summary>
        /// outputs an error message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="category">message category</param>
        /// <param name="ex">exception object</param>
        internal static void Error(string message, string category, Exception ex)
        {
            // This follows the same rule as CoreLogger: the exception text goes on a new line
            // after the message, and a null exception is dropped.
            if (ex != null)
            {
                Error(message + "\n" + ex, category);
            }
            else
            {
                Error(message, category);
            }
        }

        /// <summary>
        /// outputs an error message
        /// </summary>
        /// <param name="message">message text</param>
        internal static void Error(string message)
        {
Error(message, CoreLogger.Category.General.ToString());
        }

        /// <summary>
        /// outputs an error message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="category">message category</param>
        internal static void Error(string message, string category)
        {
            Write(message, category, TraceEventType.Error);
        }

        /// <summary>
        /// Writes the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="category">The category.</param>
        /// <param name="severity">The severity.</param>
        internal static void Write(string message, string category, TraceEventType severity)
        {
            // This forwards to CoreLogger so that internal messages share the same cache and host
            // logger as public ones.
            CoreLogger.Write(message, category, severity);
        }

        /// <summary>
        /// Resets the logger.
        /// </summary>
        internal static void ResetLogger()
        {
        }
    }
}
