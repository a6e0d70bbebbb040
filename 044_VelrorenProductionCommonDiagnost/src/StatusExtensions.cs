using System;
using System.Collections.Generic;
using System.Globalization;

namespace Velroren.Production.Common.Diagnostics
{
    /// <summary>
    /// The short forms of <see cref="IStatus.AddStatusEntry"/>: each entry is stamped with the
    /// current UTC time.
    /// </summary>
    public static class StatusExtensions
    {
        public static IStatus AddStatusEntry(this IStatus status, StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description = null)
        {
            return status.AddStatusEntry(kind, timestamp, classification, message, description, null);
        }

        /// <summary>The message is formatted only when arguments are given.</summary>
        public static void SignalError(this IStatus status, string format, params object[] args)
        {
            Signal(status, StatusEntryKind.Error, Guid.Empty, format, args, null);
        }

        public static void SignalError(this IStatus status, Guid classification, string message)
        {
            Signal(status, StatusEntryKind.Error, classification, message, null, null);
        }

        public static void SignalWarning(this IStatus status, string format, params object[] args)
        {
            Signal(status, StatusEntryKind.Warning, Guid.Empty, format, args, null);
        }

        public static void SignalMessage(this IStatus status, string format, params object[] args)
        {
            Signal(status, StatusEntryKind.Message, Guid.Empty, format, args, null);
        }

        public static void SignalMessage(this IStatus status, string message, IEnumerable<KeyValuePair<string, string>> additionalProperties)
        {
            Signal(status, StatusEntryKind.Message, Guid.Empty, message, null, additionalProperties);
        }

        /// <summary>Records the exception's message, with its full text as the description.</summary>
        public static void SignalException(this IStatus status, Exception exception)
        {
            status.AddStatusEntry(StatusEntryKind.Exception, DateTime.UtcNow, Guid.Empty, exception.Message, exception.ToString(), null);
        }

        /// <summary>Opens a region whose errors and warnings count for this status.</summary>
        public static IStatus EnterNestedRegion(this IStatus status, string message, string description = null)
        {
            return status.AddStatusEntry(StatusEntryKind.NestedRegion, DateTime.UtcNow, Guid.Empty, message, description, null);
        }

        /// <summary>Opens a region that keeps its errors and warnings to itself.</summary>
        public static IStatus EnterIsolatedRegion(this IStatus status, string message, string description = null)
        {
            return status.AddStatusEntry(StatusEntryKind.IsolatedRegion, DateTime.UtcNow, Guid.Empty, message, description, null);
        }

        public static IStatusReader GetStatusReader(this IObjectSource<IStatusReader> source)
        {
            return source.GetSourcedObject();
        }

        private static void Signal(IStatus status, StatusEntryKind kind, Guid classification, string format, object[] args, IEnumerable<KeyValuePair<string, string>> additionalProperties)
        {
            var message = args == null || args.Length == 0 ? format : string.Format(CultureInfo.CurrentCulture, format, args);

            status.AddStatusEntry(kind, DateTime.UtcNow, classification, message, null, additionalProperties);
        }
    }
}
