/*
 * Shows the wizard's final failure screen. When it loads, it relabels the action button as Close
 * and allows the window to close. Its public setters accept header text, error text and log file
 * paths from any thread and pass them onto the UI thread through the page's Dispatcher. Only log
 * paths that exist on disk are listed, and double-clicking one opens it in Notepad. MainWindow
 * must be assigned before the page loads, because the Loaded handler and the error-text setter
 * both call into it.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.IO;
using OFMBundleMain;
using System.Windows.Interop;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageFailed.xaml
    /// </summary>
    public partial class PageFailed : UserControl, IPage, OFMBundleMain.IFailedPage
    {
        public PageFailed()
        {
            this.InitializeComponent();
            // Button setup waits for Loaded because MainWindow is assigned after construction and
            // is read there.
            this.Loaded += new RoutedEventHandler(PageFailed_Loaded);
        }

        private void PageFailed_Loaded(object sender, RoutedEventArgs e)
        {
            // Clearing the option label leaves Close as the only labelled command on this page.
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setActionButtonText("_Close");
            MainWindow.canClose = true;
        }

        #region IPage Members

        public string PageTitle { get; set; }

        /// <summary>
        /// The action button closes the window and reports the click as handled by returning true.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        /// <summary>
        /// Dispatcher.Invoke blocks the calling thread until setLogFilesPointers has run on the UI
        /// thread, so the list is filled when this returns.
        /// </summary>
        public void setErrorLogFileList(IList<string> logFiles)
        {
            this.Dispatcher.Invoke(new setLogFilesPointersDelegate(this.setLogFilesPointers), new object[] { logFiles });
        }

        public void SetHeaderText(string text)
        {
            this.Dispatcher.Invoke(new setTextDelegate(this.setHeaderText), new object[] { text });
        }

        /// <summary>
        /// These delegate types give Dispatcher.Invoke a concrete signature for wrapping the
        /// private one-argument setters.
        /// </summary>
        private delegate void setLogFilesPointersDelegate(IList<string> logFiles);
        private delegate void setTextDelegate(string headerText);
        public void SetErrorText(string errorText)
        {
            this.Dispatcher.Invoke(new setTextDelegate(this.setErrorText), new object[] { errorText });
        }

        #endregion                

        public BundleWindow MainWindow { get; set; }

        /// <summary>
        /// The option button has no action here, and the caller gets false.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Paths are appended in input order. Null or empty entries and files missing at call time
        /// are skipped without notice. A second call adds to the existing items, so a repeated path
        /// appears twice.
        /// </summary>
        void setLogFilesPointers(IList<string> logFiles)
        {
            foreach (string item in logFiles)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    if (File.Exists(item))
                    {
                        ErrorList.Items.Add(item);
                    }
                }                
            }
        }

        private void setHeaderText(string text)
        {
            this.HeaderText.Content = text;
        }

        private void setErrorText(string errorText)
        {
            // A null or empty message collapses the text block and returns before any other
            // control or button is touched.
            if (string.IsNullOrEmpty(errorText))
            {
                ErrorText.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }

            ErrorList.Visibility = System.Windows.Visibility.Visible;
            MainWindow.setOptionButtonText(string.Empty);
            ErrorText.Text = errorText;            
        }

        private void ErrorList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            this.OpenSelectedErrorLogFile();
        }

        /// <summary>
        /// Nothing happens when there is no selection, when the item is not a string, or when the
        /// file has been removed since it was listed.
        /// </summary>
        private void OpenSelectedErrorLogFile()
        {
            if (ErrorList.SelectedItem == null)
            {
                return;
            }
            if (ErrorList.SelectedItem is string)
            {
                string logFile = ErrorList.SelectedItem as string;

                if (!File.Exists(logFile))
                {
                    return;
                }
                // Failures to start the process are shown in a message box instead of escaping the
                // double-click handler.
                try
                {
                    System.Diagnostics.ProcessStartInfo PSI = new System.Diagnostics.ProcessStartInfo();
                    PSI.FileName = "notepad.exe";
                    // The path is wrapped in quotes so that a path containing spaces reaches
                    // Notepad as one argument.
                    PSI.Arguments = "\"" + logFile + "\"";
                    System.Diagnostics.Process.Start(PSI);
                }
                catch (ObjectDisposedException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                catch (InvalidOperationException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                catch (ArgumentNullException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }            
        }
    }
}
