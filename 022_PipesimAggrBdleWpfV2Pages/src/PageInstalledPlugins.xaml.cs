/*
 * Lists the plugins found under the bundle's InstallFolder and lets the user carry on with the
 * uninstall from there. Loaded sets the shared window's action text, header and close permission,
 * then fills the list through the dispatcher. The command button switches to the progress page,
 * sets the uninstall success text and starts uninstall planning.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PipesimBundleUI;

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageInstalled.xaml
    /// </summary>
    public partial class PageInstalledPlugins : UserControl, IPage
    {
        #region IPage Members

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        #endregion

        public PageInstalledPlugins()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageInstalledPlugins_Loaded);
        }

        void PageInstalledPlugins_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText(string.Empty);
            // This second call replaces the blank text set just above, so the action button ends
            // up labelled _Uninstall.
            MainWindow.setActionButtonText("_Uninstall");
            MainWindow.setHeaderLabel("Installed plugins");
            MainWindow.canClose = true;

            getPlugins();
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

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {

            // BundleState is not set here; on the route from PageInstalled's uninstall button it
            // is already Uninstall.
            MainWindow.ShowProgressPage(this, null);
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(String.Empty);
            MainWindow.setHeaderLabel("Uninstalling");
            MainWindow.pageSuccess.SetSuccessText("All specified components have been uninstalled.");
            MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Uninstall);
            return true;
        }

        delegate void RunMethodDelegate();
        void getPlugins()
        {
            // Invoke blocks until _getPlugins has run on this control's UI thread, which owns
            // ListOceanPlugins.
            this.Dispatcher.Invoke(new RunMethodDelegate(_getPlugins));
        }

        void _getPlugins()
        {
            // Same enumeration, over the same formatted InstallFolder path, that PageInstalled
            // uses to decide whether to show this page at all.
            string[] woodpipefiles = AllaRix.PluginEnumerator.GetPlugins(MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"]));

            // An empty array yields one placeholder item instead of an empty list; otherwise each
            // returned path becomes one ListBoxItem, in array order.
            if (woodpipefiles.Length == 0)
            {
                ListBoxItem lb = new ListBoxItem();
                lb.Content = "No plugins found";
                ListOceanPlugins.Items.Add(lb);
            }
                
            else
            {
                foreach (string file in woodpipefiles)
                {
                    ListBoxItem lb = new ListBoxItem();
                    lb.Content = file;
                    ListOceanPlugins.Items.Add(lb);
                }
            }
        }
    }

}
