/*
 * Lets the user start one of two architecture-specific setup programs stored in folders beside the
 * running executable, or go back. On load it picks the PDF icon by screen DPI and sets the buttons
 * to Exit and Back. Exit logs and closes the window, and Back shows MainWindow.pageSelectProduct.
 * Each launch button shows a wait cursor, starts its setup program, closes the window and then
 * restores the cursor.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageSelectOFM.xaml
    /// </summary>
    public partial class PageSelectOFM : UserControl, IPage
        {
        public PageSelectOFM( )
            {
            this.InitializeComponent( );
            this.Loaded += new RoutedEventHandler( PageSelectOFM_Loaded );
            }

        /// <summary>
        /// Exit button clicked.
        /// </summary>
        /// <returns>bool to indicate if bundle should exit or not</returns>
        public bool CommandButton_Click( object sender, RoutedEventArgs e )
            {
            MainWindow.Engine.Log( Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: On Select OFM page. Click 'Next'." );

            this.MainWindow.Close( );
            return true;
            }

        /// <summary>
        /// Back button clicked, goto previous page.
        /// </summary>
        /// <returns>bool indicating if bundle window should close</returns>
        public bool RetryButton_Click( object sender, RoutedEventArgs e )
            {
            this.MainWindow.ShowPage( this.MainWindow.pageSelectProduct );
            return true;
            }

        void PageSelectOFM_Loaded( object sender, RoutedEventArgs e )
            {
            // A DPI below 120 selects the 92-dpi image, so 96 gets the smaller icon while 120 and
            // above get the 120-dpi one; both URIs are relative pack paths into the component
            // assembly's Images folder.
            this.ImgPdfWhatsNew.Source = this.MainWindow.DPI < 120 ? new BitmapImage( new Uri( "/OFMAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative ) ) : new BitmapImage( new Uri( "/OFMAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative ) );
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
        /// Returns the folder of the running executable, for example C:\App for C:\App\bundle.exe;
        /// callers append a relative path that starts with a backslash.
        /// </summary>
        private string GetAppPath( )
            {
            return System.IO.Path.GetDirectoryName( System.Windows.Forms.Application.ExecutablePath );
            }
        #endregion // IPage Implementation

        private void btn2012_2_32bit_Click( object sender, RoutedEventArgs e )
            {
            // The empty catch discards any exception, so if the start fails the window stays open
            // and the cursor reset after it is skipped.
            try
                {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                System.Diagnostics.Process.Start( GetAppPath( ) + @"\OFM 2017.1x86\setup.exe" );
                this.MainWindow.Close( );
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            catch { }
            }

        /// <summary>
        /// Same steps as the 32-bit handler above; only the setup folder differs.
        /// </summary>
        private void btn2014_1_64bit_Click( object sender, RoutedEventArgs e )
            {
            try
                {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                System.Diagnostics.Process.Start( GetAppPath( ) + @"\OFM 2017.1x64\setup.exe" );
                this.MainWindow.Close( );
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            catch { }
            }
        }
    }
