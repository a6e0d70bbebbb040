// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: a message box owned by
// the window of the given element.
using System.Windows;

namespace Infragistics.Windows
{
    public static partial class Utilities
    {
        public static MessageBoxResult ShowMessageBox(DependencyObject owner, string message, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            var window = owner == null ? null : Window.GetWindow(owner);
            return window == null ? MessageBox.Show(message, caption, button, image) : MessageBox.Show(window, message, caption, button, image);
        }
    }
}
