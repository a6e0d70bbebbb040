/*
 * Asks the user to retry or abort after an error whose text arrives through SetErrorText, and
 * hands the answer to a thread waiting on Main.BundleSemaphore. On load the page labels the
 * buttons Abort and Retry, presets BundleResult to Abort and sets canClose false. Either button
 * clears both labels, writes its result into BundleResult and then releases the semaphore. The
 * write must come before the release so that the released thread reads the chosen value.
 */
using System.Windows;
using System.Windows.Controls;

namespace OFMAggrBdleWpfV2.Pages
    {
    /// <summary>
    /// Interaction logic for PageFileInUse.xaml
    /// </summary>
    public partial class PageFileInUse : UserControl, IPage, OFMBundleMain.IErrorPage
        {
        private delegate void setErrorTextDelegate( string txt );

        public PageFileInUse( )
            {
            this.InitializeComponent( );
            this.Loaded += new RoutedEventHandler( PageFileInUse_Loaded );
            }

        void PageFileInUse_Loaded( object sender, RoutedEventArgs e )
            {
            this.MainWindow.setActionButtonText( "_Abort" );
            this.MainWindow.setOptionButtonText( "_Retry" );
            // Abort remains the result unless a Retry click overwrites it.
            this.MainWindow.BundleResult = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Abort;
            this.MainWindow.canClose = false;
            }

        #region IPage Implementation
        public string PageTitle { get; set; }
        /// <summary>
        /// The bundle window reference
        /// </summary>
        public BundleWindow MainWindow { get; set; }

        public bool CommandButton_Click( object sender, RoutedEventArgs e )
            {
            this.MainWindow.setOptionButtonText( string.Empty );   
            this.MainWindow.setActionButtonText( string.Empty );

            // Set result to Abort.
            this.MainWindow.BundleResult = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Abort;

            // Tell Main that it can continue.
            this.MainWindow.Main.BundleSemaphore.Release( );

            return true;
            }

        public bool RetryButton_Click( object sender, RoutedEventArgs e )
            {
            this.MainWindow.setOptionButtonText( string.Empty );
            this.MainWindow.setActionButtonText( string.Empty );

            // Set the bundleresult to Retry
            this.MainWindow.BundleResult = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Retry;

            // Let waiting thread know it can continue.
            this.MainWindow.Main.BundleSemaphore.Release( );

            return true;
            }
        #endregion // IPage Implementation

        public void SetErrorText( string errorText )
            {
            // Runs setErrorText on the UI thread and blocks until it finishes, so a thread other
            // than the UI thread can set the message.
            this.Dispatcher.Invoke( new setErrorTextDelegate( this.setErrorText ), errorText );
            }

        private void setErrorText( string errorText )
            {
            this.ErrorMessage.Text = errorText;
            }
        }
    }
