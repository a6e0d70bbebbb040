/*
 * Shows the license agreement and lets the user go on only after ticking checkAgreed. Loaded
 * labels the shared window's buttons, then SetNextButton sets the action button from the checkbox
 * state, and both checkbox handlers rerun it so the button follows every change. The license
 * overview page also sets checkAgreed, so agreement given there carries over here. The command
 * button launches an external Python toolkit installer from beside the executable and closes the
 * window, and clicking the RTF link opens the embedded agreement document.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using System.Diagnostics;
using PipesimBundleUI;



namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageLicenseTerms.xaml
    /// </summary>
    public partial class PageLicenseTerms : UserControl, IPage
    {
        #region IPage Members

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        #endregion

        System.Windows.Forms.RichTextBox RtfBox = new System.Windows.Forms.RichTextBox();

        public PageLicenseTerms()
        {
            InitializeComponent();

            // Subscribing to the Loaded event to make things happen right
            // after the window is already displayed.
            this.Loaded += new RoutedEventHandler(PageLicenseTerms_Loaded);
        }

        void PageLicenseTerms_Loaded(object sender, RoutedEventArgs e)
        {
            // _Next is set first, but SetNextButton replaces it at once according to the checkbox.
            MainWindow.setActionButtonText("_Next");
            MainWindow.setOptionButtonText("_Back");
            SetNextButton();
        }

        private string GetAppPath()
        {
            // Directory of the running executable; CommandButton_Click builds the PythonToolkit
            // paths from it.
            return Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        }


        public void LoadRtfDoc(string RtfDocPath)
        {
            try
            {
                TextRange textRange;

                // The range spans the whole rtfBox document, so loading into it replaces all
                // existing content with the file's RTF.
                textRange = new TextRange(rtfBox.Document.ContentStart, rtfBox.Document.ContentEnd);


                FileStream stream = new FileStream(RtfDocPath, FileMode.Open);
                textRange.Load(stream, System.Windows.DataFormats.Rtf);
                stream.Close();
            }
            catch (Exception exe)
            {
                // Any exception while opening or loading the file is shown in a message box
                // instead of propagating to the caller.
                System.Windows.Forms.MessageBox.Show(exe.Message);
            }
        }

        /// <summary>
        /// Called when the user clicks the next button on this page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>Returns false if the page cannot be left</returns>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowPage(MainWindow.pageSelectProduct);
            return true;
        }

        private void SetNextButton()
        {
            // IsChecked is null for an indeterminate checkbox; null and false both blank the
            // action button, and only true shows _Install.
            if (checkAgreed.IsChecked.HasValue)
            {
                if (checkAgreed.IsChecked.Value)
                {
                    MainWindow.setActionButtonText("_Install");
                }
                else
                {
                    MainWindow.setActionButtonText(String.Empty);

                }
            }
            else
            {
                MainWindow.setActionButtonText(String.Empty);

            }
        }

        /// <summary>
        /// PageLicenseOverView's chkAgree handlers set checkAgreed.IsChecked, which raises these
        /// handlers whenever the value changes, keeping the action button in step.
        /// </summary>
        private void checkAgreed_Checked(object sender, RoutedEventArgs e)
        {
            SetNextButton();
        }

        private void checkAgreed_Unchecked(object sender, RoutedEventArgs e)
        {
            SetNextButton();
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                 // Starts PythonToolkitInstallTool.exe from the PythonToolkit folder beside the
                 // executable, with that folder as working directory, then closes the window; if
                 // starting throws, the window stays open, the exception is swallowed and true is
                 // still returned.
                 ProcessStartInfo startInfo = new ProcessStartInfo();
                 string path = GetAppPath();
                 startInfo.FileName = path + "\\PythonToolkit\\PythonToolkitInstallTool.exe";
                 startInfo.WorkingDirectory = path + "\\PythonToolkit";
                 Process.Start(startInfo);
                 
                 MainWindow.Close();
            }
           catch
           {
           }
           return true;
        }

        private void btnRtf_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // GetAssemblyLocation resolves SoftwareUseAgreement.rtf to a path, which ShowDocument
            // then opens on mouse-up.
            AllaRix.EmbeddedDocs.ShowDocument(MainWindow.Main.GetAssemblyLocation("SoftwareUseAgreement.rtf"));
        }
    }
}
