namespace Velroren.Ocean.Core
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;

    /// <summary>
    /// Logging functionality
    /// </summary>
    public class CoreLogger
    {
        /// <summary>
        /// Log-categories
        /// </summary>
        public enum Category
        {
            /// <summary>
            /// a normal category
            /// </summary>
            General,

            /// <summary>
            /// a debug record category
            /// </summary>
            Debug,

            /// <summary>
            /// a debug record category that shall be off in a public build
            /// </summary>
            DebugPublic
        }

        /// <summary>
        /// Logging instance
        /// </summary>
        private static InternalCoreLogger internalLogger = new InternalCoreLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="CoreLogger"/> class.
        /// </summary>
        protected CoreLogger()
        {
        }

        /// <summary>
        /// Sets the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        internal static Logger Logger
        {
            set
            {
                // Until the first logger is set, every message is held in the internal cache.
                // Setting the logger flushes that cache to the new logger in arrival order. A null
                // value throws.
                internalLogger.Logger = value;
            }
        }

        /// <summary>
        /// outputs a debug message
        /// </summary>
        /// <param name="message">message text</param>
        public static void Debug(string message)
        {
            // The enum name is passed as the category string, so loggers see "Debug" rather than a
            // numeric value.
            Info(message, Category.Debug.ToString());
        }

        /// <summary>
        /// outputs a debug message that shall be disabled in a public build
        /// </summary>
        /// <param name="message">message text</param>
        public static void DebugPublic(string message)
        {
            // This only tags the message with the "DebugPublic" category. Nothing here suppresses
            // it; any filtering is left to the host's logger.
            Info(message, Category.DebugPublic.ToString());
        }

        /// <summary>
        /// outputs a info message
        /// </summary>
        /// <param name="message">message text</param>
        public static void Info(string message)
        {
            Info(message, Category.General.ToString());
        }

        /// <summary>
        /// outputs an info message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="category">message category</param>
        public static void Info(string message, string category)
        {
            // Every overload ends in Write. Only the overloads without a category argument pick
            // the General category for the caller.
            Write(message, category, TraceEventType.Information);
        }

        /// <summary>
        /// outputs a warning message
        /// </summary>
        /// <param name="message">message text</param>
        public static void Warn(string message)
        {
            Warn(message, Category.General.ToString());
        }

        /// <summary>
        /// outputs a warning message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="category">message category</param>
        public static void Warn(string message, string category)
        {
            Write(message, category, TraceEventType.Warning);
        }

        /// <summary>
        /// outputs an error message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="ex">exception object</param>
        public static void Error(string message, Exception ex)
        {
            Error(message, Category.General.ToString(), ex);
        }
        
        /// <summary>
        /// outputs an error message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="category">message category</param>
        /// <param name="ex">exception object</param>
        public static void Error(string message, string category, Exception ex)
        {
            // When an exception is given, the exception is appended after a newline as its
            // ToString text, which includes the stack trace. A null exception logs the bare
            // message instead of a trailing "null".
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
        public static void Error(string message)
        {
            Error(message, Category.General.ToString());
        }

        /// <summary>
        /// outputs an error message
        /// </summary>
        /// <param name="message">message text</param>
        /// <param name="category">message category</param>
        public static void Error(string message, string category)
        {
            Write(message, category, TraceEventType.Error);
        }

        /// <summary>
        /// Writes the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="category">The category.</param>
        /// <param name="severity">The severity.</param>
        public static void Write(string message, string category, TraceEventType severity)
        {
            // All static logging routes through one shared InternalCoreLogger. That is why
            // messages written before setup can still reach the host logger later.
            internalLogger.Write(message, category, severity);
        }

        /// <summary>
        /// Resets the logger.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Obsolete in 2016.1, will be removed in 2018.1. No replacement.")]
        public static void ResetLogger()
        {
        }
    }
}
