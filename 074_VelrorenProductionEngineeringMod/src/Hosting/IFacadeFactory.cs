using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Defines the interface of facade factory.
    /// </summary>
    public interface IFacadeFactory
    {
        /// <summary>
        /// Materialize from a domain object impl.
        /// </summary>
        /// <param name="domainObjectImpl">The domain object impl.</param>
        /// <returns>The facade.</returns>
        IDomainObject Materialize(IDomainObjectImpl domainObjectImpl);

        /// <summary>
        /// Gets the type of facade object.
        /// </summary>
        Type DomainObjectType { get; }

        /// <summary>
        /// Gets the type of several domain objects. (DataStoreEventedObject).
        /// </summary>
        Type InterfaceType { get; }
    }
}
