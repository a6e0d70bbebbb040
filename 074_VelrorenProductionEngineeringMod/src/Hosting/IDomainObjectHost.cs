using System;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Defines an interface for a domain object host.
    /// </summary>
    public interface IDomainObjectHost
    {
        /// <summary>
        /// Gets the facade accessor of the given domain object.
        /// </summary>
        /// <param name="domainObjectType">The type of the domain object.</param>
        /// <returns>The facade accessor.</returns>
        IFacadeAccessor GetFacadeAccessor(Type domainObjectType);

        /// <summary>
        /// Gets the admin interface.
        /// </summary>
        IDomainObjectAdmin Admin { get; }
        
        /// <summary>
        /// Gets the event service used by the host.
        /// </summary>
        IEventService EventService { get; }

        /// <summary>
        /// Gets the type service provided by the domain object host.
        /// </summary>
        ITypeService TypeService { get; }
    }
}
