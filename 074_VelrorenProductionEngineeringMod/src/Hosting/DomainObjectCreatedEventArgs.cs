/*
 * Signals that a domain object was created; it adds nothing to the base event, and its three
 * constructors differ only in whether a source and transaction are supplied.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	public class DomainObjectCreatedEventArgs : DomainObjectEventArgs
	{
		public DomainObjectCreatedEventArgs(EventSource eventSource, IDomainObject createdDomainObject, INuTransaction transaction)
			: base(eventSource, createdDomainObject, transaction)
		{
		}

		public DomainObjectCreatedEventArgs(EventSource eventSource, IDomainObject createdDomainObject)
			: base(eventSource, createdDomainObject)
		{
		}

		public DomainObjectCreatedEventArgs(IDomainObject createdDomainObject)
			: base(createdDomainObject)
		{
		}
	}
}
