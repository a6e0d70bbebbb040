namespace Velroren.Production.Common.Diagnostics
{
    /// <summary>
    /// The kind of a status entry. The six distinct values are the ones the status serializers
    /// write; the other names are the aliases callers use for them.
    /// </summary>
    public enum StatusEntryKind
    {
        Error,
        Warning,
        Message,
        Exception,
        /// <summary>A region whose errors and warnings count for the enclosing region.</summary>
        NestedRegion,
        /// <summary>A region that keeps its errors and warnings to itself.</summary>
        IsolatedRegion,

        Info = Message,
        Information = Message,
        Marker = Message,
        Begin = NestedRegion,
        EndRegion = NestedRegion,
        Folder = NestedRegion,
        Section = NestedRegion,
        Region = IsolatedRegion,
        IsolatedFolder = IsolatedRegion
    }
}
