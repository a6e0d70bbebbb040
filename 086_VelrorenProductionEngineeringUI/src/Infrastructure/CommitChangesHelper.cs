namespace Velroren.Production.Engineering.UI.Infrastructure
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    /// <summary> Provides helper methods for commit changes. </summary>
    public static class CommitChangesHelper
    {

        /// <summary> Gets the children of the <paramref name="depObj"/> object supporting <see cref="ICommitChanges"/> interface. </summary>
        /// <param name="depObj">The dependency object.</param>
        /// <returns> The children of <paramref name="depObj"/> object that support <see cref="ICommitChanges"/> interface. </returns>
        public static IEnumerable<ICommitChanges> GetChildrenSupportingCommitChanges(this FrameworkElement depObj)
        {
            // A null root yields nothing instead of throwing.
            if (depObj == null)
            {
                yield break;
            }

            // yield immediately if the object supports commit changes
            var commitChanges = depObj as ICommitChanges;

            // Only visible elements are yielded. IsVisible is false when any ancestor is hidden,
            // so a hidden subtree is still walked but yields nothing.
            if (commitChanges != null &&
                depObj.IsVisible)
            {
                yield return commitChanges;
            }

            // The walk is depth-first in visual child order. Results are lazy, so the tree is read
            // while the caller enumerates.
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                // get the child
                var child = VisualTreeHelper.GetChild(depObj, i) as FrameworkElement;

                // A child that is not a FrameworkElement is skipped together with all of its
                // descendants.
                if (child == null)
                {
                    continue;
                }

                // yield child if it supports commit changes
                commitChanges = child as ICommitChanges;

                if (commitChanges != null &&
                    child.IsVisible)
                {
                    yield return commitChanges;
                }

                // return all child descendants that support commit changes using recursion
                foreach (var descendant in GetChildrenSupportingCommitChanges(child))
                {
                    if (!ReferenceEquals(descendant, child))
                    {
                        yield return descendant;
                    }
                }
            }
        }
    }
}
