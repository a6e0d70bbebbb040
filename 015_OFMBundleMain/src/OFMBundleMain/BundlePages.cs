using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace OFMBundleMain
{
    // What BundleWindowBase calls on the page assemblies' own pages.
    public interface IErrorPage
    {
        void SetErrorText(string errorText);
    }

    public interface IFailedPage : IErrorPage
    {
        void setErrorLogFileList(IList<string> logFiles);

        void SetHeaderText(string text);
    }

    public interface IRebootLaterPage
    {
        bool AddBundleToScheduler { get; set; }
    }

    public interface IUpgradePage
    {
        void SetUpgradeText(string text);

        void SetCriticalStopText(string text);
    }

    public interface IProgressPage
    {
        void setProgressBar(int value);

        void SetProgressMessage(string text);
    }

    public interface IHwTestPage
    {
        void setOsOk(string toolTip, string toolDescription);

        void setOsError(string toolTip, string toolDescription);

        void setMemoryOk(string toolTip, string toolDescription);

        void setGraphicsOk(string toolTip, string toolDescription);

        void setGraphicsWarning(string toolTip, string toolDescription);
    }

    /// <summary>
    /// The progress page for page assemblies whose layout files lack one: a bar and the engine's
    /// latest message. Cancel asks the engine to stop through the window's Canceled.
    /// </summary>
    public class BundleProgressPage<TWindow, TPage, TArgs> : UserControl, IProgressPage
        where TWindow : BundleWindowBase<TPage, TArgs> where TPage : class where TArgs : System.EventArgs
    {
        private readonly ProgressBar progress = new ProgressBar { Minimum = 0, Maximum = 100, Height = 20 };
        private readonly Label labelProgressMessage = new Label();

        public BundleProgressPage()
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

        public TWindow MainWindow { get; set; }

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

        public void setProgressBar(int value)
        {
            Dispatcher.Invoke(() => progress.Value = value);
        }

        public void SetProgressMessage(string text)
        {
            Dispatcher.Invoke(() => labelProgressMessage.Content = text);
        }
    }

    /// <summary>
    /// The hardware pages' tooltip: a bold header over the explanation.
    /// </summary>
    public class HeaderToolTip : ToolTip
    {
        public readonly Label Header = new Label { FontWeight = FontWeights.Bold };
        public readonly Label ToolText = new Label();

        public HeaderToolTip()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(Header);
            panel.Children.Add(ToolText);
            Content = panel;
        }
    }
}
