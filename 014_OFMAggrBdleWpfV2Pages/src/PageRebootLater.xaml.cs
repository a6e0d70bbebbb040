using System;
using System.Windows;
using System.Windows.Controls;

namespace OFMAggrBdleWpfV2.Pages
    {
    /// <summary>
    /// Interaction logic for PageRebootLater.xaml
    /// </summary>
    public partial class PageRebootLater : UserControl, IPage, OFMBundleMain.IRebootLaterPage
        {
        /// <summary>
        /// Stays false unless a caller sets it; it decides whether Reboot adds the restart task and
        /// whether Cancel removes it.
        /// </summary>
        private bool _AddBundleToScheduler;

        public bool AddBundleToScheduler
            {
            get { return this._AddBundleToScheduler; }
            set { this._AddBundleToScheduler = value; }
            }

        /// <summary>
        /// Lets SetRebootDialogText marshal the label update onto the UI thread through
        /// Dispatcher.Invoke.
        /// </summary>
        private delegate void setTextDelegate( string text );

        public PageRebootLater()
            {
            this.InitializeComponent( );
            // Button captions and canClose are set on Loaded, so they change each time this page
            // is shown, not when it is built.
            this.Loaded += new RoutedEventHandler( PageRebootLater_Loaded );
            }

        void PageRebootLater_Loaded( object sender, RoutedEventArgs e )
            {
            this.MainWindow.setOptionButtonText( "_Cancel" );
            this.MainWindow.setActionButtonText( "_Reboot" );
            // Close is allowed here, unlike the file-in-use page, which turns it off.
            this.MainWindow.canClose = true;

            // Log
            this.MainWindow.Engine.Log( Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Reboot later page." );
            }

        #region IPage Implementation
        public string PageTitle { get; set; }
        /// <summary>
        /// The bundle window reference
        /// </summary>
        public BundleWindow MainWindow { get; set; }

        /// <summary>
        /// Cancel button clicked.
        /// </summary>
        /// <returns>bool indicating if bundle window should close or not.</returns>
        public bool RetryButton_Click( object sender, RoutedEventArgs e )
            {
            // Remove the Reboot from RunOnce scheduler if we have not already.
            if( !this.AddBundleToScheduler )
                {
                // Runs only when AddBundleToScheduler is false, the case where Reboot would not
                // have added the task itself.
                this.MainWindow.Main.RemoveRestartTask( );
                }

            // Log
            this.MainWindow.Engine.Log( Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Reboot later page, Cancel." );

            // Close the bundle..
            this.MainWindow.Close( );
            return true;
            }

        /// <summary>
        /// Action button, this will be "Reboot"
        /// </summary>
        /// <returns>bool to close bundle, will always return true.</returns>
        public bool CommandButton_Click( object sender, RoutedEventArgs e )
            {
            // Set scheduler if need be, we do so before exiting.
            if( this.AddBundleToScheduler )
                {
                // Added before DoAReboot is set and the window closes, so the task exists once the
                // bundle exits.
                this.MainWindow.Main.AddRestartTask( );
                }

            // Set reboot variable
            this.MainWindow.Main.DoAReboot = AllaRix.RebootPage.Reboot;
            
            // Log
            this.MainWindow.Engine.Log( Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Reboot later page, doing a reboot" );

            // Close the bundle.
            this.MainWindow.Close( );
            return true;
            }

        #endregion // IPage Implementation
        #region Reboot Dialog Text Implementation.

        public void SetRebootDialogText( string text )
            {
            // Invoke is synchronous, so the caller waits until the label is updated; the caller
            // may be a non-UI thread.
            this.Dispatcher.Invoke( new setTextDelegate( this.setRebootText ), text );
            }

        private void setRebootText( string text )
            {
            // Trim throws on null, so callers must pass a non-null string.
            this.labelRebootText.Content = text.Trim( );
            }

        #endregion //Reboot Dialog Text Impementation.
        }

    }
