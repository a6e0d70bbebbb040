/*
 * Collects install options in the bootstrapper engine's variables and then starts planning the
 * install. On load it fills the install folder, the Intersect radio labels and the checkboxes from
 * engine variables, then hides the optimization and docs options when InstallerPlatform is x86.
 * Each checkbox and radio handler writes its state straight back to an engine variable, so those
 * variables always follow the UI. Editing the folder reruns the disk-space check, which shows or
 * clears an error and enables or blanks the Install button. Install maps the working
 * PipesimOptimization values to final ones, shows the progress page and calls
 * Plan(LaunchAction.Install).
 */
#region

using System;
using System.Linq;
using System.Windows;
using PipesimBundleInterface;
using System.Windows.Forms;
using System.Windows.Controls;
using Label = System.Windows.Controls.Label;
using Microsoft.Tools.WindowsInstallerXml;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

#endregion

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    ///     Interaction logic for PageSelectLocation.xaml
    /// </summary>
    public partial class PageSelectLocation : IPage
    {
        /// <summary>
        /// One bool delegate type serves both checkbox setters for use with Dispatcher.Invoke.
        /// </summary>
        private delegate void OptimazationDelegate(bool Enable);

        public PageSelectLocation()
        {
            InitializeComponent();

            Loaded += PageSelectLocation_Loaded;
        }

        #region IPage Members

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText(string.Empty);

            // The checkbox handlers store 3 for checked and 2 for unchecked. Here those values
            // become 1 and 0. A value already at 0 or 1, meaning the box never changed, is left as
            // it is. For example, unchecking the box sets 2, which becomes 0.
            if (MainWindow.Engine.NumericVariables["PipesimOptimization"] == 2)
            {
                MainWindow.Engine.NumericVariables["PipesimOptimization"] = 0;
            }
            else if (MainWindow.Engine.NumericVariables["PipesimOptimization"] == 3)
            {
                MainWindow.Engine.NumericVariables["PipesimOptimization"] = 1;
            }
            
            
            MainWindow.setHeaderLabel("Installing...");
            // The progress page is shown before the engine is asked to plan the install.
            MainWindow.ShowProgressPage(this, new ShowPageEventArgs());
            MainWindow.Engine.Log(LogLevel.Standard, "UI: Select location page. Click 'Install'.");
            MainWindow.Engine.Plan(LaunchAction.Install);                        
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Close();
            return true;
        }

        #endregion

        private void PageSelectLocation_Loaded(object sender, RoutedEventArgs e)
        {
            SetIntersectRadioNames();
            MainWindow.setActionButtonText("_Install");
            MainWindow.setOptionButtonText("_Cancel");
            MainWindow.canClose = true;
            // A null InstallFolder falls back to a default path. FormatString expands bracketed
            // variable references such as [ProgramFilesFolder]. Setting Text raises TextChanged,
            // which runs the disk-space check once at load.
            textInstallLocation.Text = MainWindow.Engine.FormatString(MainWindow.Engine.StringVariables["InstallFolder"] ?? @"[ProgramFilesFolder]\Schlumberger\Pipesim");
            // Matches the browse button's height to the text box.
            btnSelectFolder.Height = textInstallLocation.Height;

            // Values 1 and 3 check the box, while 0 and 2 uncheck it; any other value leaves it
            // unchanged. If this changes the box's state, the Checked or Unchecked handler runs
            // and writes 3 or 2 back to the variable.
            long Optim = MainWindow.Engine.NumericVariables["PipesimOptimization"];
            if (Optim == 0)
            {
                EnableOptimazation(false);
            }
            if (Optim == 1)
            {
                EnableOptimazation(true);
            }
            if (Optim == 2)
            {
                EnableOptimazation(false);
            }
            if (Optim == 3)
            {
                EnableOptimazation(true);
            }

            long desktop = MainWindow.Engine.NumericVariables["DesktopShortCut"];
            if (desktop == 1)
            {
                EnableDeskShortcut(true);
            }
            if (desktop == 0)
            {
                EnableDeskShortcut(false);
            }
            // The docs checkbox is only preset when the engine defines InstallDocs.
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallDocs"))
            {
                chkInstallDocs.IsChecked = MainWindow.Main.engine.NumericVariables["InstallDocs"] == 1;
            }

            // Runs after the values are loaded, so on x86 the forced uncheck overrides the stored
            // optimization setting.
            HideThePipesimOptimization();
            HideTheDocs();
        }

        private void HideTheDocs()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                var platform = MainWindow.Engine.StringVariables["InstallerPlatform"];

                if (string.IsNullOrEmpty(platform))
                {
                    return;
                }

                // The comparison ignores case, so "X86" also matches. A missing or empty platform
                // leaves the option visible.
                if (platform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    chkInstallDocs.Visibility = Visibility.Collapsed;
                }
            }
        }

        private void HideThePipesimOptimization()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                var platform = MainWindow.Engine.StringVariables["InstallerPlatform"];

                if (string.IsNullOrEmpty(platform))
                {
                    return;
                }

                if (platform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Hidden keeps the layout space, whereas the docs box is collapsed. Unchecking
                    // may raise Unchecked, which stores 2; Install then turns that into 0.
                    chkPipesimOptimization.Visibility = Visibility.Hidden;
                    chkPipesimOptimization.IsChecked = false;
                }
            }
        }

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        public void EnableOptimazation(bool Enable)
        {
            // Runs synchronously on the UI thread so the method can be called from any thread.
            Dispatcher.Invoke(new OptimazationDelegate(_EnableOptimazation), Enable);
        }

        private void _EnableOptimazation(bool Enable)
        {
            chkPipesimOptimization.IsChecked = Enable;
        }

        public void EnableDeskShortcut(bool Enable)
        {
            Dispatcher.Invoke(new OptimazationDelegate(_EnableDeskShortcut), Enable);
        }

        private void _EnableDeskShortcut(bool Enable)
        {
            chkDesktopShortcut.IsChecked = Enable;
        }

        private void SelectLocation_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            string pipesimTitle = MainWindow.Engine.StringVariables["WindowTitle"];

            if (!string.IsNullOrEmpty(pipesimTitle))
            {
                dlg.Description = string.Format(System.Globalization.CultureInfo.CurrentCulture, "Install {0} to:", pipesimTitle);
            }

            // The path is accepted only when the dialog returns OK and the folder exists. Changing
            // the text box then triggers the disk-space check.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (System.IO.Directory.Exists(dlg.SelectedPath))
                {
                    textInstallLocation.Text = dlg.SelectedPath;
                }
            }
        }

        private void outOfDiskSpace()
        {
            // An empty or whitespace result from CheckForAvailableSpace means no problem. Any
            // other text is shown as the error, the top margin shrinks from 20 to 5 to make room,
            // and the action button text is blanked.
            string res = MainWindow.Main.CheckForAvailableSpace(textInstallLocation.Text).Trim();
            if (string.IsNullOrEmpty(res))
            {
                this.border.Margin = new Thickness(0, 20, 0, 0);
                this.OutOfDiskSpaceLabel.Content = string.Empty;
                this.OutOfDiskSpaceLabel.Visibility = Visibility.Collapsed;
                this.MainWindow.setActionButtonText("_Install");
            }
            else
            {
                this.border.Margin = new Thickness(0, 5, 0, 0);
                this.OutOfDiskSpaceLabel.Content = res;
                this.OutOfDiskSpaceLabel.Visibility = Visibility.Visible;
                this.MainWindow.setActionButtonText(string.Empty);

            }

        }

        private void textInstallLocation_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Runs on every edit to the path, including typed characters, not only after browsing.
            this.outOfDiskSpace();
        }

        private void chkPipesimOptimization_Checked(object sender, RoutedEventArgs e)
        {
            // 3 and 2 are working values that CommandButton_Click converts to 1 and 0.
            MainWindow.Engine.NumericVariables["PipesimOptimization"] = 3;
        }

        private void chkPipesimOptimization_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.NumericVariables["PipesimOptimization"] = 2;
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
            Intersect2.IsChecked = false;
            // Checking one radio clears the other by hand. The stored IXVersion is the label's
            // first word with underscores removed.
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect1Accel.Text.Replace("_", ""));
        }
        private void Intersect2_Checked(object sender, RoutedEventArgs e)
        {
            Intersect1.IsChecked = false;
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect2Accel.Text.Replace("_", ""));
        }

        private string getStartRadioText(string text)
        {
            // Returns the text up to the first space. For example, "A_1 B" gives "A1", and text
            // with no space is returned whole without underscores.
            if (!text.Contains(" ")) { return text.Replace("_", ""); }
            return text.Split(' ')[0].Replace("_", "");
        }

        private void SetIntersectRadioNames()
        {
            if (MainWindow.Engine.StringVariables.Contains("Intersect1"))
            {
                Intersect1Accel.Text = MainWindow.Engine.StringVariables["Intersect1"];
            }

            if (MainWindow.Engine.StringVariables.Contains("Intersect2"))
            {
                Intersect2Accel.Text = MainWindow.Engine.StringVariables["Intersect2"];
            }

            // When IXVersion is non-blank, a radio is checked if its label, with underscores
            // removed, starts with that value, ignoring case. If both labels match, Intersect2
            // ends up checked because its handler clears Intersect1. A missing or blank IXVersion
            // hides both radios.
            if (MainWindow.Engine.StringVariables.Contains("IXVersion"))
            {
                string x = MainWindow.Engine.StringVariables["IXVersion"];
               if (x.Trim().Length>0){
                   if (Intersect1Accel.Text.Replace("_", "").StartsWith(x, StringComparison.OrdinalIgnoreCase))
                   {
                       Intersect1.IsChecked = true;
                   }
                   if (Intersect2Accel.Text.Replace("_", "").StartsWith(x, StringComparison.OrdinalIgnoreCase))
                   {
                       Intersect2.IsChecked = true;
                   }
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

        private void InstallWindowsUser_Checked(object sender, RoutedEventArgs e)
        {
            // Returns silently when the page is not yet attached to a window with an engine,
            // because the event can fire before MainWindow is assigned.
            if (MainWindow == null)
            {
                return;
            }

            if (MainWindow.Engine == null)
            {
                return;
            }

            // InstallAllUsers is only written when the engine already defines it.
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallAllUsers"))
            {
                MainWindow.Main.engine.NumericVariables["InstallAllUsers"] = 0;
            }
        }

        private void InstallAllUsers_Checked(object sender, RoutedEventArgs e)
        {
            if (MainWindow == null)
            {
                return;
            }

            if (MainWindow.Engine == null)
            {
                return;
            }

            if (MainWindow.Main.engine.NumericVariables.Contains("InstallAllUsers"))
            {
                MainWindow.Main.engine.NumericVariables["InstallAllUsers"] = 1;
            }
        }
    }
}
