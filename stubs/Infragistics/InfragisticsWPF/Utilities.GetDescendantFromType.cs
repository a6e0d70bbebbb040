// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: finding an element of a
// type below another one in the visual tree.
using System;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows
{
    public static partial class Utilities
    {
        /// <summary>
        /// The first element below the given one (depth first) that is of the type (or derives from
        /// it, with allowSubclasses), else null.
        /// </summary>
        public static DependencyObject GetDescendantFromType(DependencyObject parent, Type type, bool allowSubclasses)
        {
            if (parent == null)
            {
                return null;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child.GetType() == type || (allowSubclasses && type.IsInstanceOfType(child)))
                {
                    return child;
                }

                var found = GetDescendantFromType(child, type, allowSubclasses);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
