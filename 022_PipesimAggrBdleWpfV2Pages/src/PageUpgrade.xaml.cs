/*
 * Runs the upgrade prompt. On load it sets the engine's InstallDocs variable to 1, allows closing
 * and labels the option button Cancel. The action click fills in the success page's text, switches
 * to the progress page and asks the engine to plan an install. The option click marks the window
 * canceled and closes it. The found-version and critical-stop texts can be set from any thread
 * through setters that pass the work to the UI dispatcher.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using PipesimAggrBdleWpfV2;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageUpgrade.xaml
    /// </summary>
    public partial class PageUpgrade : UserControl, IPage, OFMBundleMain.IUpgradePage
    {
        #region Constructors
        public PageUpgrade()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageUpgrade_Loaded);
        }
#endregion

        #region IPage Members

        public string PageTitle { get; set; }
        public BundleWindow MainWindow{ get; set; }

        #endregion

        private void PageUpgrade_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 1;

            MainWindow.canClose = true;

            // Initialise options.
            MainWindow.setOptionButtonText("_Cancel");

            // Assigned in Loaded, so this overwrites any title the parent set before the page
            // loaded.
            PageTitle = "Upgrading...";
        }

        #region Event handlers

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // Flags the cancel on the window before closing it.
            MainWindow.Canceled = true;
            MainWindow.Close();
            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.Log(LogLevel.Standard, "UI user click: Upgrade");

			// The success text is set before planning starts, so it is already in place when the
			// success page is shown later.
			MainWindow.pageSuccess.SetSuccessText("All specified components have been upgraded.");

			MainWindow.ShowProgressPage(this, new PipesimBundleInterface.ShowPageEventArgs());

			// Planning runs only after the progress page has been requested, so the UI switches
			// pages before the engine begins the install.
			MainWindow.Engine.Plan(LaunchAction.Install);

			return true;
        }
        #endregion

        delegate void setTextDelegate(string text);
        public void SetUpgradeText(string text)
        {
            Dispatcher.Invoke(new setTextDelegate(setUpgradeText), text);
        }

        public void SetCriticalStopText(string text)
        {
            // Passes the update to the UI thread like SetUpgradeText, but fills the critical-stop
            // text block instead of the version label.
            Dispatcher.Invoke(new setTextDelegate(setCriticalStop), text);
        }

        private void setUpgradeText(string text)
        {
            FoundVersion.Content = text;
        }

        private void setCriticalStop(string text)
        {
            //Show critical stop message
            labelCriticalPipFound.Text = text;
        }
    }
}
