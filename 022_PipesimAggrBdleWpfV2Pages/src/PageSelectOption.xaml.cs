/*
 * Start page of the bundle UI, with links to the product website, the release notes and the
 * install guide, and a button that moves on to product selection. On load it sets the Exit action,
 * clears the option button text and copies PageTitle into the window header. The Exit button logs
 * and closes the window.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleUI;
using System.Windows;
using System.Windows.Controls;

namespace PipesimAggrBdleWpfV2.Pages {
    /// <summary>
    /// Interaction logic for PageSelectOption.xaml
    /// </summary>
    public partial class PageSelectOption : UserControl, IPage {

        public PageSelectOption() {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageSelectOption_Loaded);
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e) {
            MainWindow.Engine.Log(LogLevel.Standard, "UI: On Select Option page. Click Next.");
            MainWindow.Close();
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e) {
            // The option button text is empty on this page, and the retry handler returns false
            // without doing anything.
            return false;
        }

        private void PageSelectOption_Loaded(object sender, RoutedEventArgs e) {
            MainWindow.setActionButtonText("_Exit");
            MainWindow.setOptionButtonText(string.Empty);
            MainWindow.setHeaderLabel(this.PageTitle);
            MainWindow.canClose = true;
        }

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        #region Events

        private void btnViewWebsite_Click(object sender, RoutedEventArgs e) {
            System.Diagnostics.Process.Start("https://www.vendor.example/products/pipesim");

        }

        private void btnViewReleaseNotes_Click(object sender, RoutedEventArgs e) {
            var bm = MainWindow.Main;
            // Both document buttons get a path from Main.GetAssemblyLocation for a fixed file name
            // and pass that path to ShowDocument.
            AllaRix.EmbeddedDocs.ShowDocument(bm.GetAssemblyLocation("release_notes.pdf"));
        }

        private void btnViewInstallGuide_Click_1(object sender, RoutedEventArgs e) {
            var bm = MainWindow.Main;
            AllaRix.EmbeddedDocs.ShowDocument(bm.GetAssemblyLocation("License and Installation Guide.pdf"));
        }

        private void btnInstallProducts_Click_1(object sender, RoutedEventArgs e) {
            // Navigates to the shared pageSelectProduct instance held by the window; that page's
            // Back button returns here.
            MainWindow.ShowPage(this.MainWindow.pageSelectProduct);
        }


        #endregion

    }
}
