/*
 * Shows the bundle's failure screen: a header, an optional error message and a list of log files
 * the user can open in Notepad. Other threads push content in through setErrorLogFileList,
 * SetHeaderText and SetErrorText. Each of these marshals onto the UI thread with Dispatcher.Invoke
 * and waits there while the matching private setter runs. On load the page clears the option
 * button, labels the action button Close and sets canClose true. The action button closes the
 * window, the option button does nothing, and double-clicking a list entry starts Notepad on that
 * file.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace OFMAggrBdleWpfV2.Pages
    {
    /// <summary>
    /// Interaction logic for PageFailed.xaml
    /// </summary>
    public partial class PageFailed : UserControl, IPage, OFMBundleMain.IFailedPage
        {
        /// <summary>
        /// These delegate types let Dispatcher.Invoke call the private setters with their single
        /// argument; setTextDelegate serves both the header setter and the error-text setter.
        /// </summary>
        delegate void setLogFilesPointersDelegate( IList<string> logFiles );
        delegate void setTextDelegate( string headerText );

        public PageFailed( )
            {
            InitializeComponent( );
            // Button labels are set in the Loaded handler, so MainWindow must be assigned before
            // the control loads, or the handler dereferences null.
            this.Loaded += new RoutedEventHandler( PageFailed_Loaded );
            }

        void PageFailed_Loaded( object sender, RoutedEventArgs e )
            {
            this.MainWindow.setOptionButtonText( string.Empty );
            this.MainWindow.setActionButtonText( "_Close" );
            this.MainWindow.canClose = true;
            }

        #region IPage
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        /// <summary>
        /// The close button is clicked, close the bundle.
        /// </summary>
        /// <returns>bool to close bundle, always true</returns>
        public bool CommandButton_Click( object sender, RoutedEventArgs e )
            {
            this.MainWindow.Close( );
            return true;
            }

        public void setErrorLogFileList( IList<string> logFiles )
            {
            // Invoke is synchronous: the calling thread blocks until the UI thread has added the
            // entries.
            this.Dispatcher.Invoke( new setLogFilesPointersDelegate( this.setLogFilesPointers ), logFiles );
            }

        public void SetHeaderText( string text )
            {
            this.Dispatcher.Invoke( new setTextDelegate( this.setHeaderText ), text );
            }

        public void SetErrorText( string errorText )
            {
            this.Dispatcher.Invoke( new setTextDelegate( this.setErrorText ), errorText );
            }

        public bool RetryButton_Click( object sender, RoutedEventArgs e )
            {
            // Returning false and doing nothing gives the option button no effect on this page.
            return false;
            }
        #endregion // IPage

        #region AllErrorEvents


        /// <summary>
        /// Adds entries in input order, skipping null, empty and nonexistent paths; for example,
        /// {"a.log", "", "missing.log"} with only a.log on disk adds just a.log. Entries are
        /// appended, so a second call adds to what is already listed, and a null list throws when
        /// enumerated.
        /// </summary>
        private void setLogFilesPointers( IList<string> logFiles )
            {
            foreach( var logName in logFiles )
                {
                if( !string.IsNullOrEmpty( logName ) && System.IO.File.Exists( logName ) )
                    {
                    this.ErrorList.Items.Add( logName );
                    }
                }
            }

        /// <summary>
        /// Set Header text
        /// </summary>
        private void setHeaderText( string text )
            {
            this.HeaderText.Content = text;
            }

        private void setErrorText( string errorText )
            {
            // A null or empty message collapses the ErrorText block; a non-empty one fills it,
            // makes ErrorList visible and clears the option button text again.
            if( string.IsNullOrEmpty( errorText ) )
                {
                ErrorText.Visibility = Visibility.Collapsed;
                }
            else
                {
                this.ErrorList.Visibility = Visibility.Visible;
                this.MainWindow.setOptionButtonText( string.Empty );
                this.ErrorText.Text = errorText;
                }
            }
        #endregion

        private void ErrorList_MouseDoubleClick( object sender, System.Windows.Input.MouseButtonEventArgs e )
            {
            OpenSelectedErrorLogFile( );
            }

        private void OpenSelectedErrorLogFile( )
            {
            // Only string items are acted on, and existence is checked again because the file may
            // have gone since it was listed; a missing file returns silently.
            if( this.ErrorList.SelectedItem != null )
                {
                if( this.ErrorList.SelectedItem is string )
                    {
                    string fileName = this.ErrorList.SelectedItem as string;

                    if( !System.IO.File.Exists( fileName ) )
                        return;

                    try
                        {
                        // Each failure caught below is shown to the user in a Windows Forms
                        // message box instead of propagating out of the double-click handler.
                        System.Diagnostics.Process.Start( new System.Diagnostics.ProcessStartInfo { FileName = "notepad.exe", Arguments = fileName } );
                        }
                    catch( ObjectDisposedException ex )
                        {
                        System.Windows.Forms.MessageBox.Show( ex.Message );
                        } // Process has already exited.
                    catch( InvalidOperationException ex )
                        {
                        System.Windows.Forms.MessageBox.Show( ex.Message );
                        } // StartInfo property is not set.
                    catch( ArgumentNullException ex )
                        {
                        System.Windows.Forms.MessageBox.Show( ex.Message );
                        }  // StartInfo property not specified.
                    catch( System.ComponentModel.Win32Exception ex )
                        {
                        System.Windows.Forms.MessageBox.Show( ex.Message );
                        } // No application is associated with this process.
                    }
                }
            }
        }
    }
