/*
 * Handles the case where files are in use. On load it presets the result to Abort and blocks
 * closing the window, so the page is left through one of its two buttons. Each button clears both
 * button labels, stores Retry or Abort in BundleResult, and releases BundleSemaphore so the
 * waiting thread can go on.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleMain;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageFileInUse.xaml
    /// </summary>
    public partial class PageFileInUse : UserControl, IPage, OFMBundleMain.IErrorPage
    {
        public PageFileInUse()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageFileInUse_Loaded);
        }

        void PageFileInUse_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Abort");
            MainWindow.setOptionButtonText("_Retry");
            // Abort is preset, so the stored result stays Abort unless Retry is pressed.
            MainWindow.BundleResult = Result.Abort;
            MainWindow.canClose = false;
        }

        delegate void setErrorTextDelegate(string txt);

        #region IPage Members

        public string PageTitle { get; set; }

        /// <summary>
        /// Abort sets Canceled and the "Aborting..." header only after the release, so the waiting
        /// thread may already be running when they change.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setActionButtonText(string.Empty);
            this.MainWindow.BundleResult = Result.Abort;
            this.MainWindow.Main.BundleSemaphore.Release();
            MainWindow.Canceled = true;
            MainWindow.setHeaderLabel("Aborting...");
            return true;
        }

        /// <summary>
        /// This can be called from a background thread; Dispatcher.Invoke runs setErrorText on the
        /// UI thread and waits for it.
        /// </summary>
        public void SetErrorText(string errorText)
        {
            this.Dispatcher.Invoke(new setErrorTextDelegate(this.setErrorText), new object[] { errorText });
        }

        #endregion

        void setErrorText(string errorText)
        {
            ErrorMessage.Text = errorText;
        }

        /// <summary>
        /// Clearing both labels before the release leaves no command on screen while the retried
        /// operation runs.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setActionButtonText(string.Empty);
            this.MainWindow.BundleResult = Result.Retry;
            this.MainWindow.Main.BundleSemaphore.Release();
            return true;
        }
        public BundleWindow MainWindow { get; set; }
    }
}
