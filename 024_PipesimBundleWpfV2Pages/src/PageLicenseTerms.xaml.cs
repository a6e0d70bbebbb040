/*
 * Shows the license terms page, where an agreement checkbox decides whether the action button
 * reads Next or is blank. LoadRtfDoc fills the page's rich text box from an RTF file and shows any
 * error in a message box. The option button closes the window. Clicking the document link opens
 * the software use agreement RTF through an external viewer.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using PipesimBundleInterface;
using System.Windows.Input;

namespace PipesimBundleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageLicenseTerms.xaml
    /// </summary>
    public partial class PageLicenseTerms : UserControl, IPage
    {
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        private System.Windows.Forms.RichTextBox RtfBox = new System.Windows.Forms.RichTextBox();

        public PageLicenseTerms()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageLicenseTerms_Loaded);
        }
        void PageLicenseTerms_Loaded(object sender, RoutedEventArgs e)
        {
            // The "_Next" text set here is replaced right away by SetNextButton, depending on the
            // checkbox.
            MainWindow.setActionButtonText("_Next");
            MainWindow.setOptionButtonText("_Cancel");
            SetNextButton();
        }

        public void LoadRtfDoc(string RtfDocPath)
        {
            try
            {
                // The range covers the whole document, so loading into it replaces all the
                // existing content.
                TextRange textRange = new TextRange(rtfBox.Document.ContentStart, rtfBox.Document.ContentEnd);

                FileStream fStream = new FileStream(RtfDocPath, FileMode.Open);
                textRange.Load(fStream, System.Windows.DataFormats.Rtf);
                fStream.Close();
            }
            catch (Exception exx)
            {
                // Any failure to open or read the file only shows its message; the page keeps
                // whatever content it had before.
                System.Windows.Forms.MessageBox.Show(exx.Message);
            }
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        void SetNextButton()
        {
            // A null IsChecked (the indeterminate state) is treated like unchecked, so the action
            // text is blank unless the box is explicitly true.
            if (checkAgreed.IsChecked != null)
            {
                if (checkAgreed.IsChecked == true)
                {
                    MainWindow.setActionButtonText("_Next");
                }
                else
                {
                    MainWindow.setActionButtonText(string.Empty);
                }
            }
            else
            {
                MainWindow.setActionButtonText(string.Empty);
            }
        }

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
            return false;
        }

        private void btnRtf_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The path comes from GetAssemblyLocation with the agreement's file name and is handed
            // as-is to ShowDocument.
            AllaRix.EmbeddedDocs.ShowDocument(MainWindow.Main.GetAssemblyLocation("SoftwareUseAgreement.rtf"));
        }

    }
}
