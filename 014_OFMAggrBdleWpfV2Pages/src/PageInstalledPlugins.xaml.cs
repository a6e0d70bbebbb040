/*
 * Lists the plugins found under the bundle's install folder and lets the user go ahead with the
 * uninstall. Each time the page loads, it sets the host's header and action button and then fills
 * the list box. The command button switches to the progress page and plans an uninstall through
 * the engine. An empty scan shows a single placeholder entry.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;
using AllaRix;

namespace OFMAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageInstalledPlugins.xaml
    /// </summary>
    public partial class PageInstalledPlugins : UserControl, IPage
    {
        /// <summary>
        /// Parameterless signature for marshalling _getPlugins onto the dispatcher.
        /// </summary>
        private delegate void RunMethodDelegate();

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        public PageInstalledPlugins()
        {
            InitializeComponent();
            Loaded += PageInstalledPlugins_Loaded;
        }

        /// <summary>
        /// The action button is set twice, and the second call leaves it reading Uninstall.
        /// </summary>
        private void PageInstalledPlugins_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText(string.Empty);
            MainWindow.setActionButtonText("_Uninstall");
            MainWindow.setHeaderLabel("Installed plugins");
            MainWindow.canClose = true;

            getPlugins();
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Switches to the progress page before planning, clears the option button and presets the
        /// success page text.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowProgressPage(this, null);

            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setHeaderLabel("Uninstalling");
            MainWindow.pageSuccess.SetSuccessText("All specified components have been uninstalled.");

            MainWindow.Engine.Plan(LaunchAction.Uninstall);
            return true;
        }

        /// <summary>
        /// Runs _getPlugins synchronously on the UI thread, so the list box is only touched there.
        /// </summary>
        private void getPlugins()
        {
            Dispatcher.Invoke(new RunMethodDelegate(_getPlugins));
        }

        /// <summary>
        /// Items are appended to whatever the list already holds. For example, names A and B become
        /// two entries, while an empty result adds the one placeholder item.
        /// </summary>
        private void _getPlugins()
        {
            string[] plugs = PluginEnumerator.GetPlugins(MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"]));
            if (plugs.Length == 0)
            {
                ListBoxItem i = new ListBoxItem();
                i.Content = "No plugins found";
                ListOceanPlugins.Items.Add(i);
            }
            else
            {
                foreach (string plug in plugs)
                {
                    ListBoxItem i = new ListBoxItem();
                    i.Content = plug;
                    ListOceanPlugins.Items.Add(i);
                }
            }
        }
    }
}
