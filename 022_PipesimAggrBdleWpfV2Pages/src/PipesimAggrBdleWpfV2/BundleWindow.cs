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
    /// This bundle has no hardware page: its NVIDIA page is the first page, and setup starts over.
    /// </summary>
    public class BundleWindow : BundleWindowBase<IPage, ShowPageEventArgs>, IMainWindow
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
            pages = new PageSet { Welcome = pageSelectOption, License = pageLicense, SelectFolder = pageSelectPath, Hardware = pageSelectOption, Installed = pageInstalled, InstalledPlugins = pageInstalledPlugins, Success = pageSuccess, Reboot = pageReboot, Help = pageHelp, Progress = pageProgress, Failed = pageFailed, FailedMessage = pageFailedMessage, FileInUse = pageFileInUse, RebootLater = pageRebootLater, Upgrade = pageUpgrade };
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

        protected override bool CommandButton(IPage page, object sender, RoutedEventArgs e) => page.CommandButton_Click(sender, e);

        protected override bool RetryButton(IPage page, object sender, RoutedEventArgs e) => page.RetryButton_Click(sender, e);

        protected override object Tag(ShowPageEventArgs e) => e.Tag;
    }
}
