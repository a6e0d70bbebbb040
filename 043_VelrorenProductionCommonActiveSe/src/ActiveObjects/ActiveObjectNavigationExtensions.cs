using Velroren.Production.Common.ActiveServices.Navigation;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.ActiveObjects
{
    /// <summary>
    /// Extensions for finding active objects in the hierarchy. Every lookup casts its argument to
    /// INavigable, so the object passed in must implement it or an InvalidCastException is thrown.
    /// </summary>
    public static class ActiveObjectNavigationExtensions
    {
        /// <summary>
        /// Gets an active activeObject by path relative to the specified activeObject.
        /// </summary>
        /// <param name="start">The activeObject from which to compute the relative path.</param>
        /// <param name="path">The relative path.</param>
        /// <typeparam name="TActiveObject"></typeparam>
        /// <returns>A reference to the <see cref="IActiveObject" /> found at the relative path.</returns>
        [NotNull]
        public static TActiveObject GetActiveObjectByPath<TActiveObject>([NotNull] this IActiveObject start, [NotNull] string path)
            where TActiveObject : class, IActiveObject
        {
            Preconditions.ArgumentNotNull(start, nameof(start));
            Preconditions.ArgumentNotNull(path, nameof(path));

            // The hard cast throws if the object found at the path is not a TActiveObject. Use
            // TryGetActiveObjectByPath when the type is uncertain.
            return (TActiveObject) ((INavigable) start).NavigateByPath(path, '/');
        }

        /// <summary>
        /// Find the root activeObject
        /// </summary>
        /// <param name="activeObject">An activeObject part of the activeSystem</param>
        /// <returns>The root <see cref="IActiveSystem"/></returns>
        [NotNull]
        public static IActiveSystem GetActiveSystem([NotNull] this IActiveObject activeObject)
        {
            Preconditions.ArgumentNotNull(activeObject, nameof(activeObject));

            // The root is cast to IActiveSystem, so this only works when the hierarchy's root is
            // the system itself.
            return (IActiveSystem) ((INavigable) activeObject).NavigateToRoot();
        }

        /// <summary>
        /// Gets an active activeObject by path relative to the specified activeObject.
        /// </summary>
        /// <param name="start">The activeObject from which to compute the relative path.</param>
        /// <param name="path">The relative path.</param>
        /// <param name="destinationActiveObject">A reference to the <see cref="IActiveObject"/> found at the relative path, null if not found.</param>
        /// <typeparam name="TActiveObject"></typeparam>
        /// <returns>True if an activeObject was found, false otherwise.</returns>
        public static bool TryGetActiveObjectByPath<TActiveObject>(
            [NotNull] this IActiveObject start, [NotNull] string path,
            out TActiveObject destinationActiveObject)
            where TActiveObject : class, IActiveObject
        {
            Preconditions.ArgumentNotNull(start, nameof(start));
            Preconditions.ArgumentNotNull(path, nameof(path));

            INavigable destinationNavigable;
            var found = ((INavigable) start).TryNavigateByPath(path, out destinationNavigable, '/');
            // The as-cast yields null when the type does not match. A match of the wrong type then
            // counts as not found.
            destinationActiveObject = destinationNavigable as TActiveObject;
            // Both conditions are needed: a path can resolve to an object that is not a
            // TActiveObject.
            return found && destinationActiveObject != null;
        }
    }
}
