using System;
using System.Windows;
using System.Windows.Controls;


namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageLicenseOverView.xaml
    /// </summary>
    public partial class PageLicenseOverView : UserControl, IPage
    {
        #region IPage Members

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }
        #endregion

        public PageLicenseOverView()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(PageLicenseOverView_Loaded);
        }

        /// <summary>
        /// The action button starts blank and appears only once the agreement box is ticked.
        /// </summary>
        void PageLicenseOverView_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setHeaderLabel("License terms & conditions");

            MainWindow.setActionButtonText(String.Empty);
            MainWindow.setOptionButtonText("_Cancel");
            MainWindow.canClose = true;
        }
        
        /// <summary>
        /// The tick is copied to the license terms page, so both pages show the same agreement
        /// state.
        /// </summary>
        private void chkAgree_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.pageLicense.checkAgreed.IsChecked = true;
            MainWindow.setActionButtonText("_Next");
        }

        /// <summary>
        /// Unticking clears the shared state and the action button again, so Next cannot be pressed
        /// without agreement.
        /// </summary>
        private void chkAgree_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.pageLicense.checkAgreed.IsChecked = false;
            MainWindow.setActionButtonText(String.Empty);
        }

        #region IPage Members
        /// <summary>
        /// Called when the user clicks the next button on this page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>Returns false if the page cannot be left</returns>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // The retry button goes back to product selection and always leaves the page.
            MainWindow.ShowPage(MainWindow.pageSelectProduct);
            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing to do in the case
            return false;
        }

        #endregion
    }

}
