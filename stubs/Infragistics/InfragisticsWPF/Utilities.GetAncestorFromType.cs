// Stand-in for Infragistics WPF (InfragisticsWPF): the nearest ancestor of a type (105's map editor
// finds the list box a dragged layer belongs to).
using System;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows
{
    public static partial class Utilities
    {
        /// <summary>
        /// The first element above the given one (the element itself too, unless skipped) that is of
        /// the type, through visual parents and, where none, logical parents; else null.
        /// </summary>
        public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool skipDescendant)
        {
            var current = skipDescendant ? Parent(descendant) : descendant;
            while (current != null && !type.IsInstanceOfType(current))
            {
                current = Parent(current);
            }

            return current;
        }

        private static DependencyObject Parent(DependencyObject element)
        {
            if (element == null)
            {
                return null;
            }

            return (element is Visual ? VisualTreeHelper.GetParent(element) : null) ?? LogicalTreeHelper.GetParent(element);
        }
    }
}
