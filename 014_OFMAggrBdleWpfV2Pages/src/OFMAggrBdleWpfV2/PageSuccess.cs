using System.Windows;
using System.Windows.Controls;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// The last page after the engine applied without error; the text names what was done.
    /// </summary>
    public class PageSuccess : UserControl, IPage
    {
        private readonly Label labelSuccess = new Label();

        public PageSuccess()
        {
            Content = labelSuccess;
            Loaded += (sender, e) =>
            {
                MainWindow.setHeaderLabel("Completed");
                MainWindow.setActionButtonText("_Close");
                MainWindow.setOptionButtonText(string.Empty);
                MainWindow.canClose = true;
            };
        }

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        public void SetSuccessText(string text)
        {
            Dispatcher.Invoke(() => labelSuccess.Content = text);
        }
    }
}
