// Written for this build: the first commit uses this class of the Ofm common utilities but no
// part holds it. Only the members that this part calls.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>
    /// Walks the WPF visual tree.
    /// </summary>
    public static class WPFUtility
    {
        /// <summary>
        /// The nearest element above child that is a T, or null.
        /// </summary>
        public static T FindVisualAncestor<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = child == null ? null : VisualTreeHelper.GetParent(child);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }

        /// <summary>
        /// Every element below parent that is a T, depth first.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                yield break;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T descendant in FindVisualChildren<T>(child))
                {
                    yield return descendant;
                }
            }
        }
    }
}
