using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Contract for every wizard page; the window routes its two buttons through these methods.
    /// Each returns a bool, and in the pages shown true means the click was handled.
    /// </summary>
    public interface IPage
    {
        // Title of the page to display. Using properties instead of methods so
        // that they are more dynamically assignable by a parent.
        string PageTitle { get; set; }

        // Window instance that may be used to call public methods on the
        // window; for example, control of the navigation buttons' text.
        BundleWindow MainWindow { get; set; }

        // "Next" click event interface to allow a parent window to dispatch
        // this notification to the pages.
        bool CommandButton_Click(object sender, System.Windows.RoutedEventArgs e);

        // "Options" click event interface to allow a parent window to dispatch
        // this notification to the pages.
        bool RetryButton_Click(object sender, System.Windows.RoutedEventArgs e);
    }
}
