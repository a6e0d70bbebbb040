/*
 * Lets the user choose an install folder and options, then starts the install. On load it seeds
 * engine variables, fills the checkboxes and version radio buttons from engine values, and hides
 * options on an x86 platform. From then on the checkbox and radio handlers write each choice
 * straight back to the engine's numeric or string variables. Editing the folder reruns a
 * free-space check that can blank the Install button. Install normalizes the optimization state,
 * reads the environment for the app-metrics flag, shows the progress page and asks the engine to
 * plan an install, while Back returns to the license page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using WF=System.Windows.Forms;
using System.IO;
using PipesimBundleUI;
using System.Globalization;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleInterface;

namespace PipesimBundleWpfV2.Pages
{
    public partial class PageSelectLocation : UserControl, IPage
    {
        /// <summary>
        /// Environment variable read on Install; the value true, in any letter case, turns on the
        /// app-metrics flag.
        /// </summary>
        private const string PIPESIM_FEAT_APPMETRICS = "PIPESIM_FEAT_APPMETRICS";
        /// <summary>
        /// Single delegate type for Dispatcher.Invoke, shared by both checkbox setters because each
        /// takes one bool.
        /// </summary>
        private delegate void OptimazationDelegate(bool Enable);

        #region Localization
        public string PageTitle { get; set; }
        #endregion

        public BundleWindow MainWindow { get; set; }

        public PageSelectLocation()
        {
            InitializeComponent();
            Loaded += PageSelectLocation_Loaded;
        }

        /// <summary>
        /// Marshals to the UI thread; setting IsChecked also fires the checkbox's Checked or
        /// Unchecked handler, which writes the optimization state back to the engine.
        /// </summary>
        public void EnableOptimazation(bool Enable)
        {
            Dispatcher.Invoke(new OptimazationDelegate(_EnableOptimazation), new object[] { Enable });
        }

        void _EnableOptimazation(bool Enable)
        {
            this.chkPipesimOptimization.IsChecked = Enable;
        }

        public void EnableDeskShortcut(bool Enable)
        {
            Dispatcher.Invoke(new OptimazationDelegate(_EnableDeskShortcut), new object[] { Enable });
        }

        void _EnableDeskShortcut(bool Enable)
        {
            this.chkDesktopShortcut.IsChecked = Enable;
        }

        #region IPage Members

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // Runs first so the app-metrics flag, reset to 0 on load, can be raised to 1 before
            // planning.
            UpdateInstallAppMetricsFromEnvironment();

            MainWindow.setOptionButtonText(string.Empty);
            // The optimization variable holds 0 or 1 as an engine value, and 2 or 3 once the
            // checkbox has written it (2 off, 3 on). Here 2 is folded to 0 and 3 to 1, so planning
            // sees only 0 or 1; e.g. checking the box stores 3, and Install turns it into 1.
            if (MainWindow.Engine.NumericVariables["PipesimOptimization"] == 2)
                MainWindow.Engine.NumericVariables["PipesimOptimization"] = 0;
            else if (MainWindow.Engine.NumericVariables["PipesimOptimization"] == 3)
                MainWindow.Engine.NumericVariables["PipesimOptimization"] = 1;

            // The progress page is put up before Plan, so progress and messages from the engine
            // have a page to land on.
            MainWindow.setHeaderLabel("Installing...");
            MainWindow.ShowProgressPage(this, new ShowPageEventArgs());

            MainWindow.Engine.Log(LogLevel.Standard, "UI: Select location page. Click 'Install'.");
            MainWindow.Engine.Plan(LaunchAction.Install);
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // Back goes to the license page without undoing any variables already written from
            // this page.
            MainWindow.ShowPage(MainWindow.pageLicense);
            return true;
        }

        #endregion IPage Members

        void PageSelectLocation_Loaded(object sender, RoutedEventArgs e)
        {
            // These run on every load, so the app-metrics flag always restarts at 0 and only
            // UpdateInstallAppMetricsFromEnvironment can raise it.
            MainWindow.Engine.NumericVariables["InstallDelfiAuthorizer"] = 1;
            MainWindow.Engine.NumericVariables["INSTALLAPPMETRICS"] = 0;

            SetIntersectRadioNames();

            // The button text is set before the folder text below, because setting the folder
            // fires the free-space check, which may blank the Install text again; in the reverse
            // order Install would reappear despite a warning.
            MainWindow.setActionButtonText("_Install");
            MainWindow.setOptionButtonText("_Back");
            MainWindow.canClose = true;
          
            // FormatString expands bracketed engine variables; when the folder variable is null, a
            // default path under the program files folder is used instead.
            textInstallLocation.Text = MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"] ?? @"[ProgramFilesFolder]\Schlumberger\Pipesim");
            this.btnSelectFolder.Height = textInstallLocation.Height;

            // 0 and 2 show unchecked and 1 and 3 show checked; any other value leaves the checkbox
            // unchanged.
            long m_state = MainWindow.Engine.NumericVariables["PipesimOptimization"];
            if (m_state == 0)
                EnableOptimazation(false);
            if (m_state == 1)
                EnableOptimazation(true);
            if (m_state == 2)
                EnableOptimazation(false);
            if (m_state == 3)
                EnableOptimazation(true);

            // Only 0 and 1 are mapped; any other value leaves the checkbox unchanged.
            long deskTop = MainWindow.Engine.NumericVariables["DesktopShortCut"];
            if (deskTop == 1)
                EnableDeskShortcut(true);
            if (deskTop == 0)
                EnableDeskShortcut(false);
            // The docs checkbox is set only when the engine defines that variable.
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallDocs"))
                this.chkInstallDocs.IsChecked = MainWindow.Main.engine.NumericVariables["InstallDocs"] == 1;


            // These run last so that the x86 rules override the states loaded above.
            HideThePipesimOptimization();
            HideTheDocs();
        }


        /// <summary>
        /// Only an x86 platform, in any letter case, collapses the docs checkbox, and its checked
        /// state and engine value are left as they are. A missing or empty platform value changes
        /// nothing.
        /// </summary>
        private void HideTheDocs()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string SelectedPlatform = MainWindow.Engine.StringVariables["InstallerPlatform"];
                if (string.IsNullOrEmpty(SelectedPlatform)) return;
                if (SelectedPlatform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.chkInstallDocs.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// On x86 the checkbox is hidden but keeps its layout space. If it was checked, clearing it
        /// fires the Unchecked handler, which stores 2, and Install later folds that to 0.
        /// </summary>
        private void HideThePipesimOptimization()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string SelectedPlatform = MainWindow.Engine.StringVariables["InstallerPlatform"];
                if (string.IsNullOrEmpty(SelectedPlatform)) return;
                if (SelectedPlatform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    this.chkPipesimOptimization.Visibility = Visibility.Hidden;
                    this.chkPipesimOptimization.IsChecked = false;
                }
            }
        }

        private void SelectLocation_Click(object sender, RoutedEventArgs e)
        {
            // Folder picker from the WinForms library; its description names the window title when
            // one is set.
            WF.FolderBrowserDialog dialog = new WF.FolderBrowserDialog();

            var windowTitle = MainWindow.Engine.StringVariables["WindowTitle"];
            if (!string.IsNullOrEmpty(windowTitle))
                dialog.Description = string.Format(CultureInfo.CurrentCulture, "Install {0} to:", windowTitle);
            // Only an existing folder confirmed with OK replaces the text, which in turn reruns
            // the free-space check.
            if (dialog.ShowDialog() == WF.DialogResult.OK && Directory.Exists(dialog.SelectedPath))
            {
                textInstallLocation.Text = dialog.SelectedPath;
            }
        }

        private void outOfDiskSpace()
        {


            // CheckForAvailableSpace returns a warning for the path, empty when the space is
            // enough; trimming makes whitespace alone count as no warning.
            string warning = MainWindow.Main.CheckForAvailableSpace(textInstallLocation.Text).Trim();
            if (string.IsNullOrEmpty(warning))
            {
                // No warning: collapse the label, restore the larger top margin and bring back the
                // Install text.
                border.Margin = new Thickness(0, 20, 0, 0);
                OutOfDiskSpaceLabel.Content = string.Empty;
                OutOfDiskSpaceLabel.Visibility = Visibility.Collapsed;
                MainWindow.setActionButtonText("_Install");
            }
            else
            {
                // Warning: show it, shrink the top margin to make room, and blank the Install
                // text.
                border.Margin = new Thickness(0, 5, 0, 0);
                OutOfDiskSpaceLabel.Content = warning;
                OutOfDiskSpaceLabel.Visibility = Visibility.Visible;
                MainWindow.setActionButtonText(string.Empty);
            }
        }

        private void textInstallLocation_TextChanged(object sender, TextChangedEventArgs e)
        {
            outOfDiskSpace();
        }
        void chkPipesimOptimization_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.NumericVariables["PipesimOptimization"] = 3; //installed
        }
        void chkPipesimOptimization_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.NumericVariables["PipesimOptimization"] = 2; // not installed
        }
        void chkDesktopShortcut_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["DesktopShortCut"] = 1;
        }

        void chkDesktopShortcut_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["DesktopShortCut"] = 0;
        }

        void chkInstallDocs_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] =1;
        }

        void chkInstallDocs_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 0;
        }

        /// <summary>
        /// The two radios are kept mutually exclusive by hand: checking one unchecks the other and
        /// stores the first word of its label as the chosen version.
        /// </summary>
        void Intersect1_Checked(object sender, RoutedEventArgs e)
        {

            Intersect2.IsChecked = false;
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect1Accel.Text.Replace("_", string.Empty));
        }
        void Intersect2_Checked(object sender, RoutedEventArgs e)
        {

            Intersect1.IsChecked = false;
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect2Accel.Text.Replace("_", string.Empty));
        }

        /// <summary>
        /// Returns the text up to the first space with underscores removed, e.g. "12.3 Beta" gives
        /// "12.3"; text without a space comes back whole.
        /// </summary>
        private string getStartRadioText(string text)
        {

            if (!text.Contains(" "))
                return text.Replace("_", string.Empty);

            return text.Split(' ')[0].Replace("_",string.Empty);
        }

        private void SetIntersectRadioNames()
        {
            // Radio labels come from engine strings when those are defined, otherwise they keep
            // their current text.
            if (MainWindow.Engine.StringVariables.Contains("Intersect1"))
                Intersect1Accel.Text = MainWindow.Engine.StringVariables["Intersect1"];

            if (MainWindow.Engine.StringVariables.Contains("Intersect2"))
                Intersect2Accel.Text = MainWindow.Engine.StringVariables["Intersect2"];

            // The stored version checks whichever label starts with it, with underscores removed
            // and case ignored. Checking fires the Checked handler, which rewrites the version to
            // that label's first word, e.g. a stored "12" with the label "12.3 Beta" becomes
            // "12.3". If both labels match, checking the second unchecks the first. A missing or
            // blank version hides both radios.
            if (MainWindow.Engine.StringVariables.Contains("IXVersion"))
            {
                string ixVersion = MainWindow.Engine.StringVariables["IXVersion"];
                if (ixVersion.Trim().Length > 0)
                {
                    if (Intersect1Accel.Text.Replace("_", string.Empty).StartsWith(ixVersion, StringComparison.OrdinalIgnoreCase))
                        Intersect1.IsChecked = true;
                    if (Intersect2Accel.Text.Replace("_", string.Empty).StartsWith(ixVersion, StringComparison.OrdinalIgnoreCase))
                        Intersect2.IsChecked = true;
                }
                else
                {
                    Intersect1.Visibility = Visibility.Hidden;
                    Intersect2.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                Intersect1.Visibility = Visibility.Hidden;
                Intersect2.Visibility = Visibility.Hidden;
            }
        }

        private void UpdateInstallAppMetricsFromEnvironment()
        {
            MainWindow.Engine.Log(LogLevel.Standard, "Checking environment for INSTALLAPPMETRICS ...");
            // Either a true feature variable or a matching DNS domain turns the flag on; otherwise
            // it stays at the 0 set on load.
            bool installAppMetrics = (IsVariableTrue(PIPESIM_FEAT_APPMETRICS) || IsVelrorenEnv());

            if (installAppMetrics)
            {
                MainWindow.Engine.Log(LogLevel.Standard, "Setting INSTALLAPPMETRICS to 1 from Environment.");
                MainWindow.Engine.NumericVariables["INSTALLAPPMETRICS"] = 1;
            }
        }

        private static bool IsVariableTrue(string envName)
        {
            // Only the word true in any letter case counts, so "1" or "yes" do not; a missing
            // variable yields an empty string, which gives false.
            return "true" == GetEnvironmentVariable(envName)?.ToLower();
        }

        private static bool IsVelrorenEnv()
        {
            // Any exception while reading the variable is treated as no match.
            try
            {
                string dnsDomain = GetEnvironmentVariable("USERDNSDOMAIN");
                // Compares the user's DNS domain with one fixed domain name, ignoring case.
                return String.Equals("DIR.VELROREN.COM", dnsDomain, StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        private static string GetEnvironmentVariable(string variableName)
        {
            // User scope is checked first, then machine, then process, and the first non-empty
            // value wins; if no scope has one, an empty string is returned rather than null.
            var targets = new[] { EnvironmentVariableTarget.User, EnvironmentVariableTarget.Machine, EnvironmentVariableTarget.Process };

            foreach (var target in targets)
            {
                string value = Environment.GetEnvironmentVariable(variableName, target);
                if (!string.IsNullOrEmpty(value))
                {
                    return value;
                }
            }

            return string.Empty;
        }
       
    }
}
