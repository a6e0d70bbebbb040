/*
 * License agreement page whose action button stays empty until the agree checkbox is ticked. The
 * checkbox state is mirrored onto pageLicense.checkAgreed both when ticked and when cleared. The
 * command handler starts the install, and the retry handler closes the window.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using OFMBundleInterface;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageLicenseOverView.xaml
    /// </summary>
    public partial class PageLicenseOverView : UserControl, IPage
    {
        #region Properties
        public string PageTitle { get; set; }

        public BundleWindow MainWindow
        {
            get;
            set;
        }
        #endregion

        #region Constructor
        public PageLicenseOverView()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageLicenseOverView_Loaded);
        }
        #endregion

        #region EventHandlers
        void PageLicenseOverView_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setHeaderLabel("License terms & conditions");

            MainWindow.setActionButtonText(String.Empty);
            MainWindow.setOptionButtonText("_Cancel");

            MainWindow.canClose = true;
        }

        /// <summary>
        /// Ticking copies the state to pageLicense and shows Next; unticking clears both, so the
        /// action button tracks the checkbox.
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
        #endregion

        #region Methods
        #region Interface
        /// <summary>
        /// Closes the bundle window and returns true.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        /// <summary>
        /// Switches to the progress page with a new ShowPageEventArgs, logs the click at standard
        /// level, then plans LaunchAction.Install and returns true.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setHeaderLabel("Installing...");
            MainWindow.ShowProgressPage(this, new ShowPageEventArgs());

            MainWindow.Engine.Log(LogLevel.Standard, "UI: License Page. Click 'Install'.");
            MainWindow.Engine.Plan(LaunchAction.Install);

            return true;
        }

        #endregion

        #endregion
    }
}
