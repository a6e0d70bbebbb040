using System.Windows;
using System.Windows.Controls;

namespace OFMAggrBdleWpfV2.Pages
    {
    /// <summary>
    /// Interaction logic for PageFailedMessage.xaml
    /// </summary>
    public partial class PageFailedMessage : UserControl, IPage, OFMBundleMain.IErrorPage
        {
        /// <summary>
        /// Shown while the engine waits on BundleSemaphore for the user to choose Retry or Abort.
        /// </summary>
        public PageFailedMessage( )
            {
            InitializeComponent( );
            this.Loaded += new RoutedEventHandler( PageFailedMessage_Loaded );
            }

        void PageFailedMessage_Loaded( object sender, RoutedEventArgs e )
            {
            this.MainWindow.setActionButtonText( "_Abort" );
            this.MainWindow.setOptionButtonText( "_Retry" );
            this.MainWindow.canClose = true;
            }

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        /// <summary>
        /// Retry button was clicked, set UI result to Retry.
        /// </summary>
        /// <returns>bool to signal of bundle should exit</returns>
        public bool RetryButton_Click( object sender, RoutedEventArgs e )
            {
            // Buttons change at once so the same choice is not sent a second time.
            this.MainWindow.setActionButtonText( "_Cancel" );
            this.MainWindow.setOptionButtonText( string.Empty );

            // Set result to Retry.
            this.MainWindow.BundleResult = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Retry;

            // Tell Main that it can continue.
            this.MainWindow.Main.BundleSemaphore.Release( );
            return true;
            }

        /// <summary>
        /// Close button was clicked, set UI result to Abort.
        /// </summary>
        public bool CommandButton_Click( object sender, RoutedEventArgs e )
            {
            // Set result to Abort.
            this.MainWindow.BundleResult = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Abort;

            // Tell Main that it can continue.
            this.MainWindow.Main.BundleSemaphore.Release( );

            return true;
            }

        private delegate void setErrorTextDelegate( string errorText );

        public void SetErrorText( string errorText )
            {
            this.Dispatcher.Invoke( new setErrorTextDelegate( this.setErrorText ), errorText );
            }

        public void SetErrorHeaderText( string headerText )
            {
            // Reuses the one-string delegate to marshal the header update onto the UI thread.
            this.Dispatcher.Invoke( new setErrorTextDelegate( this.setErrorHeader ), headerText );
            }
        #region Set UI Functions

        private void setErrorText( string text )
            {
            this.ErrorText.Text = text;
            }

        private void setErrorHeader( string text )
            {
            this.ErrorHeader.Content = text;
            }
        #endregion //Set UI Functions
        }
    }
