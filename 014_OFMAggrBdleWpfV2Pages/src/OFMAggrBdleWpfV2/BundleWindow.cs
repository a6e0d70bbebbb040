using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using AllaRix;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;
using OFMBundleMain;
using OFMBundleMain.Devices;
using OFMAggrBdleWpfV2.Pages;

namespace OFMAggrBdleWpfV2
{
    /// <summary>
    /// The installer window that 015's BundleMain creates from OfmAggrBdleWpfV2.dll when
    /// ValdeLia.dll can't be had: the aggregate bundle, whose pages start the separate product
    /// setups, with the licence and hardware check, the pages of an installed product, progress
    /// and the outcomes.
    /// </summary>
    public class BundleWindow : BundleWindowBase<IPage>, IMainWindow
    {
        public PageSelectOption pageSelectOption = new PageSelectOption();
        public PageSelectProduct pageSelectProduct = new PageSelectProduct();
        private readonly PageSelectOFM pageSelectOFM = new PageSelectOFM();
        public PageLicenseTerms pageLicense = new PageLicenseTerms();
        private readonly PageLicenseOverView pageLicenseOverView = new PageLicenseOverView();
        private readonly PageHwTest pageHwTest = new PageHwTest();
        public PageProgress pageProgress = new PageProgress();
        public PageSuccess pageSuccess = new PageSuccess();
        private readonly PageFailed pageFailed = new PageFailed();
        private readonly PageFailedMessage pageFailedMessage = new PageFailedMessage();
        private readonly PageFileInUse pageFileInUse = new PageFileInUse();
        private readonly PageInstalled pageInstalled = new PageInstalled();
        private readonly PageInstalledPlugins pageInstalledPlugins = new PageInstalledPlugins();
        private readonly PageRebootLater pageRebootLater = new PageRebootLater();
        private readonly PageHelp pageHelp = new PageHelp();

        /// <summary>
        /// Modifying an installed product picks the products again.
        /// </summary>
        public IPage pageModify;

        public BundleWindow(Engine engine)
            : base(engine)
        {
            SetSteps(pageLicense, pageHwTest, pageSelectOption);
            pageModify = pageSelectOption;
            foreach (IPage page in new IPage[] { pageSelectOption, pageSelectProduct, pageSelectOFM, pageLicense, pageLicenseOverView, pageHwTest, pageProgress, pageSuccess, pageFailed, pageFailedMessage, pageFileInUse, pageInstalled, pageInstalledPlugins, pageRebootLater, pageHelp })
            {
                page.MainWindow = this;
            }

            Loaded += (sender, e) =>
            {
                pageLicense.LoadRtfDoc(Main.GetAssemblyLocation("SoftwareUseAgreement.rtf"));
                CheckHardware();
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

        public void ShowNvidiaPage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageHwTest);
        }

        public void ShowRebootPage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageRebootLater);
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
            ShowPage(pageSelectProduct);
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
        /// An upgrade is an install over the found version: after the licence overview it plans the
        /// install. A critical stop ends on the failed page instead.
        /// </summary>
        public void ShowUpgradePage(string foundVersionText, string errorCriticalStop, bool doCriticalStop)
        {
            if (doCriticalStop)
            {
                PageFailedSetPageTitle(foundVersionText);
                PageFailedSetDialogText(errorCriticalStop);
                ShowPage(pageFailed);
                return;
            }

            ShowPage(pageLicenseOverView);
            setHeaderLabel(foundVersionText);
        }

        public void ShowUninstallPage(object sender, ShowPageEventArgs e)
        {
            ShowPage(pageInstalled);
        }

        public void SetProgressBar(int percent)
        {
            pageProgress.SetProgress(percent);
        }

        public void ShowProgressMessage(string message)
        {
            pageProgress.SetMessage(message);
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

        /// <summary>
        /// Fills the hardware page before it is shown: an operating system below Windows 7 stops
        /// setup, no NVIDIA driver is a warning.
        /// </summary>
        private void CheckHardware()
        {
            string osMessage = OFMBundleMain.Devices.OperatingSystem.IsOperatingSystemOk();
            if (osMessage.Length == 0)
            {
                pageHwTest.setOsOk(null, System.Environment.OSVersion.VersionString);
            }
            else
            {
                pageHwTest.setOsError(osMessage, osMessage);
            }

            pageHwTest.setMemoryOk(null, string.Format(CultureInfo.CurrentCulture, "{0} GB", Memory.GetTotalPhysicalMemory()));

            string driver;
            int major, minor;
            if (GraphicCards.NvidiaGetDriverVersion(out driver, out major, out minor))
            {
                pageHwTest.setGraphicsOk(null, driver);
            }
            else
            {
                pageHwTest.setGraphicsWarning(driver, "No NVIDIA graphics driver found");
            }
        }
    }
}
