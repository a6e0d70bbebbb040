/*
 * Second navigation step, where the user starts the current product setup or a Python toolkit
 * installer, each from a folder beside the running executable. Back returns to the option page,
 * and Exit logs and closes the window. Before launching, the product button reads the .NET
 * Framework release number from the registry. If the number is too low, it writes a log line,
 * shows a warning box and stops. The toolkit installer is started elevated through the shell, and
 * its failures are logged instead of shown.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using Microsoft.Win32;
using PipesimBundleUI;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace PipesimAggrBdleWpfV2.Pages {
    /// <summary>
    /// Interaction logic for PageSelectProduct.xaml
    /// </summary>
    public partial class PageSelectProduct : UserControl, IPage {

        public PageSelectProduct() {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageSelectProduct_Loaded);
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e) {
            MainWindow.Engine.Log(LogLevel.Standard, "UI: On Select Product. Click 'Next'.");
            MainWindow.Close();
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e) {
            this.MainWindow.ShowPage(MainWindow.pageSelectOption);
            return true;
        }

        private void PageSelectProduct_Loaded(object sender, RoutedEventArgs e) {
            MainWindow.setActionButtonText("_Exit");
            MainWindow.setOptionButtonText("_Back");
            MainWindow.canClose = true;
        }

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        #region Events

        private string GetAppPath() {
            return System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        }

        private void btnStingray_Click(object sender, RoutedEventArgs e) {

            try {

                // The framework check runs before the setup is launched, and any exception thrown
                // by the check or the launch is caught by the empty catch below.
                if (!IsDotNetFramework480OrHigherInstalled()) {
                    MainWindow.Engine.Log(LogLevel.Standard, "You need to install .NET Framework 4.8 or higher to proceed with the installation.");
                    MessageBox.Show("You need to install .NET Framework 4.8 or higher to proceed with the installation.", "Installation", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // Uses the same path scheme as the other setup buttons: GetAppPath plus a
                // subfolder and setup.exe.
                System.Diagnostics.Process.Start(GetAppPath() + @"\Pipesim 2026.2x64\setup.exe");

            }
            catch { }
        }

        private void btnPythonToolkit_Click(object sender, RoutedEventArgs e) {

            try {

                // Specify the path to the EXE file
                string exePath = System.IO.Path.Combine(GetAppPath(), @"PythonToolkit\PythonToolkitInstallTool.exe");

                // Check if the file exists before starting the process
                if (!System.IO.File.Exists(exePath)) {
                    // A missing installer is reported both in the engine log and in an error box,
                    // and nothing is started.
                    MainWindow.Engine.Log(LogLevel.Standard, "The Pipesim Python Toolkit installer is not part of this installation.");
                    MessageBox.Show("The Pipesim Python Toolkit installer is not part of this installation.", "File Not Found", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Create a ProcessStartInfo object
                var startInfo = new System.Diagnostics.ProcessStartInfo
                {
                    FileName = exePath, // Path to the EXE file
                    UseShellExecute = true, // Required to set the "RunAs" verb
                    Verb = "runas" // Request administrative privileges
                };

                // Start the process
                System.Diagnostics.Process.Start(startInfo);

            }
            catch (Exception ex) {
                // Catches a declined elevation prompt or any other failed start, and writes the
                // message only to the engine log.
                MainWindow.Engine.Log(LogLevel.Standard, "An error occurred: " + ex.Message);
            }

        }


        private bool IsDotNetFramework480OrHigherInstalled() {
            const string subKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\";

            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(subKey)) {
                // The null-conditional treats a missing key and a missing Release value the same
                // way: both count as not installed.
                if (ndpKey?.GetValue("Release") == null) {
                    return false;
                }

                // Release is read a second time and cast to int, then logged before the
                // comparison. For example, 528039 returns false, while 528040 or above returns
                // true.
                int releaseKey = (int)ndpKey.GetValue("Release");
                this.MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, $".NET Framework version: {releaseKey}");

                // Check for .NET Framework 4.8 or higher (Release >= 528040)
                return releaseKey >= 528040;
            }
        }

        #endregion
    }


}
