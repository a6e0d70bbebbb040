using System.Windows;
using System.Windows.Media;

namespace Velroren.Production.Engineering.UI
{
    public static class VisuallTreeHelperExtension
    {
        /// <summary>
        /// The first element of type T below the parent in the visual tree (depth first) whose
        /// name is the given one, or any of that type when the name is empty; null when none is.
        /// </summary>
        public static T FindChild<T>(this DependencyObject parent, string childName) where T : DependencyObject
        {
            if (parent == null)
                return null;
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found && (string.IsNullOrEmpty(childName) || (child is FrameworkElement element && element.Name == childName)))
                    return found;
                var descendant = FindChild<T>(child, childName);
                if (descendant != null)
                    return descendant;
            }

            return null;
        }
    }
}
