// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: visual tree helpers.
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows
{
    public static partial class Utilities
    {
        /// <summary>The first element below the given one (depth first) whose Name is the given name, else null.</summary>
        public static DependencyObject GetDescendantFromName(DependencyObject parent, string name)
        {
            if (parent == null)
            {
                return null;
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if ((child as FrameworkElement)?.Name == name)
                {
                    return child;
                }

                DependencyObject found = GetDescendantFromName(child, name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
