using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api.Internals
{
    /// <summary>
    /// Covariant in T, so a loader of a derived item type can serve as one of its base type.
    /// </summary>
    internal interface IDelayLoadedCollection<out T> where T : WorkspaceItem
    {
        /// <summary>
        /// Gets all of the WorkspaceObject values contained in the collection.
        /// </summary>
        IEnumerable<T> GetAll();

        /// <summary>
        /// Gets a specific WorkspaceObject by it's unique name.
        /// </summary>
        /// <param name="uniqueName">
        /// The unique name of the Workspace Object to retrieve.
        /// </param>
        /// <returns>
        /// Returns a <see cref="WorkspaceObject"/> that represents an Epinet Workspace Object.
        /// </returns>
        T GetByUniqueName(string uniqueName);

        /// <summary>
        /// Id lookup alongside the unique-name lookup. Both return T directly.
        /// </summary>
        T GetById(WorkspaceItemId id);
    }
}
