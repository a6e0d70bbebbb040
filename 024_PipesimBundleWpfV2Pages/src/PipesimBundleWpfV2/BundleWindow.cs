using System.Windows;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleInterface;
using OFMBundleMain;
using PipesimBundleWpfV2.Pages;
using PipesimBundleUI;

namespace PipesimBundleWpfV2
{
    /// <summary>
    /// The window of the Engineering bundle, for a bootstrapper application that loads
    /// PipesimBundleWpfV2.dll and creates PipesimBundleWpfV2.BundleWindow with its engine, as
    /// 015's BundleMain does for its own windows; that host is not in the repo.
    /// This bundle has no hardware page: its NVIDIA page is the first page, and setup starts over.
    /// </summary>
    public class BundleWindow : BundleWindowBase<IPage, ShowPageEventArgs>, IMainWindow
    {
        public PageWelcome pageWelcome = new PageWelcome();
        private readonly PageSelectOption pageSelectOption = new PageSelectOption();
        public PageSelectProduct pageSelectProduct = new PageSelectProduct();
        public PageSelectPipesim pageSelectPipesim = new PageSelectPipesim();
        public PageSelectLocation pageSelectPath = new PageSelectLocation();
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
            SetSteps(pageWelcome, pageLicense, pageSelectPath);
            pages = new PageSet { Welcome = pageWelcome, License = pageLicense, SelectFolder = pageSelectPath, Hardware = pageWelcome, Installed = pageInstalled, InstalledPlugins = pageInstalledPlugins, Success = pageSuccess, Reboot = pageReboot, Help = pageHelp, Progress = pageProgress, Failed = pageFailed, FailedMessage = pageFailedMessage, FileInUse = pageFileInUse, RebootLater = pageRebootLater, Upgrade = pageUpgrade };
            foreach (IPage page in new IPage[] { pageWelcome, pageSelectOption, pageSelectProduct, pageSelectPipesim, pageSelectPath, pageLicense, pageLicenseOverView, pageModify, pageProgress, pageSuccess, pageFailed, pageFailedMessage, pageFileInUse, pageInstalled, pageInstalledPlugins, pageUpgrade, pageReboot, pageRebootLater, pageHelp })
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

        protected override bool CommandButton(IPage page, object sender, RoutedEventArgs e) => page.CommandButton_Click(sender, e);

        protected override bool RetryButton(IPage page, object sender, RoutedEventArgs e) => page.RetryButton_Click(sender, e);

        protected override object Tag(ShowPageEventArgs e) => e.Tag;
    }
}
