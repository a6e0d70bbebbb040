/*
 * Shows the license text in a rich text box and gives the action button text only while the agree
 * box is ticked. LoadRtfDoc fills the box from a file path and reports any failure in a message
 * box instead of throwing. The RTF button opens the agreement document at the path resolved
 * through GetAssemblyLocation. Retry closes the window, and Command does nothing.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using OFMBundleInterface;
using AllaRix;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageLicenseTerms.xaml
    /// </summary>
    public partial class PageLicenseTerms : UserControl, IPage
    {
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        /// <summary>
        /// A Windows Forms RichTextBox, separate from the XAML rtfBox that LoadRtfDoc fills.
        /// </summary>
        System.Windows.Forms.RichTextBox RtfBox = new System.Windows.Forms.RichTextBox();

        public PageLicenseTerms()
        {
            InitializeComponent();
            Loaded += PageLicenseTerms_Loaded;
        }

        /// <summary>
        /// Sets the action button to Next first; SetNextButton then blanks it unless the box is
        /// already ticked.
        /// </summary>
        private void PageLicenseTerms_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Next");
            MainWindow.setOptionButtonText("_Cancel");
            SetNextButton();
        }

        /// <summary>
        /// The TextRange spans the whole document, so Load replaces all existing content.
        /// FileMode.Open needs an existing file, so a missing path or unreadable RTF ends up in the
        /// catch block and is shown as a message.
        /// </summary>
        public void LoadRtfDoc(string RtfDocPath)
        {
            try
            {
                TextRange docRange = new TextRange(rtfBox.Document.ContentStart, rtfBox.Document.ContentEnd);
                FileStream rtfDocFileStream = new FileStream(RtfDocPath, FileMode.Open);
                docRange.Load(rtfDocFileStream, DataFormats.Rtf);
                rtfDocFileStream.Close();
            }
            catch (Exception es)
            {
                System.Windows.Forms.MessageBox.Show(es.Message);
            }
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        /// <summary>
        /// IsChecked is nullable: true shows Next, while false and null (indeterminate) both clear
        /// the action button.
        /// </summary>
        private void SetNextButton()
        {
            if (checkAgreed.IsChecked != null)
            {
                if (checkAgreed.IsChecked.Value)
                {
                    MainWindow.setActionButtonText("_Next");
                    return;
                }
                MainWindow.setActionButtonText(string.Empty);
                return;
            }
            MainWindow.setActionButtonText(string.Empty);
        }

        private void checkAgreed_Checked(object sender, RoutedEventArgs e)
        {
            SetNextButton();
        }

        private void checkAgreed_Unchecked(object sender, RoutedEventArgs e)
        {
            SetNextButton();
        }

        /// <summary>
        /// Returns false without doing anything.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        private void btnRtf_MouseUp(object sender, MouseButtonEventArgs e)
        {
            EmbeddedDocs.ShowDocument(MainWindow.Main.GetAssemblyLocation("SoftwareUseAgreement.rtf"));
        }
    }
}
