// Written for this build: the message centre's status entry, which OfmStatus records into and the
// status dialog and the status-bar counts read. The first commit uses it but does not hold it.
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Ofm.Diagnostics
{
    /// <summary>
    /// One recorded entry; for a region, the entries below it (the list its OfmStatus writer adds
    /// to).
    /// </summary>
    public class OfmStatusReader : IStatusReader
    {
        public StatusEntryKind Kind { get; set; }

        public DateTime Timestamp { get; set; }

        public Guid Classification { get; set; }

        public string Message { get; set; }

        public string Description { get; set; }

        public IEnumerable<KeyValuePair<string, string>> AdditionalProperties { get; set; }

        public IEnumerable<IStatusReader> Children { get; set; }

        /// <summary>
        /// Raised when an entry is added anywhere in the message centre, so that views showing it
        /// refresh.
        /// </summary>
        public event EventHandler StatusUpdatedEvent;

        public void FireStatusUpdatedEvent()
        {
            EventHandler handler = this.StatusUpdatedEvent;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// This entry is an error, or one below it is; entries under an exception are not searched.
        /// </summary>
        public bool HasErrors
        {
            get { return Kind == StatusEntryKind.Error || Below.Any(child => child.Kind != StatusEntryKind.Exception && child.HasErrors); }
        }

        public bool HasWarnings
        {
            get { return Kind == StatusEntryKind.Warning || Below.Any(child => child.Kind != StatusEntryKind.Exception && child.HasWarnings); }
        }

        public int TotalErrorCount { get { return Count(StatusEntryKind.Error); } }

        public int TotalWarningCount { get { return Count(StatusEntryKind.Warning); } }

        public int TotalMessageCount { get { return Count(StatusEntryKind.Message); } }

        public int TotalExceptionCount { get { return Count(StatusEntryKind.Exception); } }

        public int TotalExceptionAndMessageCount { get { return TotalExceptionCount + TotalMessageCount; } }

        private IEnumerable<IStatusReader> Below
        {
            get { return Children ?? Enumerable.Empty<IStatusReader>(); }
        }

        /// <summary>
        /// Entries of the kind in this entry's sub-tree, itself included.
        /// </summary>
        private int Count(StatusEntryKind kind)
        {
            return (Kind == kind ? 1 : 0) + Below.OfType<OfmStatusReader>().Sum(child => child.Count(kind));
        }

        public void Dispose()
        {
        }
    }
}
