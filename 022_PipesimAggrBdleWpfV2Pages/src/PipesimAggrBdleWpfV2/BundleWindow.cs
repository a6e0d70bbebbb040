using System.Collections.Generic;
using System.Windows;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleInterface;
using OFMBundleMain;
using PipesimAggrBdleWpfV2.Pages;
using PipesimBundleUI;

namespace PipesimAggrBdleWpfV2
{
    /// <summary>
    /// The window of the Engineering aggregate bundle, for a bootstrapper application that loads
    /// PipesimAggrBdleWpfV2.dll and creates PipesimAggrBdleWpfV2.BundleWindow with its engine, as
    /// 015's BundleMain does for its own windows; that host is not in the repo.
    /// </summary>
    public class BundleWindow : BundleWindowBase<IPage>, IMainWindow
    {
        public PageSelectOption pageSelectOption = new PageSelectOption();
        public PageSelectProduct pageSelectProduct = new PageSelectProduct();
        private readonly PageSelectPipesim pageSelectPipesim = new PageSelectPipesim();
        private readonly PageSelectLocation pageSelectPath = new PageSelectLocation();
        public PageLicenseTerms pageLicense = new PageLicenseTerms();
        private readonly PageLicenseOverView pageLicenseOverView = new PageLicenseOverView();
        public PageModify pageModify = new PageModify();
        public PageProgress pageProgress = new PageProgress();
        public PageSuccess pageSuccess = new PageSuccess();
        private readonly PageFailed pageFailed = new PageFailed();
        private readonly PageFailedMessage pageFailedMessage = new PageFailedMessage();
        private readonly PageFileInUse pageFileInUse = new PageFileInUse();
        private readonly PageInstalled pageInstalled = new PageInstalled();
        private readonly PageInstalledPlugins pageInstalledPlugins = new PageInstalledPlugins();
        private readonly PageUpgrade pageUpgrade = new PageUpgrade();
        private readonly PageReboot pageReboot = new PageReboot();
        private readonly PageRebootLater pageRebootLater = new PageRebootLater();
        private readonly PageHelp pageHelp = new PageHelp();

        public BundleWindow(Engine engine)
            : base(engine)
        {
            SetSteps(pageSelectOption, pageLicense, pageSelectProduct);
            foreach (IPage page in new IPage[] { pageSelectOption, pageSelectProduct, pageSelectPipesim, pageSelectPath, pageLicense, pageLicenseOverView, pageModify, pageProgress, pageSuccess, pageFailed, pageFailedMessage, pageFileInUse, pageInstalled, pageInstalledPlugins, pageUpgrade, pageReboot, pageRebootLater, pageHelp })
            {
                page.MainWindow = this;
            }

            Loaded += (sender, e) =>
            {
                pageLicense.LoadRtfDoc(Main.GetAssemblyLocation("SoftwareUseAgreement.rtf"));
                // BundleMain's detection waits for this before it picks the first page.
                Main.SetupOk = true;
            };
        }

        public IBundleMain Main { get; set; }

        protected override bool CommandButton(IPage page, object sender, RoutedEventArgs e)
        {
            return page.CommandButton_Click(sender, e);
        }

        protected override bool RetryButton(IPage page, object sender, RoutedEventArgs e)
        {
            return page.RetryButton_Click(sender, e);
        }

        public void ShowInstalledPluginsPage()
        {
            ShowPage(pageInstalledPlugins);
        }

        public void ShowPages(bool installed)
        {
            ShowPage(installed ? (IPage)pageInstalled : pageSelectOption);
        }

        /// <summary>
        /// This bundle has no hardware page: setup starts over.
        /// </summary>
        public void ShowNvidiaPage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageSelectOption);
        }

        public void ShowRebootPage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageReboot);
        }

        /// <summary>
        /// A tag marks a reboot asked for before the install ran: setup is then scheduled to start
        /// again after the reboot.
        /// </summary>
        public void ShowRebootLaterPage(object sender, ShowPageEventArgs e)
        {
            pageRebootLater.AddBundleToScheduler = e.Tag != null;
            ShowPage(pageRebootLater);
        }

        public void ShowDonePage(bool success, IList<string> logFiles, string lastErrorMessage)
        {
            if (success)
            {
                ShowPage(pageSuccess);
            }
            else
            {
                ShowFailedPage(this, new ShowPageEventArgs(), logFiles, lastErrorMessage);
            }
        }

        public void ShowDonePage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageSuccess);
        }

        public void ShowWelcomePage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageSelectOption);
        }

        public void ShowLicensePage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageLicense);
        }

        public void ShowSelectFolderPage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageSelectPath);
        }

        public void ShowProgressPage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageProgress);
        }

        public void ShowFailedPage(object sender, ShowPageEventArgs e, IList<string> logFiles, string lastReceivedError)
        {
            pageFailed.setErrorLogFileList(logFiles);
            // An empty error keeps the text that PageFailedSetDialogText gave.
            if (!string.IsNullOrEmpty(lastReceivedError))
            {
                pageFailed.SetErrorText(lastReceivedError);
            }

            ShowPage(pageFailed);
        }

        public void ShowFilesInUsePage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageFileInUse);
        }

        public void ShowStartupPage()
        {
            ShowPage(pageHelp);
        }

        /// <summary>
        /// A critical stop leaves the page without its Upgrade button.
        /// </summary>
        public void ShowUpgradePage(string foundVersionText, string errorCriticalStop, bool doCriticalStop)
        {
            pageUpgrade.SetUpgradeText(foundVersionText);
            pageUpgrade.SetCriticalStopText(errorCriticalStop);
            setHeaderLabel("Upgrade");
            setActionButtonText(doCriticalStop ? string.Empty : "_Upgrade");
            setOptionButtonText(string.Empty);
            ShowPage(pageUpgrade);
        }

        public void ShowUninstallPage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageInstalled);
        }

        public void SetProgressBar(int percent)
        {
            pageProgress.setProgressBar(percent);
        }

        public void ShowProgressMessage(string message)
        {
            pageProgress.SetProgressMessage(message);
        }

        public void PageFailedSetPageTitle(string text)
        {
            pageFailed.SetHeaderText(text);
        }

        public void PageFailedSetDialogText(string text)
        {
            pageFailed.SetErrorText(text);
        }

        public void PageFileInUseSetErrorMessage(string fileInUseText)
        {
            pageFileInUse.SetErrorText(fileInUseText);
        }

        public void ShowErrorRetryPage(string errorMessage)
        {
            pageFailedMessage.SetErrorText(errorMessage);
            ShowPage(pageFailedMessage);
        }
    }
}
