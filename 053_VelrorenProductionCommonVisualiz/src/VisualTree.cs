/*
 * Walks up the WPF visual tree from an element, testing the element itself first. It returns the
 * first object of the requested type, or null if none matches.
 */
using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Common.Visualization.Drawing.Impl
{
    internal static class VisualTree
    {
        public static T GetParent<T>(DependencyObject current) where T : DependencyObject
        {
            for (; current != null; current = VisualTreeHelper.GetParent(current))
            {
                if (current is T result)
                    return result;
            }

            return null;
        }
    }
}
