using System.Collections.Generic;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents a named collection of Workspace objects.
    /// </summary>
    /// <remarks>
    /// This interface exposes (via lazy loading) collections of <see cref="Entity">Entities</see> 
    /// and other WorkspaceItems that implement <see cref="NamedWorkspaceItem"/>.
    /// Because it inherits from <see cref="IWorkspaceItemReadOnlyCollection&lt;T&gt;"/>,
    /// these collections can be enumerated and count using <see cref="Count"/>.
    /// </remarks>
    public interface INamedWorkspaceItemReadOnlyCollection<out T> : IWorkspaceItemReadOnlyCollection<T> where T : NamedWorkspaceItem
    {
        /// <summary>
        /// Name lookup beside the indexer below, which documents an OfmException wrapping
        /// KeyNotFoundException for an unknown name. T is constrained to a class type, so its
        /// default is null. T is covariant, so a collection of a derived item type can stand in for
        /// a base-typed one.
        /// </summary>
        T GetItemOrDefault(string uniqueName);

        /// <summary>
        /// Gets a specific item from the collection of WorkspaceObjects.
        /// </summary>
        /// <param name="uniqueName">
        /// The unique name associated with the WorkspaceObject you wish to retrieve.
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
        T this[string uniqueName] { get; }
    }
}
