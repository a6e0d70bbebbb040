// Stand-in for Actipro's shared WPF library (ActiproSoftware.Shared.Wpf), which can't be had here:
// the window chrome of themed windows and a text block with an access key; they draw nothing of
// their own.
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows
{
    /// <summary>A text block whose text may carry an access key (an underscore before the letter).</summary>
    public class AccessTextBlock : TextBlock
    {
    }
}

namespace ActiproSoftware.Windows.Themes
{
    /// <summary>The chrome (title bar buttons) of a themed window, attached to the window.</summary>
    public class WindowChrome : DependencyObject
    {
        public static readonly DependencyProperty ChromeProperty =
            DependencyProperty.RegisterAttached("Chrome", typeof(WindowChrome), typeof(WindowChrome));

        public bool HasMinimizeButton { get; set; } = true;

        /// <summary>The chrome set on the window, or null when it has none.</summary>
        public static WindowChrome GetChrome(Window window) => (WindowChrome)window.GetValue(ChromeProperty);

        public static void SetChrome(Window window, WindowChrome chrome) => window.SetValue(ChromeProperty, chrome);
    }
}
