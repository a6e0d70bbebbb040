/*
 * Asks for the OFM server folder and accepts it when it holds an Ofm.exe whose major version
 * matches the engine's ProductYear. On acceptance it stores the folder as both InstallFolder and
 * WorkstationPath and moves to the shortcuts page. On load it mirrors the engine's OFMOptimization
 * and InstallDocs variables into two check boxes and hides them for an x86 installer platform. The
 * check box and radio handlers write straight back to engine variables, so the engine holds the
 * choices between visits. The browse button fills the path box from a folder dialog.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

namespace ValdeLia.Pages
{
    public partial class PageOFMServerPath : System.Windows.Controls.UserControl, IPage
    {
        public PageOFMServerPath()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageOFMServerPath_Loaded);
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            String strOfmLoc = textInstallLocation.Text + "\\Ofm.exe";

            // True when the path could be probed, including when access was refused; see
            // DirectoryVisible.
            Boolean badPath = DirectoryVisible(strOfmLoc);

            // Null when File.Exists finds no file, which leaves the check below to badPath alone.
            // Example: a file with FileMajorPart 14 against a ProductYear of "2015" compares "14"
            // with "2015" as strings and blocks.
            FileVersionInfo thisFile = File.Exists(strOfmLoc) ? FileVersionInfo.GetVersionInfo(strOfmLoc) : null;

            // Blocks when the file's major version differs from "ProductYear", or when the file
            // cannot be read and the path is not visible.
            if (thisFile != null ? thisFile.FileMajorPart.ToString() != MainWindow.Engine.StringVariables["ProductYear"] : badPath == false)
            {
                labelOFMServerEXE.Content = "OFM " + MainWindow.Engine.StringVariables["ProductYear"] + " does not exist at specified location";
            }
            else
            {
                labelOFMServerEXE.Content = "";
                MainWindow.Engine.StringVariables["InstallFolder"] = textInstallLocation.Text;
                MainWindow.Engine.StringVariables["WorkstationPath"] = textInstallLocation.Text;
                
                // The check box handlers store 3 (checked) or 2 (unchecked); confirming here turns
                // them into 1 or 0. Leaving by the retry button skips this, so 2 or 3 can remain,
                // and Loaded still reads them as unchecked or checked.
                if (MainWindow.Engine.NumericVariables["OFMOptimization"] == 2)
                    MainWindow.Engine.NumericVariables["OFMOptimization"] = 0;

                if (MainWindow.Engine.NumericVariables["OFMOptimization"] == 3)
                    MainWindow.Engine.NumericVariables["OFMOptimization"] = 1;

                MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Select OFM Server Location page. Click 'Next'.");
                MainWindow.ShowPage(MainWindow.pageOFMShortcuts);
            }
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowPage(MainWindow.pageSetupType);
            return true;
        }

        private void PageOFMServerPath_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Next");
            MainWindow.setOptionButtonText("_Back");
            MainWindow.canClose = true;

            labelOFMServerEXE.Content = "";
            Int64 DesktopShortCut;
            // Holds the OFMOptimization value: 0 and 2 clear the box, 1 and 3 set it, and any
            // other value leaves the box as it is.
            DesktopShortCut = MainWindow.Engine.NumericVariables["OFMOptimization"];

            if (DesktopShortCut == 0)
                EnableOptimazation(false);

            if (DesktopShortCut == 1)
                EnableOptimazation(true);

            if (DesktopShortCut == 2)
                EnableOptimazation (false);

            if (DesktopShortCut == 3)
                EnableOptimazation(true);

            // Should the docs be installed ?
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallDocs") == true)
            {
                // InstallDocs is read only when the engine defines it; 1 checks the box and every
                // other value clears it.
                Int64 QuickShortCut = MainWindow.Main.engine.NumericVariables["InstallDocs"];
                this.chkInstallDocs.IsChecked = QuickShortCut == 1 ? true : false;
            }


            // These run after the boxes are set from the engine, so on x86 the optimisation box
            // ends hidden and unchecked whatever the engine held.
            HideTheOFMOptimization();
            HideTheDocs();
        }

        /// <summary>
        /// Collapses the docs box, so it takes no layout space, when InstallerPlatform equals x86
        /// in any letter case; a missing or empty value leaves it shown. Unlike the optimisation
        /// box it is not unchecked.
        /// </summary>
        private void HideTheDocs()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                String InstallerPlatform = MainWindow.Engine.StringVariables["InstallerPlatform"];
                if (string.IsNullOrEmpty(InstallerPlatform)) return;

                if (InstallerPlatform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.chkInstallDocs.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Uses the same x86 test as HideTheDocs but sets Hidden, which keeps the box's layout
        /// space, and also clears the box.
        /// </summary>
        private void HideTheOFMOptimization()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                String InstallerPlatform = MainWindow.Engine.StringVariables["InstallerPlatform"];
                if (string.IsNullOrEmpty(InstallerPlatform)) return;

                if (InstallerPlatform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.chkOFMOptimization.Visibility = System.Windows.Visibility.Hidden;
                    this.chkOFMOptimization.IsChecked = false;
                }
            }
        }

        #region IPage Implementation
        #region IPage Members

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

        #endregion
        #endregion

        private delegate void OptimazationDelegate(bool Enable);
        /// <summary>
        /// Dispatcher.Invoke runs the setter on the page's UI thread and waits for it, so this can
        /// be called from any thread.
        /// </summary>
        public void EnableOptimazation(bool Enable)
        {
            this.Dispatcher.Invoke(new OptimazationDelegate(_EnableOptimazation), new object[] { Enable });
        }

        private void _EnableOptimazation(bool Enable)
        {
            this.chkOFMOptimization.IsChecked = Enable;
        }

        private void SelectLocation_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog browser = new FolderBrowserDialog();

            string strProductName = MainWindow.Engine.StringVariables["WindowTitle"];
            if (!String.IsNullOrEmpty(strProductName))
            {
                browser.Description = String.Format(CultureInfo.CurrentCulture, "Install {0} to:", strProductName);
            }

            // The text box changes only on OK with a folder that exists; cancelling leaves the
            // typed path as it was.
            if (browser.ShowDialog() == DialogResult.OK && Directory.Exists (browser.SelectedPath) )
            {
                textInstallLocation.Text = browser.SelectedPath;
            }

        }

        public void textInstallLocation_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Probes the path with File.GetAccessControl: success or UnauthorizedAccessException gives
        /// true, while any other exception, such as for a missing file, gives false.
        /// </summary>
        private bool DirectoryVisible(string path)
        {
            try
            {
                File.GetAccessControl(path);
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return true;
            }
            catch
            {
                return false;
            }
        }

		private void chkOFMOptimization_Checked(object sender, RoutedEventArgs e)
		{
			MainWindow.Engine.NumericVariables["OFMOptimization"] = 3;
		}

		private void chkOFMOptimization_Unchecked(object sender, RoutedEventArgs e)
		{
			MainWindow.Engine.NumericVariables["OFMOptimization"] = 2;
		}

        private void chkInstallDocs_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 1;
        }

        private void chkInstallDocs_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 0;
        }

        /// <summary>
        /// The two Intersect boxes act as a pair: checking one unchecks the other, and IXVersion
        /// takes the first word of that box's accelerator text without underscores.
        /// </summary>
        private void Intersect1_Checked(object sender, RoutedEventArgs e)
        {
            Intersect2.IsChecked = false;
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect1Accel.Text.Replace("_", ""));
        }

        private void Intersect2_Checked(object sender, RoutedEventArgs e)
        {
            Intersect1.IsChecked = false;
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect2Accel.Text.Replace("_", ""));
        }

        /// <summary>
        /// Returns the text before the first space, with underscores removed; for example "a_b c"
        /// gives "ab", and text with no space comes back whole, minus underscores.
        /// </summary>
        private String getStartRadioText(String text)
        {
            if (!text.Contains(" ")) return text.Replace("_", "");
            return text.Split(' ')[0].Replace("_", "");
        }

        /// <summary>
        /// Returns quietly until MainWindow and its Engine are set, and writes InstallAllUsers only
        /// if the engine already defines it, so the handler never creates the variable.
        /// </summary>
        private void InstallWindowsUser_Checked(object sender, RoutedEventArgs ea)
        {
            if (MainWindow == null) return;
            if (MainWindow.Engine == null) return;
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallAllUsers"))
                MainWindow.Main.engine.NumericVariables["InstallAllUsers"] = 0;  // install just for current users
        }

        private void InstallAllUsers_Checked(object sender, RoutedEventArgs ea)
        {
            if (MainWindow == null) return;
            if (MainWindow.Engine == null) return;
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallAllUsers"))
                MainWindow.Main.engine.NumericVariables["InstallAllUsers"] = 1;  // install for all users
        }
    }
}
