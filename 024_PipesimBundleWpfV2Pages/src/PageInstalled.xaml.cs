/*
 * Offers uninstall, repair and modify when the bundle is already installed. Uninstall and repair
 * each set the bundle state, switch to the progress page, prepare the success page's message and
 * then start the engine's plan for that action. Uninstall first counts the plugins in the install
 * folder; if any exist, it opens the installed-plugins page instead of planning. HideModifyButton
 * can be called from any thread and only changes button margins.
 */
using PipesimBundleInterface;
using PipesimBundleUI;
using System.Windows;
using System.Windows.Controls;

namespace PipesimBundleWpfV2.Pages
{
    public partial class PageInstalled : UserControl, IPage
    {
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        public PageInstalled()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageInstalled_Loaded);
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // The action button reads "_Cancel" on this page, so this handler simply closes the
            // window.
            MainWindow.Close();
            return true;
        }

        void PageInstalled_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setHeaderLabel(PageTitle);
            MainWindow.canClose = true;
        }

        private void btnUninstall_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.BundleState = States.Uninstall;
            // FormatString expands the raw InstallFolder variable into the folder path that is
            // searched for plugins.
            string dir = MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"]);
            // An uninstall is planned only when zero plugins are found; otherwise the user is sent
            // to a page that lists them.
            if (AllaRix.PluginEnumerator.GetPlugins(dir).Length == 0)
            {
                MainWindow.ShowProgressPage(this, null);
                MainWindow.setActionButtonText("_Cancel");
                MainWindow.setHeaderLabel("Uninstalling...");
                // These success page buttons are collapsed because that page will report an
                // uninstall.
                MainWindow.pageSuccess.btnLicensingGuide.Visibility = Visibility.Collapsed;
                MainWindow.pageSuccess.btnRelease.Visibility = Visibility.Collapsed;
                MainWindow.pageSuccess.SetSuccessText("All specified components have been uninstalled.");
                // Plan comes last, after the page, labels and success text are all set up for the
                // uninstall.
                MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Uninstall);
            }
            else
            {
                MainWindow.ShowInstalledPluginsPage();
            }
        }

        private void btnRepair_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.BundleState = States.Repair;
            MainWindow.ShowProgressPage(this, null);
            // Only the repair path sets the progress page's title here; the uninstall path sets
            // only the header label.
            MainWindow.pageProgress.PageTitle = "Repairing...";
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setHeaderLabel("Repairing...");
            MainWindow.pageSuccess.SetSuccessText("All specified components have been repaired.");
            MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Repair);
        }

        private void btnModify_Click_1(object sender, RoutedEventArgs e)
        {
            // Modify goes to its own page with no plan; PageModify.CommandButton_Click starts the
            // Modify plan.
            MainWindow.ShowPage(MainWindow.pageModify);
        }

        private delegate void BoolDelegate(bool hide);

        public void HideModifyButton(bool hide)
        {
            // Invoke runs hideModifyButton on the UI thread and waits for it to finish.
            this.Dispatcher.Invoke(
                new BoolDelegate(hideModifyButton),
                    new object[] { hide });
        }

        private void hideModifyButton(bool hide)
        {
            // With hide true the two remaining buttons get 11-unit outer margins and no gap
            // between them; with hide false they get 5-unit margins, and Repair also keeps 5 units
            // on its right.
            if (hide == true)
            {
                this.btnUninstall.Margin =  new Thickness(0,0,11,0);
                this.btnRepair.Margin = new Thickness(11,0,0,0);             
            }
            else
            {
                this.btnUninstall.Margin = new Thickness(0, 0, 5, 0);
                this.btnRepair.Margin = new Thickness(5, 0, 5, 0);
            }
        }
    }
}
