/*
 * Lists older product installers and starts the matching setup.exe from a folder beside the
 * running executable. On load it picks a PDF icon for the screen DPI and sets the Exit and Back
 * buttons. Back returns to the product selection page, and Exit logs and closes the window. Any
 * failure to start a setup is caught and ignored, so a missing folder shows no message.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleUI;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace PipesimAggrBdleWpfV2.Pages {
    /// <summary>
    /// Interaction logic for PageSelectPipesim.xaml
    /// </summary>
    public partial class PageSelectPipesim : UserControl, IPage {

        public PageSelectPipesim() {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageSelectPipesim_Loaded);
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e) {
            MainWindow.Engine.Log(LogLevel.Standard, "UI: On Select Pipesim page. Click 'Next'.");
            MainWindow.Close();
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e) {
            this.MainWindow.ShowPage(MainWindow.pageSelectProduct);
            return true;
        }

        private void PageSelectPipesim_Loaded(object sender, RoutedEventArgs e) {
                        
            // Screens below 120 DPI, such as the common 96, get the 92dpi icon; screens at 120 DPI
            // or above get the 120dpi icon.
            if (this.MainWindow.DPI < 120) {
                this.ImgPdfWhatsNew.Source = new BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-92dpi.png", UriKind.Relative));
            }
            else {
                this.ImgPdfWhatsNew.Source = new BitmapImage(new Uri("/PipesimAggrBdleWpfV2;component/Images/pdf-120dpi.png", UriKind.Relative));
            }

            MainWindow.setActionButtonText("_Exit");
            MainWindow.setOptionButtonText("_Back");
            MainWindow.canClose = true;
        }

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        #region Events

        private string GetAppPath() {
            // Returns the folder of the running executable, normally without a trailing separator,
            // so callers append a path that starts with a backslash.
            return System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        }

        private void btn2012_2_64bit_Click(object sender, RoutedEventArgs e) {

            try {

                // For an executable in D:\Media this starts D:\Media\Pipesim 2012.4x64\setup.exe.
                // The other two buttons differ only in the folder name.
                System.Diagnostics.Process.Start(GetAppPath() + @"\Pipesim 2012.4x64\setup.exe");

            }
            catch { }
        }

        private void btn2012_2_32bit_Click(object sender, RoutedEventArgs e) {
            try {

                System.Diagnostics.Process.Start(GetAppPath() + @"\Pipesim 2012.4x86\setup.exe");

            }
            catch { }
        }



        private void btn2014_1_64bit_Click(object sender, RoutedEventArgs e) {
            try {

                System.Diagnostics.Process.Start(GetAppPath() + @"\Pipesim 2017.1x64\setup.exe");

            }
            catch { }
        }

        #endregion
    }
}
