/*
 * Shows a license summary page whose agreement checkbox controls the Next button. Checking or
 * unchecking copies the state to the license terms page's checkbox, so the two pages agree. The
 * action button goes on to the path selection page, and the option button, labelled Back, returns
 * to the welcome page.
 */
using System.Windows;
using System.Windows.Controls;
using PipesimBundleInterface;

namespace PipesimBundleWpfV2.Pages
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
            this.Loaded += new RoutedEventHandler(PageLicenseOverView_Loaded);
        }

        void PageLicenseOverView_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setHeaderLabel("License terms & conditions");
            // The action button starts empty, so Next shows only after the agreement box is ticked
            // in this page.
            MainWindow.setActionButtonText(string.Empty);
            MainWindow.setOptionButtonText("_Back");
            MainWindow.canClose = true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowPage(MainWindow.pageWelcome);
            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowPage(MainWindow.pageSelectPath);
            return true;
        }
        private void chkAgree_Checked(object sender, RoutedEventArgs e)
        {
            // Copying the state to the other page's checkbox keeps its own SetNextButton logic in
            // step if that page is shown again.
            MainWindow.pageLicense.checkAgreed.IsChecked = true;
            MainWindow.setActionButtonText("_Next");
        }

        private void chkAgree_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.pageLicense.checkAgreed.IsChecked = false;
            // Clearing the action text hides Next, so the user cannot go on without agreeing.
            MainWindow.setActionButtonText(string.Empty);
        }
    }
}
