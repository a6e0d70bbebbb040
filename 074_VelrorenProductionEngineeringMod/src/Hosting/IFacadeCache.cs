using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Defines the interface of facade cache.
    /// </summary>
    public interface IFacadeCache : IDictionary<object, IDomainObject>
    {
        /// <summary>
        /// Gets the object to synchronize fields in cache.
        /// </summary>
        object SyncRoot { get; }
    }
}
