using System.Windows;
using System.Windows.Controls;

namespace ValdeLia.Pages
{
    /// <summary>
    /// The progress page that BundleWindow shows while the engine plans and applies: a bar and the
    /// engine's latest message. Cancel asks the engine to stop through BundleWindow.Canceled.
    /// </summary>
    public class PageProgress : UserControl, IPage
    {
        private readonly ProgressBar progress = new ProgressBar { Minimum = 0, Maximum = 100, Height = 20 };
        private readonly Label labelProgressMessage = new Label();

        public PageProgress()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(progress);
            panel.Children.Add(labelProgressMessage);
            Content = panel;
            Loaded += (sender, e) =>
            {
                progress.Value = 0;
                MainWindow.setHeaderLabel(PageTitle ?? "Installing...");
                MainWindow.setActionButtonText(string.Empty);
                MainWindow.setOptionButtonText("_Cancel");
                MainWindow.canClose = false;
            };
        }

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setHeaderLabel("Aborting...");
            MainWindow.Canceled = true;
            return true;
        }

        public void SetProgress(int percent)
        {
            Dispatcher.Invoke(() => progress.Value = percent);
        }

        public void SetMessage(string message)
        {
            Dispatcher.Invoke(() => labelProgressMessage.Content = message);
        }
    }
}
