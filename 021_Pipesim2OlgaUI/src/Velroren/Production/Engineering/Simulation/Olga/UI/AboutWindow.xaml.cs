/*
 * Fills the About dialog with the operating system's bitness and the running assembly's version as
 * soon as the window is built.
 */
using System;
using System.Windows;

namespace Velroren.Production.Engineering.Simulation.Olga.UI
{
    using System.Reflection;
    using System.Globalization;

    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        // Constructor and other methods of the AboutWindow class

        public AboutWindow()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which creates the text boxes it writes to.
            this.SetVersionNumber();
        }

        private void SetVersionNumber()
        {
            OperatingSystem winOsVersion = Environment.OSVersion;

            this.platformTextBox.Text = "Platform: " + this.GetOSArchitecture().ToString(CultureInfo.InvariantCulture) + "-bit";

            // If the assembly has no version, this shows just "Version: ".
            this.versionTextBox.Text = "Version: " + Assembly.GetExecutingAssembly().GetName().Version?.ToString();
        }

        private int GetOSArchitecture()
        {
            string pa = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            // Any non-empty value not starting with "x86" (case-insensitive), such as "AMD64",
            // counts as 64-bit.
            if (!string.IsNullOrEmpty(pa) &&
                string.Compare(pa, 0, "x86", 0, 3, true) != 0)
              return 64;

            // A missing or empty variable also gives 32.
            return 32;
        }
    }
}
