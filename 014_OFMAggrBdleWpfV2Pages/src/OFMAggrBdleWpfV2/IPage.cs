using System.Windows;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// A wizard page hosted by BundleWindow. The bool results report whether the page handled the
    /// action or option button click; false leaves the step to the window.
    /// </summary>
    public interface IPage
    {
        string PageTitle { get; set; }

        BundleWindow MainWindow { get; set; }

        bool CommandButton_Click(object sender, RoutedEventArgs e);

        bool RetryButton_Click(object sender, RoutedEventArgs e);
    }
}
