using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// The base of the hosting events: the source of the event and the transaction it was raised in.
    /// Events of one type and object are merged while they are queued.
    /// </summary>
    public abstract class HostingEventArgs : global::System.EventArgs
    {
        protected HostingEventArgs()
            : this(new EventSource())
        {
        }

        protected HostingEventArgs(EventSource eventSource)
            : this(eventSource, null)
        {
        }

        protected HostingEventArgs(EventSource eventSource, INuTransaction transaction)
        {
            EventSource = eventSource ?? new EventSource();
            Transaction = transaction;
        }

        public EventSource EventSource { get; }

        public INuTransaction Transaction { get; }

        /// <summary>Events of the same type and origin are equal at this level.</summary>
        protected bool EqualTo(HostingEventArgs other)
        {
            return !ReferenceEquals(other, null) && GetType() == other.GetType()
                && EventSource.EventOrigin == other.EventSource.EventOrigin;
        }

        /// <summary>Adds what another queued event of the same type carries; nothing by default.</summary>
        protected internal virtual void Merge(HostingEventArgs otherEventSameType)
        {
        }

        internal virtual HostingEventArgs Clone()
        {
            return (HostingEventArgs)MemberwiseClone();
        }
    }
}
