/*
 * The page shown for an upgrade. On load it sets the engine's InstallDocs numeric variable to 1,
 * allows closing, labels the option button Cancel and sets the title. The command button logs the
 * choice, fills in the success page's text, switches to the progress page and asks the engine to
 * plan an Install action. The retry button acts as Cancel. The two text setters marshal updates
 * onto the UI thread so background workers can use them.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PipesimBundleInterface;

namespace PipesimBundleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageUpgrade.xaml
    /// </summary>
    public partial class PageUpgrade : UserControl, IPage, OFMBundleMain.IUpgradePage
    {

        public string PageTitle
        {
            get;
            set;
        }

        public BundleWindow MainWindow { get; set; }

        public PageUpgrade()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageUpgrade_Loaded);
        }

        private void PageUpgrade_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 1;
            MainWindow.canClose = true;
            MainWindow.setOptionButtonText("_Cancel");
            PageTitle = "Upgrading...";
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // Canceled is set before Close, so the flag is already true while the window closes.
            MainWindow.Canceled = true;
            MainWindow.Close();
            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI user click: Upgrade");
            // The success text is filled in before planning starts, so it is already in place when
            // the success page loads.
            MainWindow.pageSuccess.SetSuccessText("All specified components have been upgraded.");
            MainWindow.ShowProgressPage(this, new PipesimBundleInterface.ShowPageEventArgs());
            // The upgrade is planned with the Install launch action.
            MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Install);
            return true;
        }

        private delegate void setTextDelegate(String text);

        public void SetUpgradeText(string text)
        {
            this.Dispatcher.Invoke(new setTextDelegate(setUpgradeText), text);
        }

        public void SetCriticalStopText(string text)
        {
            // Invoke blocks the calling thread until the critical-stop text has been applied on
            // the UI thread.
            this.Dispatcher.Invoke(new setTextDelegate(setCriticalStop), text);
        }

        //Done to enable calling these methods from background worker thread.
        private void setUpgradeText(string text)
        {
            FoundVersion.Content = text;
        }

        private void setCriticalStop(string text)
        {
            labelCriticalPipFound.Text = text;
        }
    }
}
