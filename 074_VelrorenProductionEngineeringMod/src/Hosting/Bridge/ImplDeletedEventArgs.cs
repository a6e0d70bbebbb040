/*
 * Event data announcing that a domain object was deleted; it adds no state to ImplEventArgs and
 * offers constructors with or without a transaction, the shortest one supplying a new EventSource.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge
{
    public class ImplDeletedEventArgs : ImplEventArgs
    {
        public ImplDeletedEventArgs(EventSource eventSource, IDomainObjectImpl obj, INuTransaction transaction)
            : base(eventSource, obj, transaction)
        {
        }
        public ImplDeletedEventArgs(EventSource eventSource, IDomainObjectImpl obj)
            : base(eventSource, obj)
        {
        }
        public ImplDeletedEventArgs(IDomainObjectImpl obj)
            : this(new EventSource(), obj)
        {
        }
    }
}
