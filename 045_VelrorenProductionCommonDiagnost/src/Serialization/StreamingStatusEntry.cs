namespace Velroren.Production.Common.Diagnostics.Serialization
{
    /// <summary>
    /// One item read back from a streamed status: an entry, or (IsEntry false) a line that holds
    /// none, with its position in the stream.
    /// </summary>
    public sealed class StreamingStatusEntry<TPosition>
    {
        public StreamingStatusEntry(TPosition position, IStatusEntry entry)
        {
            Position = position;
            Entry = entry;
        }

        public TPosition Position { get; private set; }

        public IStatusEntry Entry { get; private set; }

        public bool IsEntry
        {
            get { return Entry != null; }
        }
    }
}
