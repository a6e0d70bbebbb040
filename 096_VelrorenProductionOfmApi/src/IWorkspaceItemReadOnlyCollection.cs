using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents the read-only base collection of Workspaces.
    /// </summary>
    public interface IWorkspaceItemReadOnlyCollection<out T> : IEnumerable<T> where T : WorkspaceItem
    {
        /// <summary>
        /// T is covariant, so a collection of any WorkspaceItem subtype can be passed where a
        /// base-typed collection is expected. Count and the indexer note that reading them may
        /// enumerate entities.
        /// </summary>
        bool IsCached { get; }

        /// <summary>
        /// Gets the number of items in the collection.
        /// </summary>
        /// <remarks>
        /// <p><b>This property or indexer may have side effects, because it may cause entities to be enumerated.</b></p>
        /// </remarks>
        int Count { get; }

        /// <summary>
        /// Gets a specific item from the collection of WorkspaceObjects.
        /// </summary>
        /// <param name="index">
        /// The zero-based index of the WorkspaceObject you wish to retrieve.
        /// </param>
        /// <remarks>
        /// <p><b>This property or indexer may have side effects, because it may cause entities to be enumerated.</b></p>
        /// Note that the default indexer is available in .NET languages such as VB.NET or C# 4.0 by using
        /// this.collectionName["parameterValue"] in C# or me.collectionName("parameterValue") in VB.NET.
        /// </remarks>
        /// <returns>
        /// Returns an object that implements <see cref="WorkspaceObject"/>.
        /// </returns>
        /// <exception cref="OfmException(KeyNotFoundException)"/>
        T this[int index] { get; }
    }
}
