/*
 * Shows a help page that only adjusts the shared window on load, clearing the option button text
 * and setting canClose true; both button handlers return false and do nothing else.
 */
using System.Windows;
using System.Windows.Controls;

namespace OFMAggrBdleWpfV2.Pages
    {
    /// <summary>
    /// Interaction logic for PageHelp.xaml
    /// </summary>
    public partial class PageHelp : UserControl, IPage
        {
        public PageHelp( )
            {
            InitializeComponent( );
            this.Loaded += new RoutedEventHandler( PageHelp_Loaded );
            }

        #region IPage Implementation
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        public bool RetryButton_Click( object sender, RoutedEventArgs e )
            {
            return false;
            }

        public bool CommandButton_Click( object sender, RoutedEventArgs e )
            {
            return false;
            }

        /// <summary>
        /// The action button label is not touched here, so it keeps whatever text the previous page
        /// gave it.
        /// </summary>
        void PageHelp_Loaded( object sender, RoutedEventArgs e )
            {
            this.MainWindow.setOptionButtonText( string.Empty );
            this.MainWindow.canClose = true;
            }


        #endregion // IPage Implementation
        }
    }
