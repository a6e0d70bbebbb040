using System.Windows;
using AllaRix;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;
using OFMBundleMain;
using ValdeLia.Pages;

namespace ValdeLia
{
    /// <summary>
    /// The installer window that 015's BundleMain creates from ValdeLia.dll, its default UI:
    /// the install wizard (welcome, licence, hardware check, setup type), the pages of an
    /// installed product, progress and the outcomes.
    /// </summary>
    public class BundleWindow : BundleWindowBase<IPage, ShowPageEventArgs>, IMainWindow
    {
        private readonly AllaRix.Taskbar.TaskBar taskbar = new AllaRix.Taskbar.TaskBar();

        public PageWelcome pageWelcome = new PageWelcome();
        public PageLicenseTerms pageLicense = new PageLicenseTerms();
        public PageHwTest pageHwTest = new PageHwTest();
        public PageSetupType pageSetupType = new PageSetupType();
        public PageSelectLocation pageSelectPath = new PageSelectLocation();
        public PageCustom pageOFMCustom = new PageCustom();
        public PageOFMServerPath pageOFMServerPath = new PageOFMServerPath();
        public PageShortcuts pageOFMShortcuts = new PageShortcuts();
        public PageProgress pageProgress = new PageProgress();
        public PageSuccess pageSuccess = new PageSuccess();
        private readonly PageFailed pageFailed = new PageFailed();
        private readonly PageFailedMessage pageFailedMessage = new PageFailedMessage();
        private readonly PageFileInUse pageFileInUse = new PageFileInUse();
        private readonly PageInstalled pageInstalled = new PageInstalled();
        private readonly PageInstalledPlugins pageInstalledPlugins = new PageInstalledPlugins();
        private readonly PageUpgrade pageUpgrade = new PageUpgrade();
        private readonly PageRebootLater pageRebootLater = new PageRebootLater();
        private readonly PageHelp pageHelp = new PageHelp();

        /// <summary>
        /// Modifying an installed product picks the setup type and features again.
        /// </summary>
        public IPage pageModify;

        public BundleWindow(Engine engine)
            : base(engine)
        {
            SetSteps(pageWelcome, pageLicense, pageHwTest, pageSetupType);
            pageModify = pageSetupType;
            pages = new PageSet { Welcome = pageWelcome, License = pageLicense, SelectFolder = pageSelectPath, Hardware = pageHwTest, Installed = pageInstalled, InstalledPlugins = pageInstalledPlugins, Success = pageSuccess, Reboot = pageRebootLater, Help = pageHelp, Progress = pageProgress, Failed = pageFailed, FailedMessage = pageFailedMessage, FileInUse = pageFileInUse, RebootLater = pageRebootLater, Upgrade = pageUpgrade };
            taskbar.InitTaskbar();
            foreach (IPage page in new IPage[] { pageWelcome, pageLicense, pageHwTest, pageSetupType, pageSelectPath, pageOFMCustom, pageOFMServerPath, pageOFMShortcuts, pageProgress, pageSuccess, pageFailed, pageFailedMessage, pageFileInUse, pageInstalled, pageInstalledPlugins, pageUpgrade, pageRebootLater, pageHelp })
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

        public override void SetProgressBar(int percent)
        {
            base.SetProgressBar(percent);
            taskbar.SetProgressValue(percent, 100, this);
        }
    }
}
