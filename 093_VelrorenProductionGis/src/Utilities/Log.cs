using System;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    /// A wrapper for the enterprise library 5.0 logging block
    /// </summary>
    public class Log : ILog
    {
        private string className;
        private string message;
        /// <summary>
        /// Each logging call clears this and replaces message, so only the data from the latest
        /// call is kept on the instance.
        /// </summary>
        private Dictionary<string, object>  dict = new Dictionary<string, object>();
        /// <summary>
        /// Specifies the class we log for; this is shown as the category in the logs
        /// </summary>
        public Log(string className)
        {
            this.className = className;
        }

        /// <summary>
        /// Gets the log entry object from the enterprise library
        /// </summary>
        /// <param name="eventType"></param>
        /// <returns></returns>
        private LogEntry GetLogEntry(TraceEventType eventType)
        {
            LogEntry log = new LogEntry();
            log.Title = className;
            // The entry shares this dictionary rather than a copy. Calling GetLogEntry twice
            // without a clearing call in between throws on the duplicate "UserName" key.
            log.ExtendedProperties = dict;
            log.Message = message;
            log.Severity = eventType;
            log.ExtendedProperties.Add("UserName", Environment.UserDomainName + "\\" + Environment.UserName);
            
            return log;
        }

        /// <summary>
        /// Logs a warning, converts the message
        /// </summary>
        /// <param name="message">The warning message</param>
        public void Warn(string message)
        {
            this.message = message;
            dict.Clear();
        }
        /// <summary>
        /// Logs infomation, converts the message
        /// </summary>
        /// <param name="message">The information message</param>
        public void Info(string message)
        {
            this.message = message;
            dict.Clear();
        }
        /// <summary>
        /// Logs a debug message, converts the message
        /// </summary>
        /// <param name="message">The debug message</param>
        public void Debug(string message)
        {
            this.message = message;
            dict.Clear();
        }
        /// <summary>
        /// Logs an error, converts the message
        /// </summary>
        /// <param name="message">The error message</param>
        public void Error(string message)
        {
            this.message = message;
            dict.Clear();
        }
        /// <summary>
        /// Logs a debug message using an Exception, parses message and ex
        /// </summary>
        /// <param name="message">The debug message</param>
        /// <param name="ex">The Exception</param>
        public void Debug(string message, Exception ex)
        {
            // The message and exception text are joined with no separator. Only Error inserts a
            // newline. A null ex throws.
            this.message = message+ex.Message;
            dict.Clear();
            // The stack trace starts on its own line so it reads as a block under the entry.
            dict.Add("StackTrace", Environment.NewLine+ex.StackTrace);
        }
        /// <summary>
        /// Logs an error using an exception, parses message and ex
        /// </summary>
        /// <param name="message">The error message</param>
        /// <param name="ex">The Exception</param>
        public void Error(string message, Exception ex)
        {
            // Error puts the exception text on a new line below the caller's message.
            this.message = message+Environment.NewLine+ex.Message;
            dict.Clear();

			dict.Add("StackTrace", Environment.NewLine+ex.StackTrace);
        }
        /// <summary>
        /// Logs infomation using an exception, parses message and ex
        /// </summary>
        /// <param name="message">The infomation message</param>
        /// <param name="ex">The Exception</param>
        public void Info(string message, Exception ex)
        {
            this.message = message+ex.Message;
            dict.Clear();

            dict.Add("StackTrace", Environment.NewLine+ex.StackTrace);
        }
        /// <summary>
        /// Logs a warning using an exception, parses message and ex
        /// </summary>
        /// <param name="message">The warning</param>
        /// <param name="ex">The Exception</param>
        public void Warn(string message, Exception ex)
        {
            this.message = message+ex.Message;
            dict.Clear();

			dict.Add("StackTrace", Environment.NewLine+ex.StackTrace);
        }

        /// <summary>
        /// Logs formatted message of Warn
        /// </summary>
        /// <param name="format">format containing {0 - n} to denote fields</param>
        /// <param name="objects">array of objects to format into the string</param>
        public void WarnFormat(string format, object[] objects)
        {
            // string.Format throws FormatException if format refers to more placeholders than
            // objects supplies.
            this.Warn(string.Format(format, objects));
        }

        /// <summary>
        /// Logs formatted message of Info
        /// </summary>
        /// <param name="format">format containing {0 - n} to denote fields</param>
        /// <param name="objects">array of objects to format into the string</param>
        public void InfoFormat(string format, object[] objects)
        {
            this.Info(string.Format(format, objects));
        }

        /// <summary>
        /// Logs formatted message of Debug
        /// </summary>
        /// <param name="format">format containing {0 - n} to denote fields</param>
        /// <param name="objects">array of objects to format into the string</param>
        public void DebugFormat(string format, object[] objects)
        {
            this.Debug(string.Format(format, objects));
        }

        /// <summary>
        /// Logs formatted message of Error
        /// </summary>
        /// <param name="format">format containing {0 - n} to denote fields</param>
        /// <param name="objects">array of objects to format into the string</param>
        public void ErrorFormat(string format, object[] objects)
        {
            this.Error(string.Format(format, objects));
        }
    }
}
