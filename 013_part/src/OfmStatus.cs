/*
 * Builds a tree of diagnostic status entries and lets callers add to it. OfmStatus is the writer
 * for one region. It shares its child list with an OfmStatusReader, so anything added through the
 * writer shows up in that reader's Children. When a new entry is itself a region, it gets its own
 * nested OfmStatus. The error, warning and count queries walk the children and pass the work on to
 * OfmStatusReader. OfmStatusEntry copies the fields of a reader into a separate object, and
 * StatusClearer passes a dialog's StatusCleared event on to Module1 until it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Diagnostics;

/// <summary>
/// Holds a copy of one status entry's values. Its setters are internal, so code outside the
/// assembly can only read them.
/// </summary>
public class OfmStatusEntry : IStatusEntry, IDisposable
{ 
    public OfmStatusEntry(IStatusReader source)
    {
        this.kind = source.Kind;
        this.timestamp = source.Timestamp;
        this.classification = source.Classification;
        this.message = source.Message;
        this.description = source.Description;
        
        // A null AdditionalProperties on the source leaves the field null rather than empty.
        if (source.AdditionalProperties != null)
        {
            // ToArray walks the source sequence once and stores the result, so later changes to
            // the source's collection do not reach this entry.
            this.additionalProperties = source.AdditionalProperties.ToArray();
        }
    }

    /// <summary>
    /// Leaves every field at its default, so the internal setters must fill it in.
    /// </summary>
    public OfmStatusEntry()
    {
    }

    private StatusEntryKind kind;
    public virtual StatusEntryKind Kind { get { return this.kind; } internal set { this.kind = value; } }

    private DateTime timestamp;
    public virtual DateTime Timestamp { get { return this.timestamp; } internal set { this.timestamp = value; } }

    private Guid classification;
    public virtual Guid Classification { get { return this.classification; } internal set { this.classification = value; } }

    private string message;
    public virtual string Message { get { return this.message; } internal set { this.message = value; } }

    private string description;
    public virtual string Description { get { return this.description; } internal set { this.description = value; } }

    private IEnumerable<KeyValuePair<string, string>> additionalProperties;
    public virtual IEnumerable<KeyValuePair<string, string>> AdditionalProperties { get { return this.additionalProperties; } internal set { this.additionalProperties = value; } }


    /// <summary>
    /// Holds no resources, so there is nothing to release here.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
    }
    #region IDisposable Members

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}

public class OfmStatus : IStatus, IStatusReaderSource
{
  
    public static OfmStatusDialog sd = null;

    /// <summary>
    /// Wraps a region reader that has no children yet. The two asserts run only in debug builds.
    /// </summary>
    public OfmStatus(OfmStatusReader reader)
    {
        System.Diagnostics.Debug.Assert(reader.IsRegion());
        System.Diagnostics.Debug.Assert(reader.Children == null);

        this._nestedWriters = new List<OfmStatus>();
        this._reader = reader;
        // The writer and the reader get the same list instance, so adding to _children also fills
        // the reader's Children.
        var childrenToBe = new List<IStatusReader>();
        this._children = childrenToBe;
        this._reader.Children = childrenToBe;
    }

    /// <summary>
    /// Creates a new root region with an empty, shared child list.
    /// </summary>
    public OfmStatus()
    {
        this._children = new List<IStatusReader>();
        this._nestedWriters = new List<OfmStatus>();

        this._reader = new OfmStatusReader();
        this._reader.Kind = StatusEntryKind.Region;
        this._reader.Children = _children;
    }

    public event EventHandler StatusUpdatedEvent;
    
    public void FireStatusUpdatedEvent()
    {
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot leave a null delegate to invoke.
            EventHandler handler = this.StatusUpdatedEvent;
            EventArgs e1 = new EventArgs();
            if (null != handler)
                handler(this, e1);
        }
        
    }

    /// <summary>
    /// Returns the new writer only when the added entry is a region. For every other kind it
    /// returns null, so the caller can nest entries only under regions.
    /// </summary>
    public virtual IStatus AddStatusEntry(StatusEntryKind kind, DateTime timestamp, Guid classification, string message, string description, IEnumerable<KeyValuePair<string, string>> additionalProperties)
    {
        OfmStatus writer = null;

        // A null child list is treated as meaning the writer is disposed.
        if (_children == null)
        {
            throw new ObjectDisposedException("TestingStatusWriter");
        }

        // Entries can be added only under a reader whose kind is Region.
        if (!this._reader.IsRegion())
        {
            throw new System.InvalidOperationException("Status entries can only be added to status regions!");
        }

        var item = new OfmStatusReader();
        item.Kind = kind;
        item.Timestamp = timestamp;
        item.Classification = classification;
        item.Message = message;
        item.Description = description;

        if (additionalProperties != null)
        {
            item.AdditionalProperties = additionalProperties.ToArray();
        }

        this._children.Add(item);

        // A region entry gets its own writer, so entries can be nested under it. That writer is
        // also tracked for IsProperlyDisposed.
        if (item.IsRegion())
        {
            writer = new OfmStatus(item);
            this._nestedWriters.Add(writer);
        }
        // Runs for every added entry, whatever its kind.
        Module1.SafeErrorEvent(kind);
        
        // force status icons to be updated
        OfmStatusReader or1 =
            ((IObjectSource<IStatusReader>)
             (OFMCalcEngine.CPluginManager.Instance().GetMessageCenterStatus() as IStatusReaderSource)).
                GetSourcedObject() as OfmStatusReader;
        // If the message center's sourced object is not an OfmStatusReader, the cast gives null
        // and no update event is fired.
        if (null != or1)
            or1.FireStatusUpdatedEvent();

            return writer;
        
    }
    
    public virtual IStatusReader GetSourcedObject()
    {
        return this._reader;
    }
    
    /// <summary>
    /// Returns true only if this writer's child list is null and every nested writer also reports
    /// true. The loop stops at the first nested writer that reports false.
    /// </summary>
    public virtual bool IsProperlyDisposed()
    {
        bool readyForCollection = true;

        if (_children != null)
        {
            readyForCollection = false;
        }
    
        foreach (var widget in this._nestedWriters)
        {
            if (!widget.IsProperlyDisposed())
            {
                readyForCollection = false;
                break;
            }
        }

        return readyForCollection;
    }

    /// <summary>
    /// A direct Error child returns true at once. Other children are searched in turn, except
    /// Exception-kind ones, whose own HasErrors is never asked. For example, children [Warning,
    /// Region holding an Error] give true through the second child.
    /// </summary>
    public virtual bool HasErrors
    {
        get
        {
            foreach (IStatusReader statusReader in this._children)
            {
                #region added

                if (statusReader.Kind == StatusEntryKind.Error)
                {
                    return true;
                }
                #endregion
                // An Exception child that holds errors deeper down does not count as an error
                // here.
                if (statusReader.Kind != StatusEntryKind.Exception && statusReader.HasErrors)
                {
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Works the same way as HasErrors, but looks for the Warning kind.
    /// </summary>
    public virtual bool HasWarnings
    {
        get
        {
            foreach (IStatusReader statusReader in this._children)
            {
                #region added

                if (statusReader.Kind == StatusEntryKind.Warning)
                {
                    return true;
                }
                #endregion
                if (statusReader.Kind != StatusEntryKind.Exception && statusReader.HasWarnings)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Adds up TotalErrorCount over the OfmStatusReader children. Children of any other
    /// IStatusReader type add zero.
    /// </summary>
    public int TotalErrorCount
    {
        get
        {
            int errorCount = 0;            
            foreach (IStatusReader statusReader in this._children)
            {
                var ofmStatusReader = statusReader as OfmStatusReader;
            
                if (null != ofmStatusReader)
                    errorCount += ofmStatusReader.TotalErrorCount;
            }
            return errorCount;
        }
    }
    
    /// <summary>
    /// Adds up warning counts the same way; children that are not OfmStatusReader are skipped.
    /// </summary>
    public int TotalWarningCount
    {
        get
        {
            int warningCount = 0;
            foreach (IStatusReader statusReader in this._children)
            {
                var ofmStatusReader = statusReader as OfmStatusReader;
                
                if (null != ofmStatusReader)
                    warningCount += ofmStatusReader.TotalWarningCount;
            }
            return warningCount;
        }
    }

    /// <summary>
    /// Adds up message counts from the OfmStatusReader children.
    /// </summary>
    public int TotalMessageCount
    {
        get
        {
            int messageCount = 0;            
            foreach (IStatusReader statusReader in this._children)
            {
                var ofmStatusReader = statusReader as OfmStatusReader;
            
                if (null != ofmStatusReader)
                    messageCount += ofmStatusReader.TotalMessageCount;
            }
            return messageCount;
        }
    }
    
    /// <summary>
    /// Adds up exception counts from the OfmStatusReader children.
    /// </summary>
    public int TotalExceptionCount
    {
        get
        {
            int exceptionCount = 0;           
            foreach (IStatusReader statusReader in this._children)
            {
                var ofmStatusReader = statusReader as OfmStatusReader;
            
                if (null != ofmStatusReader)
                    exceptionCount += ofmStatusReader.TotalExceptionCount;
            }
            return exceptionCount;
        }
    }
    
    /// <summary>
    /// Adds up each child's combined exception-and-message total from the OfmStatusReader children.
    /// </summary>
    public int TotalExceptionAndMessageCount
    {
        get
        {
            int exceptMsgCount = 0;
            foreach (IStatusReader statusReader in this._children)
            {
                var ofmStatusReader = statusReader as OfmStatusReader;
            
                if (null != ofmStatusReader)
                    exceptMsgCount += ofmStatusReader.TotalExceptionAndMessageCount;
            }
            return exceptMsgCount;
        }
    }

    /// <summary>
    /// One writer for each region entry added through this writer, in the order they were added.
    /// </summary>
    private List<OfmStatus> _nestedWriters;
    /// <summary>
    /// The same list instance as _reader.Children.
    /// </summary>
    private List<IStatusReader> _children;

    // OfmStatusReader contains also references to writers that belong to
    // nested regions. This is why it's not a candidate for melding with the
    // skeleton implementations in Diagnostics.dll.
    private OfmStatusReader _reader;


    #region IDisposable Members

    /// <summary>
    /// Holds nothing to release, so the child list stays as it is after Dispose.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    #endregion
}

/// <summary>
/// Forwards the dialog's StatusCleared event to Module1.RaiseStatusCleanupEvent for as long as this
/// object lives.
/// </summary>
class StatusClearer : IDisposable
{
    public StatusClearer(OfmStatusDialog sd)
    {
        _sd = sd;
        // The delegate is kept in a field so that Dispose removes the same instance that was
        // added.
        _eventHandler = this.OfmStatusDialog_StatusCleared;
        sd.StatusCleared += _eventHandler;
    }

    private OfmStatusDialog _sd;
    private EventHandler _eventHandler;

    #region IDisposable Members

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Unsubscribing stops the forwarding and drops the dialog's reference to this object.
            this._sd.StatusCleared -= this._eventHandler;
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion

    void OfmStatusDialog_StatusCleared(object sender, System.EventArgs e)
    {
        Module1.RaiseStatusCleanupEvent();
    }
}
