using Velroren.Production.Common.ActiveServices.Internals;
using JetBrains.Annotations;

namespace Velroren.Production.Common.ActiveServices.Navigation
{
    /// <summary>
    /// Interface meant to support 'navigation' of a semi-structured collection.  For example, a file system could implement
    /// this such that the user can navigate up and down the hierachy.
    /// </summary>
    public interface INavigable
    {
        /// <summary>
        /// Navigate the the root of the structure.  Will throw an exception if a root cannot be found from the current 
        /// location in the structure
        /// </summary>
        /// <returns>The navigable at its root.</returns>
        [NotNull]
        INavigable NavigateToRoot();

        /// <summary>
        /// Navigates up the structure. 
        /// </summary>
        /// <param name="parentNavigable"></param>
        /// <returns>True if there is an item 1 level up in the structure from this <see cref="INamed"/></returns>
        bool TryNavigateUp(out INavigable parentNavigable);

        /// <summary>
        /// Tries to navigate down.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="destinationNavigable">The child <see cref="INavigable"/> found.</param>
        /// <returns>True if there is an item <paramref name="name"/> 1 level down in the structure from this <see cref="INamed"/></returns>
        bool TryNavigateDown([NotNull] string name, out INavigable destinationNavigable);
    }
}
