/*
 * Contract for installer pages: a title, the owning bundle window, and bool-returning handlers for
 * the window's command and retry buttons.
 */
using System.Windows;

namespace ValdeLia.Pages
{
    public interface IPage
    {
        string PageTitle
        {
            get;
            set;
        }
        BundleWindow MainWindow
        {
            get;
            set;
        }

        bool CommandButton_Click(object sender, RoutedEventArgs e);

        bool RetryButton_Click(object sender, RoutedEventArgs e);
    }
}
