using System;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;

namespace Velroren.Production.Common.ActiveServices.Navigation
{
    /// <summary>
    /// Follows a path of names from a navigable: a leading separator starts at the root, "." stays
    /// and ".." goes up one level.
    /// </summary>
    public static class NavigableExtensions
    {
        [NotNull]
        public static INavigable NavigateByPath([NotNull] this INavigable start, [NotNull] string path, char separator)
        {
            if (!start.TryNavigateByPath(path, out var destination, separator))
            {
                throw new ArgumentException(string.Format("Nothing is found at the path '{0}'.", path), nameof(path));
            }

            return destination;
        }

        public static bool TryNavigateByPath([NotNull] this INavigable start, [NotNull] string path, out INavigable destination, char separator)
        {
            Preconditions.ArgumentNotNull(start, nameof(start));
            Preconditions.ArgumentNotNull(path, nameof(path));

            destination = path.Length > 0 && path[0] == separator ? start.NavigateToRoot() : start;
            foreach (var name in path.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                var found = name == "." || (name == ".."
                    ? destination.TryNavigateUp(out destination)
                    : destination.TryNavigateDown(name, out destination));
                if (!found)
                {
                    destination = null;
                    return false;
                }
            }

            return true;
        }
    }
}
