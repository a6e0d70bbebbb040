using System.Globalization;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// The base of the events raised on a domain object (facade).
    /// </summary>
    public abstract class DomainObjectEventArgs : HostingEventArgs
    {
        protected DomainObjectEventArgs(EventSource eventSource, IDomainObject domainObject, INuTransaction transaction)
            : base(eventSource, transaction)
        {
            AffectedObject = domainObject;
        }

        protected DomainObjectEventArgs(EventSource eventSource, IDomainObject domainObject)
            : base(eventSource)
        {
            AffectedObject = domainObject;
        }

        protected DomainObjectEventArgs(IDomainObject domainObject)
            : this(new EventSource(), domainObject)
        {
        }

        public IDomainObject AffectedObject { get; }

        protected bool EqualTo(DomainObjectEventArgs other)
        {
            return base.EqualTo(other) && Equals(AffectedObject, other.AffectedObject);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, ResourceStrings.EventDomainObjectEventSource,
                GetType(), AffectedObject, EventSource);
        }
    }
}
