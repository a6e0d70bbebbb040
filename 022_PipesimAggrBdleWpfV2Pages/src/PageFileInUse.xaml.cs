/*
 * Asks the user what to do when files the install needs are held by another process, with Abort
 * and Retry buttons. Both buttons clear the button labels, store the choice in
 * MainWindow.BundleResult and release the shared BundleSemaphore so the waiting engine thread can
 * continue.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleUI;
using System.Windows;
using System.Windows.Controls;

namespace PipesimAggrBdleWpfV2.Pages {
    /// <summary>
    /// Interaction logic for PageFileInUse.xaml
    /// </summary>
    public partial class PageFileInUse : UserControl, IPage, OFMBundleMain.IErrorPage {

        public PageFileInUse() {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageFileInUse_Loaded);
        }

        private void PageFileInUse_Loaded(object sender, RoutedEventArgs e) {

            this.MainWindow.setActionButtonText("_Abort");
            this.MainWindow.setOptionButtonText("_Retry");
            // Abort is stored as the default result before either button is pressed, and canClose
            // is set to false while this question is open.
            this.MainWindow.BundleResult = Result.Abort;
            this.MainWindow.canClose = false;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e) {

            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setActionButtonText(string.Empty);
            // The result is written before Release so that the released thread reads the new
            // value.
            MainWindow.BundleResult = Result.Abort;
            MainWindow.Main.BundleSemaphore.Release();
            return true;
        }

        /// <summary>
        /// Retry makes the engine try again after the locking process has been closed.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e) {

            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setActionButtonText(string.Empty);
            MainWindow.BundleResult = Result.Retry;
            MainWindow.Main.BundleSemaphore.Release();
            return true;
        }

        public void SetErrorText(string errorText) {
            // Runs setErrorText on the UI thread and returns only after it has run.
            this.Dispatcher.Invoke(new setErrorTextDelegate(this.setErrorText), errorText);
        }

        private delegate void setErrorTextDelegate(string txt);

        private void setErrorText(string errorText) {
            this.ErrorMessage.Text = errorText;
        }

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }
    }
}
