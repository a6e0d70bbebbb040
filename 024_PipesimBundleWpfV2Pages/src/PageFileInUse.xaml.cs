/*
 * Shows an error page while a file is in use and hands the user's choice back to a thread blocked
 * on the main window's bundle semaphore. On load it labels the buttons Retry and Cancel, presets
 * the result to Abort and blocks closing the window. Each button handler clears both labels,
 * stores Retry or Abort in BundleResult and then releases the semaphore. SetErrorText can be
 * called from any thread.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PipesimBundleInterface;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace PipesimBundleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageFileInUse.xaml
    /// </summary>
    public partial class PageFileInUse : UserControl, IPage, OFMBundleMain.IErrorPage
    {
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        public PageFileInUse()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageFileInUse_Loaded);
        }

        void PageFileInUse_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Retry");
            MainWindow.setOptionButtonText("_Cancel");
            // Abort is the default, so the result is Abort unless a handler replaces it.
            MainWindow.BundleResult = Result.Abort;
            MainWindow.canClose = false;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText(String.Empty);
            MainWindow.setActionButtonText(String.Empty);
            // The result must be stored before Release, because releasing lets the waiting side go
            // on and read BundleResult.
            MainWindow.BundleResult = Result.Retry;
            MainWindow.Main.BundleSemaphore.Release();
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText(String.Empty);
            MainWindow.setActionButtonText(String.Empty);
            // This handler answers Abort, the same value preset on load, so it leaves the result
            // as it was and only unblocks the waiter.
            MainWindow.BundleResult = Result.Abort;
            MainWindow.Main.BundleSemaphore.Release();
            return true;
        }

        private delegate void setErrorTextDelegate(string txt);

        public void SetErrorText(string errorText)
        {
            // Dispatcher.Invoke runs setErrorText on the UI thread and waits for it to finish, so
            // a background thread can set the text.
            this.Dispatcher.Invoke(
                new setErrorTextDelegate(setErrorText),
                    new object[] { errorText });
        }

        private void setErrorText(string errorText)
        {
            ErrorMessage.Text = errorText;
        }
    }
}
