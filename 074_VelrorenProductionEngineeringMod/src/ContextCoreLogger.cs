/*
 * Static front end that sends log messages to NuLogger with a context string, a category that
 * defaults to User, and a TraceEventType severity. A context equal to AvoidLogLabel suppresses the
 * entry.
 */
using System;
using System.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Logger;
using NuLogger = Velroren.Production.Engineering.Model.Infrastructure.System.NuLogger;

namespace Velroren.Production.Engineering.Model.Infrastructure
{
	public static class ContextCoreLogger
	{
		public const string AvoidLogLabel = "Avoid logging";

		public static string HeaderLine
		{
			get { return "==========================================";}
		}

		public static void Error(string message, string context, LogCategories category = LogCategories.User)
		{
			WriteLogEntry(message, context, category,TraceEventType.Error);
		}

		public static void Error(string message, Exception ex, string context, LogCategories category = LogCategories.User)
		{
			// The plain entry is written first, then the exception goes to NuLogger.Error. That
			// second call does not check AvoidLogLabel.
			WriteLogEntry(message, context, category, TraceEventType.Error);
			NuLogger.Error(message, ex);
		}

		public static void Warn(string message, string context, LogCategories category = LogCategories.User)
		{
			WriteLogEntry(message, context, category, TraceEventType.Warning);
		}

		public static void Info(string message, string context, LogCategories category = LogCategories.User)
		{
			WriteLogEntry(message, context, category, TraceEventType.Information);
		}

		static void WriteLogEntry(string message, string context, LogCategories category, TraceEventType severity)
		{
			if (context == AvoidLogLabel) return;
			NuLogger.Write(message, context, category, severity);
		}

		public static void WriteUserLogEntry(LogEntryItem item)
		{
			// The entry's Title becomes the context. Severities other than Warning, Error and
			// Information fall through the switch and are not logged.
			switch(item.Severity)
			{
			case TraceEventType.Warning:
				Warn(item.Message, item.Title,LogCategories.User);
				break;
			case TraceEventType.Error:
				Error(item.Message, item.Title, LogCategories.User);
				break;
			case TraceEventType.Information:
				Info(item.Message, item.Title, LogCategories.User);
				break;
			}
		}
	}
}
