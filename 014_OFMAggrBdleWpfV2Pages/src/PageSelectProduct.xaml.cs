/*
 * Offers buttons that each start one installer or tool from a subfolder of the executable's
 * directory, plus Back and Exit. On load the buttons read Exit and Back. Exit logs and closes the
 * window, and Back shows MainWindow.pageSelectOption. Unlike the architecture page, the launch
 * buttons here leave the window open after starting a program, so the user can start another item
 * or navigate away.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageSelectProduct.xaml
    /// </summary>
    public partial class PageSelectProduct : UserControl, IPage
        {
        public PageSelectProduct( )
            {
            this.InitializeComponent( );
            this.Loaded += new RoutedEventHandler( PageSelectProduct_Loaded );
            }

        /// <summary>
        /// Exit button clicked.
        /// </summary>
        /// <returns>bool to indicate if bundle should exit or not</returns>
        public bool CommandButton_Click( object sender, RoutedEventArgs e )
            {
            MainWindow.Engine.Log( Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: On Select Product. Click 'Next'." );

            this.MainWindow.Close( );
            return true;
            }

        /// <summary>
        /// Back button clicked, goto previous page.
        /// </summary>
        /// <returns>bool indicating if bundle window should close</returns>
        public bool RetryButton_Click( object sender, RoutedEventArgs e )
            {
            this.MainWindow.ShowPage( this.MainWindow.pageSelectOption );
            return true;
            }

        void PageSelectProduct_Loaded( object sender, RoutedEventArgs e )
            {
            this.MainWindow.setActionButtonText( "_Exit" );
            this.MainWindow.setOptionButtonText( "_Back" );
            this.MainWindow.canClose = true;
            }

        #region IPage Implementation
        public string PageTitle { get; set; }
        /// <summary>
        /// The bundle window reference
        /// </summary>
        public BundleWindow MainWindow { get; set; }

        /// <summary>
        /// Returns the executable's directory without a trailing separator, which is why every
        /// relative path below begins with a backslash.
        /// </summary>
        private string GetAppPath( )
            {
            return System.IO.Path.GetDirectoryName( System.Windows.Forms.Application.ExecutablePath );
            }
        #endregion // IPage Implementation

        private void btnDBRSolids_Click( object sender, RoutedEventArgs e )
            {
            // Any exception from Process.Start is swallowed without telling the user, so a failed
            // launch leaves the page as it was.
            try
                {
                System.Diagnostics.Process.Start( GetAppPath( ) + @"\DBRSolids\DBR SOLIDS Version 2011.2.msi" );
                }
            catch { }

            }

        private void btnVELRORENLicensing_Click( object sender, RoutedEventArgs e )
            {
            try
                {
                System.Diagnostics.Process.Start( GetAppPath( ) + @"\VELRORENLicensing\FennovikLicensingTool_2017.1.exe" );
                }
            catch { }
            }

        private void btnFPT_Click( object sender, RoutedEventArgs e )
            {
            try
                {
                System.Diagnostics.Process.Start( GetAppPath( ) + @"\FPT\FPT 2012.3.msi" );
                }
            catch { }
            }

        /// <summary>
        /// Starts the x86 setup program directly from its own subfolder; as with the other launch
        /// buttons, the window stays open afterwards.
        /// </summary>
        private void btnOFM_Click( object sender, RoutedEventArgs e )
            {
            try
                {
                System.Diagnostics.Process.Start( GetAppPath( ) + @"\OFM 2019.1x86\setup.exe" );
                }
            catch { }
            }
        }
    }
