using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
    /// <summary>
    /// Defines the type of operation for a domain object collection event.
    /// </summary>
    [Flags()]
    public enum DomainObjectCollectionChangeTypes
    {
        /// <summary>
        /// The object wasn't removed nor added.
        /// </summary>
        None = 0,

        /// <summary>
        /// An object was added.
        /// </summary>
        Add = 1,

        /// <summary>
        /// An object was removed.
        /// </summary>
        Remove = 2
    }
}
