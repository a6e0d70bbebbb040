using System.Windows;
using AllaRix;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;
using OFMBundleMain;
using OFMAggrBdleWpfV2.Pages;

namespace OFMAggrBdleWpfV2
{
    /// <summary>
    /// The installer window that 015's BundleMain creates from OfmAggrBdleWpfV2.dll when
    /// ValdeLia.dll can't be had: the aggregate bundle, whose pages start the separate product
    /// setups, with the licence and hardware check, the pages of an installed product, progress
    /// and the outcomes.
    /// </summary>
    public class BundleWindow : BundleWindowBase<IPage, ShowPageEventArgs>, IMainWindow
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
            pages = new PageSet { Welcome = pageSelectOption, License = pageLicense, SelectFolder = pageSelectProduct, Hardware = pageHwTest, Installed = pageInstalled, InstalledPlugins = pageInstalledPlugins, Success = pageSuccess, Reboot = pageRebootLater, Help = pageHelp, Progress = pageProgress, Failed = pageFailed, FailedMessage = pageFailedMessage, FileInUse = pageFileInUse, RebootLater = pageRebootLater };
            foreach (IPage page in new IPage[] { pageSelectOption, pageSelectProduct, pageSelectOFM, pageLicense, pageLicenseOverView, pageHwTest, pageProgress, pageSuccess, pageFailed, pageFailedMessage, pageFileInUse, pageInstalled, pageInstalledPlugins, pageRebootLater, pageHelp })
            {
                page.MainWindow = this;
            }

            Loaded += (sender, e) =>
            {
                pageLicense.LoadRtfDoc(Main.GetAssemblyLocation("SoftwareUseAgreement.rtf"));
                CheckHardware(pageHwTest);
                // BundleMain's detection waits for this before it picks the first page.
                Main.SetupOk = true;
            };
        }

        public IBundleMain Main { get; set; }

        protected override bool CommandButton(IPage page, object sender, RoutedEventArgs e) => page.CommandButton_Click(sender, e);

        protected override bool RetryButton(IPage page, object sender, RoutedEventArgs e) => page.RetryButton_Click(sender, e);

        protected override object Tag(ShowPageEventArgs e) => e.Tag;

        /// <summary>
        /// An upgrade is an install over the found version: after the licence overview it plans the
        /// install. A critical stop ends on the failed page instead.
        /// </summary>
        public override void ShowUpgradePage(string foundVersionText, string errorCriticalStop, bool doCriticalStop)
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
    }
}
