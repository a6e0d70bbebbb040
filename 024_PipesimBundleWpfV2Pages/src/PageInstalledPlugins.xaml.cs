/*
 * Lists the plugins found in the install folder and lets the user go ahead with uninstalling the
 * bundle. On load it sets the Uninstall action label, the header and closability, then fills the
 * list on the UI thread. The action button moves to the progress page, prepares the success
 * message and plans an Uninstall.
 */
using PipesimBundleInterface;
using PipesimBundleUI;
using System.Windows;
using System.Windows.Controls;

namespace PipesimBundleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageInstalledPlugins.xaml
    /// </summary>
    public partial class PageInstalledPlugins : UserControl, IPage
    {
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }
        public PageInstalledPlugins()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageInstalledPlugins_Loaded);
        }

        void PageInstalledPlugins_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText(string.Empty);
            // The empty text set just above is replaced at once, so the button ends up reading
            // "_Uninstall".
            MainWindow.setActionButtonText("_Uninstall");
            MainWindow.setHeaderLabel("Installed plugins");
            MainWindow.canClose = true;
            getPlugins();
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowProgressPage(this, null);
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setHeaderLabel("Uninstalling");
            MainWindow.pageSuccess.SetSuccessText("All specified components have been uninstalled.");
            MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Uninstall);
            return true;
        }

        private delegate void RunMethodDelegate();
        private void getPlugins()
        {
            // Invoke runs _getPlugins on the UI thread because it adds ListBoxItems to the list.
            this.Dispatcher.Invoke(
                new RunMethodDelegate(_getPlugins));
        }

        private void _getPlugins()
        {
            // The folder comes from the formatted InstallFolder variable, the same lookup
            // PageInstalled uses before sending the user to this page.
            string[] plugins = AllaRix.PluginEnumerator.GetPlugins(MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"]));
            // An empty result adds one placeholder item so the list is not blank; the loop below
            // then adds nothing.
            if (plugins.Length == 0)
            {
                var noitem = new ListBoxItem();
                noitem.Content = "No plugins found";
                ListOceanPlugins.Items.Add(noitem);
            }
            foreach (var item in plugins)
            {
                var itm = new ListBoxItem();
                itm.Content = item;
                ListOceanPlugins.Items.Add(itm);
            }
        }
    }
}
