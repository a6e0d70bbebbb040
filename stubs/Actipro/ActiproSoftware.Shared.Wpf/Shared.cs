// Stand-in for Actipro's shared WPF library (ActiproSoftware.Shared.Wpf), which can't be had here:
// the window chrome of themed windows, a text block with an access key and the theme manager;
// they draw nothing of their own.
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

namespace ActiproSoftware.Windows.Themes
{
    public enum ThemeName
    {
        Metro,
    }

    /// <summary>A set of themes that can be registered with the theme manager.</summary>
    public abstract class ThemeCatalog
    {
    }

    public class ThemesMetroThemeCatalog : ThemeCatalog
    {
    }

    public abstract class ThemeCatalogRegistrarBase<T> where T : ThemeCatalog, new()
    {
        public static void Register()
        {
            ThemeManager.RegisterThemeCatalog(new T());
        }
    }

    /// <summary>The application's current theme and the theme catalogs known; it restyles nothing.</summary>
    public static class ThemeManager
    {
        private static readonly System.Collections.Generic.List<ThemeCatalog> catalogs = new System.Collections.Generic.List<ThemeCatalog>();

        public static bool AreNativeThemesEnabled { get; set; }

        public static string CurrentTheme { get; set; }

        public static void BeginUpdate()
        {
        }

        public static void EndUpdate()
        {
        }

        public static void RegisterThemeCatalog(ThemeCatalog catalog)
        {
            catalogs.Add(catalog);
        }
    }
}
