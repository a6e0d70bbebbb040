/*
 * Shows the final failure screen of the bundle UI: a header, an error message and a list of log
 * files that the user can double-click to open in Notepad. The public setters may be called from a
 * worker thread, and each one passes its value through Dispatcher.Invoke to a private method that
 * updates the controls on the UI thread. On load the page clears the option button text, labels
 * the action button Close and sets canClose. The Close button then just closes the window.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleUI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;

namespace PipesimAggrBdleWpfV2.Pages {
    /// <summary>
    /// Interaction logic for PageFailed.xaml
    /// </summary>
    public partial class PageFailed : UserControl, IPage, OFMBundleMain.IFailedPage {

        /// <summary>
        /// Both private delegates are used only to give Dispatcher.Invoke a typed callback that
        /// takes one argument.
        /// </summary>
        private delegate void setTextDelegate(string headerText);

        private delegate void setLogFilesPointersDelegate(IList<string> logFiles);

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        public PageFailed() {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageFailed_Loaded);
        }

        private void PageFailed_Loaded(object sender, RoutedEventArgs e) {
            this.MainWindow.setOptionButtonText(string.Empty);
            this.MainWindow.setActionButtonText("_Close");
            this.MainWindow.canClose = true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e) {
            this.MainWindow.Close();
            return true;
        }

        public void setErrorLogFileList(IList<string> logFiles) {
            // Invoke is synchronous, so the caller waits until the list has been filled on the UI
            // thread.
            this.Dispatcher.Invoke(new setLogFilesPointersDelegate(this.setLogFilesPointers), logFiles);
        }

        public void SetHeaderText(string text) {
            this.Dispatcher.Invoke(new setTextDelegate(this.setHeaderText), text);
        }

        public void SetErrorText(string errorText) {
            this.Dispatcher.Invoke(new setTextDelegate(this.setErrorText), errorText);
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e) {
            // This page has no retry action, so the method does nothing and returns false.
            return false;
        }

        private void setLogFilesPointers(IList<string> logFiles) {

            // An entry is skipped if it is null, empty or names a file that does not exist at this
            // moment, so only existing paths are listed. A path given twice is added twice.
            foreach (string item in logFiles) {
                if (!string.IsNullOrEmpty(item)) {
                    if (File.Exists(item)) {
                        this.ErrorList.Items.Add(item);
                    }
                }
            }
        }

        private void setHeaderText(string text) {
            this.HeaderText.Content = text;
        }

        private void setErrorText(string errorText) {
            // A null or empty message collapses the text block instead of leaving an empty area.
            if (string.IsNullOrEmpty(errorText)) {
                this.ErrorText.Visibility = Visibility.Collapsed;
            }
            else {
                this.ErrorList.Visibility = Visibility.Visible;
                this.MainWindow.setOptionButtonText(string.Empty);
                this.ErrorText.Text = errorText;
            }
        }

        private void ErrorList_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            this.OpenSelectedErrorLogFile();
        }

        private void OpenSelectedErrorLogFile() {
            // Nothing happens unless the selected item is a string and its file still exists when
            // the double-click arrives.
            if (this.ErrorList.SelectedItem != null) {
                if (this.ErrorList.SelectedItem is string) {
                    string filename = (this.ErrorList.SelectedItem as string);
                    if (File.Exists(filename)) {
                        try {

                            ProcessStartInfo psInfo = new ProcessStartInfo();
                            psInfo.FileName = "notepad.exe";
                            // The name is wrapped in quotes so that a path with spaces, such as my
                            // log.txt, reaches Notepad as one argument.
                            psInfo.Arguments = "\"" + filename + "\"";
                            System.Diagnostics.Process.Start(psInfo);

                        }
                        catch (System.ObjectDisposedException ex) {
                            // Each of the four caught exception types shows its message in a
                            // message box, so a failed Notepad start does not end the UI.
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                        catch (System.InvalidOperationException ex) {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                        catch (System.ArgumentNullException ex) {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                        catch (System.ComponentModel.Win32Exception ex) {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                    }
                }
            }
        }
    }
}
