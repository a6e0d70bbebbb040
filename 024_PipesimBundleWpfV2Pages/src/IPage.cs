/*
 * Contract every installer page implements: a title, its owning window, and bool-returning
 * handlers for the command and retry buttons.
 */
using PipesimBundleInterface;
using System.Windows;

namespace PipesimBundleWpfV2.Pages
{
    public interface IPage
    {
        string PageTitle { get; set; }
        BundleWindow MainWindow {get;set;}
        bool CommandButton_Click(object sender, RoutedEventArgs e);
        bool RetryButton_Click(object sender, RoutedEventArgs e);
    }
}
