/*
 * Event data announcing that a domain object was created; it adds no state to ImplEventArgs and
 * offers constructors with or without a transaction, the shortest one supplying a new EventSource.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge
{
    public class ImplCreatedEventArgs : ImplEventArgs
    {
        public ImplCreatedEventArgs(EventSource eventSource, IDomainObjectImpl obj, INuTransaction transaction)
            : base(eventSource, obj, transaction)
        {
        }

        public ImplCreatedEventArgs(EventSource eventSource, IDomainObjectImpl obj)
            : base(eventSource, obj)
        {
        }

        public ImplCreatedEventArgs(IDomainObjectImpl obj)
            : this(new EventSource(), obj)
        {
        }
    }
}
