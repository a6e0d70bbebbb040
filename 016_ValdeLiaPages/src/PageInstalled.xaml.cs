/*
 * Page for an existing installation, offering uninstall, repair and modify. Uninstall and repair
 * set MainWindow.Main.BundleState, switch to the progress page, prepare the success text, then ask
 * the engine to plan the matching LaunchAction; modify only shows pageModify. On loading, the
 * header takes this page's PageTitle. HideModifyButton lets other threads change the button row
 * through the dispatcher.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;


using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageInstalled.xaml
    /// </summary>
    public partial class PageInstalled : UserControl, IPage
    {
        #region Constructor
        public PageInstalled()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageInstalled_Loaded);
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
        #region Interface
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Closes the bundle window and returns true.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }
        #endregion

        void PageInstalled_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Cancel");
            MainWindow.setOptionButtonText(String.Empty);

            MainWindow.setHeaderLabel(PageTitle);
            MainWindow.canClose = true;
        }

        /// <summary>
        /// BundleState becomes Uninstall before the branch and stays so even when the plugins page
        /// is shown instead. With no plugins under the formatted InstallFolder path, the bundle is
        /// planned for uninstall at once; with one or more, the choice moves to the
        /// installed-plugins page.
        /// </summary>
        private void btnUninstall_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.BundleState = AllaRix.States.Uninstall;                        

            // has any components been installed?
            if (AllaRix.PluginEnumerator.GetPlugins(MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"])).Length == 0)
            {
                MainWindow.ShowProgressPage(this, null);

                MainWindow.setActionButtonText("_Cancel");
                MainWindow.setHeaderLabel("Uninstalling...");

                MainWindow.pageSuccess.SetSuccessText("All specified components have been uninstalled.");
                // The three guide buttons are collapsed only on this path; repair leaves them as
                // they are.
                MainWindow.pageSuccess.btnInstallationGuide.Visibility = Visibility.Collapsed;
                MainWindow.pageSuccess.btnLanguageGuide.Visibility = Visibility.Collapsed;
                MainWindow.pageSuccess.btnReleaseNotes.Visibility = Visibility.Collapsed;

                MainWindow.Engine.Plan(LaunchAction.Uninstall);
            }
            else
            {
                MainWindow.ShowInstalledPluginsPage();
            }

        }

        /// <summary>
        /// Sets BundleState to Modify and plans a Repair without any plugin check; the progress
        /// page title is set after ShowProgressPage.
        /// </summary>
        private void btnRepair_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.BundleState = AllaRix.States.Modify;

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

        #endregion

        #region Methods
        private delegate void BoolDelegate(bool hide);

        /// <summary>
        /// Dispatcher.Invoke runs the change synchronously on the page's UI thread, so a worker
        /// thread can call this and returns once the buttons are updated.
        /// </summary>
        public void HideModifyButton(bool hide)
        {
            Dispatcher.Invoke(new BoolDelegate(hideModifyButton), hide);
        }

        void hideModifyButton(bool hide)
        {
            // When hidden, Uninstall and Repair each get 11 units on their facing sides, a 22-unit
            // gap. When shown, Uninstall keeps 5 on its right and Repair 5 on both sides.
            if (hide)
            {
                btnModify.Visibility = Visibility.Collapsed;
                btnUninstall.Margin = new Thickness(0, 0, 11, 0);
                btnRepair.Margin = new Thickness(11, 0, 0, 0);
            }
            else
            {
                btnModify.Visibility = Visibility.Visible;
                btnUninstall.Margin = new Thickness(0, 0, 5, 0);
                btnRepair.Margin = new Thickness(5, 0, 5, 0);
            }                
        }
        #endregion

    }    
}
