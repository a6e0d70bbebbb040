/*
 * Presents a recoverable error and lets the user choose Retry or Abort while an engine thread
 * waits on the shared BundleSemaphore. Each button stores its choice in MainWindow.BundleResult
 * and then releases the semaphore once, which hands control back to the waiting thread. The text
 * setters can be called from any thread and pass their work to the UI thread.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleUI;
using System.Windows;
using System.Windows.Controls;

namespace PipesimAggrBdleWpfV2.Pages {
    /// <summary>
    /// Interaction logic for PageFailedMessage.xaml
    /// </summary>
    public partial class PageFailedMessage : UserControl, IPage, OFMBundleMain.IErrorPage {

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        public PageFailedMessage() {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageFailedMessage_Loaded);
        }

        private void PageFailedMessage_Loaded(object sender, RoutedEventArgs e) {
            this.MainWindow.setActionButtonText("_Abort");
            this.MainWindow.setOptionButtonText("_Retry");
            this.MainWindow.canClose = true;
        }

        /// <summary>
        /// Sets the result before releasing the semaphore; the waiting engine thread reads
        /// BundleResult as soon as it wakes. Retry asks the engine to retry the step.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e) {
            // After Retry, the option button text is cleared and the action button is relabelled
            // Cancel for the retry that follows.
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.BundleResult = Result.Retry;
            MainWindow.Main.BundleSemaphore.Release();
            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e) {
            // Abort uses the same order as Retry: the result is written first, then the semaphore
            // is released once.
            MainWindow.BundleResult = Result.Abort;
            MainWindow.Main.BundleSemaphore.Release();
            return true;
        }

        //Thread safe method
        public void SetErrorText(string errorText) {
            // Dispatcher.Invoke blocks the calling thread until the text has been set on the UI
            // thread.
            this.Dispatcher.Invoke(new setErrorTextDelegate(this.setErrorText), errorText);
        }

        private delegate void setErrorTextDelegate(string errorText);

        private void setErrorText(string text) {
            this.ErrorText.Text = text;
        }

        //Thread safe method
        public void SetErrorHeaderText(string headerText) {
            this.Dispatcher.Invoke(new setErrorTextDelegate(this.setErrorHeader), headerText);
        }

        private void setErrorHeader(string text) {
            this.ErrorHeader.Content = text;
        }
    }
}
