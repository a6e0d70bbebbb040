using System;
using System.Collections.Generic;

namespace Velroren.Production.Common.Diagnostics
{
    /// <summary>Whether a status, or an entry with its sub-tree, holds errors or warnings.</summary>
    public interface IStatusFlags
    {
        bool HasErrors { get; }

        bool HasWarnings { get; }
    }

    /// <summary>The data of one status entry.</summary>
    public interface IStatusEntry
    {
        StatusEntryKind Kind { get; }

        DateTime Timestamp { get; }

        Guid Classification { get; }

        string Message { get; }

        string Description { get; }

        IEnumerable<KeyValuePair<string, string>> AdditionalProperties { get; }
    }

    /// <summary>Reads back one recorded entry and, for a region, the entries below it.</summary>
    public interface IStatusReader : IStatusEntry, IStatusFlags, IDisposable
    {
        IEnumerable<IStatusReader> Children { get; }
    }

    /// <summary>
    /// Records what an operation did. Disposing a status closes it; for a region, it closes the
    /// region.
    /// </summary>
    public interface IStatus : IStatusFlags, IDisposable
    {
        /// <summary>
        /// Adds one entry. For a region kind the writer of the new region is returned, otherwise
        /// null.
        /// </summary>
        IStatus AddStatusEntry(StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties);
    }

    /// <summary>A status whose entries can be read back.</summary>
    public interface IStatusReaderSource : IObjectSource<IStatusReader>
    {
    }
}
