/*
 * Offers the actions for a bundle that is already installed: uninstall, repair, or moving to the
 * modify page. Uninstall and repair both set the host's bundle state, switch to the progress page,
 * preset the success text and ask the engine to plan the matching launch action. Uninstall first
 * scans the install folder for plugins, and if any are found it shows the plugin list page instead
 * of planning. HideModifyButton can be called from any thread because it marshals its work onto
 * the page's dispatcher.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;
using AllaRix;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageInstalled.xaml
    /// </summary>
    public partial class PageInstalled : UserControl, IPage
    {
        /// <summary>
        /// Signature used to pass hideModifyButton to Dispatcher.Invoke.
        /// </summary>
        private delegate void BoolDelegate(bool hide);

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        public PageInstalled()
        {
            InitializeComponent();
            Loaded += PageInstalled_Loaded;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Closes the host window and returns true.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        /// <summary>
        /// Sets the action button to Cancel and clears the option button. PageTitle becomes the
        /// header here, so it should be assigned before the page loads.
        /// </summary>
        private void PageInstalled_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setHeaderLabel(PageTitle);
            MainWindow.canClose = true;
        }

        /// <summary>
        /// InstallFolder is expanded through the engine's FormatString before the scan. Finding
        /// zero plugins plans LaunchAction.Uninstall at once. Finding two plugins routes to the
        /// plugin list page instead, where its command button later starts the same plan. The
        /// bundle state is set to Uninstall on both paths.
        /// </summary>
        private void btnUninstall_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.BundleState = States.Uninstall;

            if (PluginEnumerator.GetPlugins(MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"])).Length == 0)
            {
                MainWindow.ShowProgressPage(this, null);
                MainWindow.setActionButtonText("_Cancel");
                MainWindow.setHeaderLabel("Uninstalling...");
                MainWindow.pageSuccess.SetSuccessText("All specified components have been uninstalled.");
                MainWindow.Engine.Plan(LaunchAction.Uninstall);
            }
            else
            {
                MainWindow.ShowInstalledPluginsPage();
            }
        }

        /// <summary>
        /// Repair always goes straight to planning. The progress page is shown first, and its title
        /// is then overwritten with Repairing... before the plan starts.
        /// </summary>
        private void btnRepair_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.BundleState = States.Modify;
            MainWindow.ShowProgressPage(this, null);

            MainWindow.pageProgress.PageTitle = "Repairing...";
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setHeaderLabel("Repairing...");
            MainWindow.pageSuccess.SetSuccessText("All specified components have been repaired.");

            MainWindow.Engine.Plan(LaunchAction.Repair);
        }

        private void btnModify_Click_1(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowPage(MainWindow.pageModify);
        }

        /// <summary>
        /// Dispatcher.Invoke runs hideModifyButton synchronously on the UI thread, so engine
        /// threads can call this, and it returns only after the margins have changed.
        /// </summary>
        public void HideModifyButton(bool hide)
        {
            Dispatcher.Invoke(new BoolDelegate(hideModifyButton), hide);
        }

        /// <summary>
        /// Only the uninstall and repair margins change. Hiding leaves 11 + 11 = 22 units between
        /// the two buttons. Showing leaves 5 + 5 = 10 units between them, plus 5 to the right of
        /// repair.
        /// </summary>
        private void hideModifyButton(bool hide)
        {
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
