/*
 * Upgrade page: it shows the found version and any critical-stop message, both settable from other
 * threads, and lets the user choose whether docs are installed through the InstallDocs engine
 * variable. The command button sets the success page's text, switches to the progress page, then
 * asks the engine to plan an install. On x86 the docs option is collapsed.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageUpgrade.xaml
    /// </summary>
    public partial class PageUpgrade : System.Windows.Controls.UserControl, IPage, OFMBundleMain.IUpgradePage
    {
        public string PageTitle
        {
            get;
            set;
        }

        public BundleWindow MainWindow
        {
            get;
            set;
        }

        public PageUpgrade()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageUpgrade_Loaded);
        }
        
        private void PageUpgrade_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.canClose = true;
            PageTitle = "Upgrading...";

            // The checkbox follows InstallDocs only if the variable exists; a change raises
            // Checked or Unchecked, which write the same 1 or 0 back.
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallDocs"))
            {
                chkInstallDocs.IsChecked = MainWindow.Main.engine.NumericVariables["InstallDocs"] == 1;
            }

            HideTheDocs();
        }

        private void HideTheDocs()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string platform = MainWindow.Engine.StringVariables["InstallerPlatform"];

                if (string.IsNullOrEmpty(platform))
                    return;//Well... <sigh>

                if (platform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))//32bit
                {
                    // Collapsed rather than Hidden, so the box takes no layout space; its checked
                    // state and InstallDocs stay as they are.
                    this.chkInstallDocs.Visibility = Visibility.Collapsed;
                }
            }

        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            return false;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.Log(LogLevel.Verbose, "UI user click: Upgrade");
            // Success text is set before planning begins, so the success page already has the
            // upgrade wording when it is shown.
            MainWindow.pageSuccess.SetSuccessText("All specified components have been upgraded.");
            MainWindow.ShowProgressPage(this, new ShowPageEventArgs());
            // The upgrade is planned as LaunchAction.Install; Engine.Plan starts planning without
            // waiting for its result.
            MainWindow.Engine.Plan(LaunchAction.Install);
            return true;
        }
        private delegate void setTextDelegate(string text);
        /// <summary>
        /// Both setters go through Dispatcher.Invoke, so code off the UI thread can update the
        /// labels; each call blocks until the update is done.
        /// </summary>
        public void SetUpgradeText(string text)
        {
            Dispatcher.Invoke(new setTextDelegate(setUpgradeText), new object[] { text });
        }

        public void SetCriticalStopText(string text)
        {
            Dispatcher.Invoke(new setTextDelegate(setCriticalStop), new object[] { text });
        }

        private void setUpgradeText(string text)
        {
            FoundVersion.Content = text;
        }

        private void setCriticalStop(string text)
        {
            labelCriticalPipFound.Text = text;
        }

        private void chkInstallDocs_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 1;
        }

        private void chkInstallDocs_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 0;
        }
    }
}
