namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Tells where a hosting event came from: from inside a transaction (the default) or from outside.
    /// </summary>
    public class EventSource
    {
        public EventSource()
            : this(EventOrigin.Internal)
        {
        }

        public EventSource(EventOrigin origin)
        {
            EventOrigin = origin;
        }

        public EventOrigin EventOrigin { get; }

        public override string ToString()
        {
            return EventOrigin.ToString();
        }
    }
}
