/*
 * Drives the maintenance page shown when the bundle is already installed, offering uninstall,
 * repair and modify. Each of uninstall and repair records its choice in
 * MainWindow.Main.BundleState, switches to the shared progress page, sets the text the success
 * page will show and then calls Engine.Plan, so the progress page is already up when planning
 * starts. Uninstall plans straight away only when no plugins are found; otherwise it hands over to
 * the installed plugins page. The Loaded handler resets the shared window's buttons, header and
 * close permission each time the page appears.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageInstalled.xaml
    /// </summary>
    public partial class PageInstalled : UserControl, IPage
    {
        #region IPage Members

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        #endregion

        public PageInstalled()
        {
            this.InitializeComponent();

            this.Loaded += new RoutedEventHandler(PageInstalled_Loaded);

     }

      
        /// <summary>
        /// Called when the user clicks the next button on this page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>Returns false if the page cannot be left</returns>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // Cannot leave this page since we are waiting for the user to leave
            return false;
        }

        /// <summary>
        /// Closes the whole bundle window instead of moving to another page, and returns true so
        /// the page counts as left.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        void PageInstalled_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(String.Empty);
           MainWindow.setHeaderLabel(PageTitle);
            MainWindow.canClose = true;
        }

      

        private void btnUninstall_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.BundleState = PipesimBundleUI.States.Uninstall;
            // FormatString expands the InstallFolder variable into a real path before plugins are
            // enumerated; an empty array lets uninstall plan here, any plugin sends the user to
            // the installed plugins page, whose own command starts the uninstall.
            if (AllaRix.PluginEnumerator.GetPlugins(MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"])).Length == 0)
            {
                MainWindow.ShowProgressPage(this, null);
                MainWindow.setActionButtonText("_Cancel");
                MainWindow.setHeaderLabel("Uninstalling...");
                MainWindow.pageSuccess.SetSuccessText("All specified components have been uninstalled.");
                MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Uninstall);
                return;
            }
            MainWindow.ShowInstalledPluginsPage();
        }


        private void btnRepair_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.BundleState = PipesimBundleUI.States.Repair;
            MainWindow.ShowProgressPage(this, null);
            // Unlike the uninstall path, repair also retitles the progress page before planning.
            MainWindow.pageProgress.PageTitle = "Repairing...";
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setHeaderLabel("Repairing...");
            MainWindow.pageSuccess.SetSuccessText("All specified components have been repaired.");
            MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Repair);
        }

        private void btnModify_Click_1(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowPage(MainWindow.pageModify);
        }

        private delegate void BoolDelegate(bool hide);
        public void HideModifyButton(bool hide)
        {
            // Dispatcher.Invoke runs the margin change synchronously on this control's UI thread,
            // so the public method can be called from any thread and returns only after the change
            // is made.
            this.Dispatcher.Invoke(new BoolDelegate(hideModifyButton), hide);
        }
        void hideModifyButton(bool hide)
        {
            
            // With hide true both buttons get 11-unit inner margins, a 22-unit gap between them;
            // otherwise each side uses 5 and repair also keeps a right margin of 5. Only margins
            // change here.
            if (hide)
            {
                btnUninstall.Margin = new Thickness(0, 0, 11, 0);
                btnRepair.Margin = new Thickness(11, 0, 0, 0);
            }
            else
            {
                btnUninstall.Margin = new Thickness(0, 0, 5, 0);
                btnRepair.Margin = new Thickness(5, 0, 5, 0);
            }
        }
    }
}
