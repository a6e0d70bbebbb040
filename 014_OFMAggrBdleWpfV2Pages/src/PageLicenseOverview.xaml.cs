/*
 * Combines agreeing to the license with starting the install. Its own agree checkbox is mirrored
 * into the license terms page's checkbox, and the action button has text only while the box is
 * checked. Pressing the action button shows the progress page, logs the click and plans an
 * install. The retry button closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageLicenseOverView.xaml
    /// </summary>
    public partial class PageLicenseOverView : UserControl, IPage
    {
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        public PageLicenseOverView()
        {
            InitializeComponent();
            Loaded += PageLicenseOverView_Loaded;
        }

        /// <summary>
        /// The action button starts blank, so the install cannot start until the box is ticked.
        /// </summary>
        private void PageLicenseOverView_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setHeaderLabel("License terms & conditions");
            MainWindow.setActionButtonText(string.Empty);
            MainWindow.setOptionButtonText("_Cancel");
            MainWindow.canClose = true;
        }

        /// <summary>
        /// Setting the other page's IsChecked raises that page's Checked handler whenever the value
        /// changes, which keeps both pages in agreement. This page then sets the action text itself
        /// as well.
        /// </summary>
        private void chkAgree_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.pageLicense.checkAgreed.IsChecked = true;
            MainWindow.setActionButtonText("_Next");
        }

        private void chkAgree_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.pageLicense.checkAgreed.IsChecked = false;
            MainWindow.setActionButtonText(string.Empty);
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        /// <summary>
        /// The header is set before switching pages, and a new ShowPageEventArgs is passed where
        /// the other pages pass null.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setHeaderLabel("Installing...");

            MainWindow.ShowProgressPage(this, new ShowPageEventArgs());
            MainWindow.Engine.Log(LogLevel.Standard, "UI: License Page. Click 'Install'.");
            MainWindow.Engine.Plan(LaunchAction.Install);

            return true;
        }
    }
}
