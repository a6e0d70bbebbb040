/*
 * Lists the plugins found in the bundle's install folder and, from its IPage command handler,
 * starts a full uninstall. On loading, it sets the header and action button, marks the window
 * closable and fills the list box. The list comes from PluginEnumerator.GetPlugins, called with
 * the engine-formatted InstallFolder variable.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

using AllaRix;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageInstalledPlugins.xaml
    /// </summary>
    public partial class PageInstalledPlugins : UserControl, IPage
    {
        #region Constructor
        public PageInstalledPlugins()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageInstalledPlugins_Loaded);
        }
        #endregion

        #region Properties
        public string PageTitle { get; set; }

        public BundleWindow MainWindow
        {
            get;
            set;
        }
        #endregion

        #region EventHandlers
        void PageInstalledPlugins_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText(String.Empty);
            MainWindow.setActionButtonText("_Uninstall");

            MainWindow.setHeaderLabel("Installed plugins");
            MainWindow.canClose = true;

            getPlugins();
        }
        #endregion

        #region Methods

        #region Interface
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Shows the progress page, sets the uninstall success text, then plans
        /// LaunchAction.Uninstall for the whole bundle and returns true.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // lets uninstall
            MainWindow.ShowProgressPage(this, null);
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(string.Empty);

            MainWindow.setHeaderLabel("Uninstalling");
            MainWindow.pageSuccess.SetSuccessText("All specified components have been uninstalled.");

            MainWindow.Engine.Plan(LaunchAction.Uninstall);
            return true;
        }

        #endregion

        private delegate void RunMethodDelegate();
        /// <summary>
        /// Loaded already runs on the UI thread, so Dispatcher.Invoke here executes _getPlugins
        /// immediately and synchronously.
        /// </summary>
        private void getPlugins()
        {            
            Dispatcher.Invoke(new RunMethodDelegate(_getPlugins));
        }

        /// <summary>
        /// Each plugin string becomes one ListBoxItem, in enumeration order. An empty result
        /// instead adds a single No plugins found item and returns early. Items are appended to
        /// whatever the list already holds.
        /// </summary>
        private void _getPlugins()
        {
            string[] plugins = PluginEnumerator.GetPlugins(MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"]));

            // has any components been installed?
            if (plugins.Length == 0)
            {
                ListBoxItem newItem = new ListBoxItem();
                newItem.Content = "No plugins found";

                ListOceanPlugins.Items.Add(newItem);
                return;                
            }
            
            foreach (string plugin in plugins)
            {
                ListBoxItem newItem = new ListBoxItem();
                newItem.Content = plugin;

                ListOceanPlugins.Items.Add(newItem);
            }

        }
        #endregion
    }
}
