/*
 * Acts as the entry page, with buttons for a web page, two bundled PDF documents and the
 * product-selection page. On load it labels the action button Exit, clears the option button and
 * copies PageTitle into the window header; of the pages shown, it is the only one that sets the
 * header. Exit logs and closes the window, and the option button returns false.
 */
using System.Windows;
using System.Windows.Controls;

namespace OFMAggrBdleWpfV2.Pages
    {
    /// <summary>
    /// Interaction logic for PageSelectOption.xaml
    /// </summary>
    public partial class PageSelectOption : UserControl, IPage
        {
        public PageSelectOption( )
            {
            this.InitializeComponent( );
            this.Loaded += new RoutedEventHandler( PageSelectOption_Loaded );
            }

        /// <summary>
        /// Exit button clicked.
        /// </summary>
        /// <returns>bool to indicate if bundle should exit or not</returns>
        public bool CommandButton_Click( object sender, RoutedEventArgs e )
            {
            this.MainWindow.Engine.Log( Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: On Select Option page. Click Next." );
            this.MainWindow.Close( );
            return true;
            }

        /// <summary>
        /// Option button clicked, nothing to do on this page.
        /// </summary>
        /// <returns>bool indicating if bundle window should close</returns>
        public bool RetryButton_Click( object sender, RoutedEventArgs e )
            {
            return false;
            }
        void PageSelectOption_Loaded( object sender, RoutedEventArgs e )
            {
            this.MainWindow.setActionButtonText( "_Exit" );
            this.MainWindow.setOptionButtonText( string.Empty );
            // PageTitle must be assigned before the control loads, since its value at that moment
            // becomes the header.
            this.MainWindow.setHeaderLabel( this.PageTitle );
            this.MainWindow.canClose = true;
            }


        #region IPage Implementation
        public string PageTitle { get; set; }
        /// <summary>
        /// The bundle window reference
        /// </summary>
        public BundleWindow MainWindow { get; set; }

        #endregion // IPage Implementation

        private void btnViewWebsite_Click( object sender, RoutedEventArgs e )
            {
            // There is no try block here, so any exception from Process.Start propagates out of
            // the click handler.
            System.Diagnostics.Process.Start( "https://www.vendor.example/products/ofm" );
            }

        private void btnViewReleaseNotes_Click( object sender, RoutedEventArgs e )
            {
            // A new BundleMain is created on each click only to get the location that
            // EmbeddedDocs.ShowDocument opens.
            AllaRix.EmbeddedDocs.ShowDocument( new AllaRix.BundleMain( ).GetAssemblyLocation( "OFM_ReleaseNotes.pdf" ) );
            }

        private void btnViewInstallGuide_Click_1( object sender, RoutedEventArgs e )
            {
            AllaRix.EmbeddedDocs.ShowDocument( new AllaRix.BundleMain( ).GetAssemblyLocation( "OFM_InstallationGuide.pdf" ) );
            }

        private void btnInstallProducts_Click_1( object sender, RoutedEventArgs e )
            {
            // Forward navigation goes to pageSelectProduct, whose Back button returns to this
            // page.
            this.MainWindow.ShowPage( this.MainWindow.pageSelectProduct );
            }
        }
    }
