/*
 * Shows a recoverable error and offers Retry or Abort. Either button writes its choice to
 * MainWindow.BundleResult and then releases BundleSemaphore, which lets a thread waiting on that
 * semaphore continue with the chosen result. The text setters go through Dispatcher.Invoke, so a
 * background thread can call them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleMain;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageFailedMessage.xaml
    /// </summary>
    public partial class PageFailedMessage : UserControl, IPage, OFMBundleMain.IErrorPage
    {
        public PageFailedMessage()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageFailedMessage_Loaded);
        }

        private void PageFailedMessage_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Abort");
            MainWindow.setOptionButtonText("_Retry");
            MainWindow.canClose = true;
        }

        private delegate void setErrorTextDelegate(string errorText);
                
        #region IPage Members

        public string PageTitle { get; set; }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // The result is assigned before Release so the waiting side sees Retry as soon as it
            // wakes.
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(string.Empty);
            this.MainWindow.BundleResult = Result.Retry;
            this.MainWindow.Main.BundleSemaphore.Release();
            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // As with Retry, BundleResult must be set before Release, or the released thread could
            // read the older value.
            this.MainWindow.BundleResult = Result.Abort;
            this.MainWindow.Main.BundleSemaphore.Release();
            return true;
        }

        public BundleWindow MainWindow { get; set; }

        /// <summary>
        /// The call blocks until the text block has been updated on the UI thread.
        /// </summary>
        public void SetErrorText(string errorText)
        {
            this.Dispatcher.Invoke(new setErrorTextDelegate(this.setErrorText), new object[] { errorText });
        }

        public void SetErrorHeaderText(string headerText)
        {
            // One delegate type serves both setters because each takes a single string.
            this.Dispatcher.Invoke(new setErrorTextDelegate(this.setErrorHeader), new object[] { headerText });
        }

        private void setErrorText(string text)
        {
            this.ErrorText.Text = text;
        }
        private void setErrorHeader(string text)
        {
            this.ErrorHeader.Content = text;
        }
        #endregion
    }
}
