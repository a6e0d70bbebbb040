/*
 * Lets the user choose the install folder and set optimization, desktop shortcut, docs and version
 * options, storing each choice in the bundle engine's numeric or string variables. On Loaded, the
 * page reads engine variables to fill the folder box, set the optimization checkbox and pre-select
 * a version radio, then hides the optimization box on x86. Any change to the folder text re-runs a
 * disk space check. That check either shows a warning and blanks the action button, or restores
 * its Next label. Next converts the optimization flag back from its edited value and moves on to
 * the shortcuts page.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleInterface;
using System.Resources;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageSelectLocation.xaml
    /// </summary>
    public partial class PageSelectLocation : System.Windows.Controls.UserControl, IPage
    {
        public string PageTitle
        {
            get;
            set;
        }

        public BundleWindow MainWindow
        {
            get;
            set;
        }

        /// <summary>
        /// Setup waits for Loaded because the constructor does not set MainWindow, and every setup
        /// step needs it.
        /// </summary>
        public PageSelectLocation()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageSelectLocation_Loaded);
        }

        /// <summary>
        /// The checkbox handlers store 3 for checked and 2 for unchecked; this turns them into 1
        /// and 0. For example, ticking the box and pressing Next leaves OFMOptimization at 1, while
        /// a stored 0 or 1 is left untouched.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // This page does not have Option button, should it get clicked anyway, back up 1 OFM Optimization state and just do totally nothing else.
            if (MainWindow.Engine.NumericVariables["OFMOptimization"] == 2)
            {
                MainWindow.Engine.NumericVariables["OFMOptimization"] = 0;
            }
            else if (MainWindow.Engine.NumericVariables["OFMOptimization"] == 3)
            {
                MainWindow.Engine.NumericVariables["OFMOptimization"] = 1;
            }
            MainWindow.Engine.Log(LogLevel.Verbose, "UI: Select location page. Click 'Next'.");
            MainWindow.ShowPage(MainWindow.pageOFMShortcuts);
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowPage(MainWindow.pageSetupType);
            return true;
        }

        private delegate void OptimazationDelegate(bool Enable);
        /// <summary>
        /// May be called off the UI thread: Dispatcher.Invoke runs the setter on the page's UI
        /// thread and blocks until it finishes.
        /// </summary>
        public void EnableOptimazation(bool Enable)
        {
            Dispatcher.Invoke(new OptimazationDelegate(_EnableOptimazation), new object[] { Enable });
        }
        private void _EnableOptimazation(bool Enable)
        {
            // A change here raises Checked or Unchecked, whose handlers overwrite OFMOptimization
            // with 3 or 2.
            chkOFMOptimization.IsChecked = Enable;
        }

        private void PageSelectLocation_Loaded(object sender, RoutedEventArgs e)
        {
            // Version radios are set up first; checking one here already writes IXVersion through
            // its Checked handler.
            SetIntersectRadioNames();
            MainWindow.setActionButtonText("_Next");
            MainWindow.setOptionButtonText("_Back");
            MainWindow.canClose = true;
            // Assigning Text raises TextChanged, so the disk space check also runs for the initial
            // folder; if InstallFolder is unset, FormatString expands a default path containing a
            // bracketed property instead.
            textInstallLocation.Text = MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"] ?? "[ProgramFilesFolder]\\Fennovik\\OFM");
            btnSelectFolder.Height = textInstallLocation.Height;

            //Initialize OFM Optimization checkbox
            long OO = MainWindow.Engine.NumericVariables["OFMOptimization"];
            // Values 1 and 3 check the box, 0 and 2 uncheck it, and any other value leaves it as
            // it was. Because of the handlers, a stored 1 becomes 3 if the box was unchecked
            // before.
            if (OO == 0)
                EnableOptimazation(false);
            if (OO == 1)
                EnableOptimazation(true);
            if (OO == 2)
                EnableOptimazation(false);
            if (OO == 3)
                EnableOptimazation(true);
            // Runs after the checkbox setup, so on x86 this rule wins over the stored flag.
            HideTheOFMOptimization();
            HideTheDocs();
        }

        private void HideTheDocs()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string platform = MainWindow.Engine.StringVariables["InstallerPlatform"];

                if (string.IsNullOrEmpty(platform))
                    return;//Well... <sigh>

                if (platform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))//32bit
                {
                    //Shouldn't ever get down this path...
                }
            }

        }

        private void HideTheOFMOptimization()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string platform = MainWindow.Engine.StringVariables["InstallerPlatform"];

                if (string.IsNullOrEmpty(platform))
                    return;//Well... <sigh>

                if (platform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))//32bit
                {
                    //You can't have a checked item that is hidden, breaks logic
                    this.chkOFMOptimization.Visibility = Visibility.Hidden;
                    // If the box was checked, this raises Unchecked, which stores 2 in
                    // OFMOptimization.
                    this.chkOFMOptimization.IsChecked = false;
                }
            }
        }

        private void SelectLocation_Click(object sender, RoutedEventArgs e)
        {
            // The prompt includes WindowTitle only when that variable is non-empty.
            System.Windows.Forms.FolderBrowserDialog browser = new System.Windows.Forms.FolderBrowserDialog();
            string windowTitle = MainWindow.Engine.StringVariables["WindowTitle"];
            if (!String.IsNullOrEmpty(windowTitle))
            {
                browser.Description = String.Format(System.Globalization.CultureInfo.CurrentCulture, "Install {0} to:", windowTitle);
            }
            // A cancelled dialog or a path that doesn't exist leaves the box unchanged; an
            // accepted path raises TextChanged and so the disk check.
            if (browser.ShowDialog() == System.Windows.Forms.DialogResult.OK && System.IO.Directory.Exists(browser.SelectedPath))
            {
                textInstallLocation.Text = browser.SelectedPath;
            }

        }

        private void outOfDiskSpace()
        {
            // An empty result after trimming counts as enough space; any other text is shown as
            // the warning.
            string OutOfDiskSpace = MainWindow.Main.CheckForAvailableSpace(textInstallLocation.Text).Trim();

            if (string.IsNullOrEmpty(OutOfDiskSpace))
            {
                border.Margin = new Thickness(0, 20, 0, 0);
                OutOfDiskSpaceLabel.Content = string.Empty;
                OutOfDiskSpaceLabel.Visibility = Visibility.Collapsed;
                MainWindow.setActionButtonText("_Next");
            }
            else
            {
                border.Margin = new Thickness(0, 5, 0, 0);
                OutOfDiskSpaceLabel.Content = OutOfDiskSpace;
                OutOfDiskSpaceLabel.Visibility = Visibility.Visible;
                // While the warning shows, the action button text is cleared; it returns to Next
                // only when a later path passes the check.
                MainWindow.setActionButtonText(string.Empty);
            }
        }

        private void textInstallLocation_TextChanged(object sender, TextChangedEventArgs e)
        {
            outOfDiskSpace();
        }

        // AIO-8999
        private void chkOFMOptimization_Checked(object sender, RoutedEventArgs e)
        {
            // 3 and 2 mark a choice made on this page; CommandButton_Click later turns them into 1
            // and 0.
            MainWindow.Engine.NumericVariables["OFMOptimization"] = 3;
        }

        // AIO-8999
        private void chkOFMOptimization_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.NumericVariables["OFMOptimization"] = 2;
        }

        private void chkDesktopShortcut_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["DesktopShortCut"] = 1;
        }

        private void chkDesktopShortcut_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["DesktopShortCut"] = 0;
        }

        private void chkInstallDocs_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 1;
        }

        private void chkInstallDocs_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 0;
        }

        private void Intersect1_Checked(object sender, RoutedEventArgs e)
        {
            // The two radios are kept exclusive by hand: checking either one clears the other.
            Intersect2.IsChecked = false;
            // Stores only the label's first word without underscores, e.g. label V_2 Release gives
            // IXVersion V2.
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect1Accel.Text.Replace("_", ""));
        }

        private void Intersect2_Checked(object sender, RoutedEventArgs e)
        {
            Intersect1.IsChecked = false;
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect2Accel.Text.Replace("_", ""));
        }

        private string getStartRadioText(string text)
        {
            // Text without a space is returned whole; otherwise only the part before the first
            // space is kept, e.g. "A B C" gives "A".
            if (!text.Contains(" ")) { return text.Replace("_", ""); }
            return text.Split(' ')[0].Replace("_", "");
        }

        private void SetIntersectRadioNames()
        {
            if (MainWindow.Engine.StringVariables.Contains("Intersect1"))
            {
                // Labels come from the Intersect1 and Intersect2 variables when present; otherwise
                // the XAML text stays.
                Intersect1Accel.Text = MainWindow.Engine.StringVariables["Intersect1"];
            }
            if (MainWindow.Engine.StringVariables.Contains("Intersect2"))
            {
                Intersect2Accel.Text = MainWindow.Engine.StringVariables["Intersect2"];
            }
            if (MainWindow.Engine.StringVariables.Contains("IXVersion"))
            {
                string ixTest = MainWindow.Engine.StringVariables["IXVersion"];
                if (ixTest.Trim().Length > 0)//is there anything here at all?
                {
                    // Pre-selects by case-insensitive prefix match against IXVersion. If both
                    // labels match, Intersect2 ends up checked, because its handler clears
                    // Intersect1. Checking also rewrites IXVersion to the label's first word, e.g.
                    // IXVersion v2 with label V2 Release becomes V2.
                    if (Intersect1Accel.Text.Replace("_", "").StartsWith(ixTest, StringComparison.OrdinalIgnoreCase))
                    {
                        Intersect1.IsChecked = true;
                    }
                    if (Intersect2Accel.Text.Replace("_", "").StartsWith(ixTest, StringComparison.OrdinalIgnoreCase))
                    {
                        Intersect2.IsChecked = true;
                    }
                }
                else
                {
                    //hide both buttons
                    Intersect1.Visibility = Visibility.Hidden;
                    Intersect2.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                //hide both buttons
                Intersect1.Visibility = Visibility.Hidden;
                Intersect2.Visibility = Visibility.Hidden;
            }
        }

    }
}
