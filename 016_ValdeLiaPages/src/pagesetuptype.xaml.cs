/*
 * Lets the user choose a Complete, Custom or Workstation setup and set several options. Each
 * choice is written directly into the bootstrapper engine's numeric and string variables. On load,
 * the page restores its checkboxes and radio buttons from those variables and then hides options
 * that do not apply on x86. The checkbox and radio handlers write back whenever a control changes.
 * The action button moves to the page for the chosen setup type, and the option button returns to
 * the hardware-test page.
 */
using System;
using System.Linq;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

using System.Security.Cryptography;
using System.ServiceProcess;
using System.Management;



using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ValdeLia.Pages
{
    /// <summary>
    /// Interaction logic for PageSetupType.xaml
    /// </summary>
    public partial class PageSetupType : UserControl, IPage
    {
        public PageSetupType()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageSetupType_Loaded);
        }

        #region IPage Members

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        /// <summary>
        /// The type handlers uncheck the other two types, so only one of the three ShowPage calls
        /// runs.
        /// </summary>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText("_Back");

            MainWindow.Engine.Log(LogLevel.Standard, "UI: Select Setup Type. Click Next.");
            if (SetupTypeComplete.IsChecked == true)
            {
                MainWindow.ShowPage(MainWindow.pageSelectPath);
            }
            if (SetupTypeCustom.IsChecked == true)
            {
                MainWindow.ShowPage(MainWindow.pageOFMCustom);
            }
            if (SetupTypeWorkstation.IsChecked == true)
            {
                MainWindow.ShowPage(MainWindow.pageOFMServerPath);
            }            
            return true;
        }

        /// <summary>
        /// The option button acts as Back and returns to the hardware-test page.
        /// </summary>
        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.ShowPage(MainWindow.pageHwTest);
            return true;
        }

        #endregion

        private void PageSetupType_Loaded(object sender, RoutedEventArgs e)
        {
            // The radio labels must be filled before the IXVersion matching below, which compares
            // against their text.
            SetIntersectRadioNames();
            // Checking Complete runs SetupTypeComplete_Checked, which unchecks the other types
            // and, when SetupType exists, writes the Complete values. The page therefore reopens
            // on Complete whatever was chosen before.
            this.SetupTypeComplete.IsChecked = true;
            MainWindow.setActionButtonText("_Next");
            MainWindow.setOptionButtonText("_Back");
            MainWindow.canClose = true;
            // Values 0 and 2 uncheck the box and 1 and 3 check it; any other value leaves it
            // unchanged. When the state actually changes, the box's handler stores 3 or 2. For
            // example, a stored 1 with the box unchecked becomes 3, and a stored 0 with the box
            // checked becomes 2.
            long OFMOpt = this.MainWindow.Engine.NumericVariables["OFMOptimization"];
            if (OFMOpt == 0)
            {
                EnableOptimazation(false);
            }
            if (OFMOpt == 1)
            {
                EnableOptimazation(true);
            }
            if (OFMOpt == 2)
            {
                EnableOptimazation(false);
            }
            if (OFMOpt == 3)
            {
                EnableOptimazation(true);
            }
            // Only 1 and 0 are acted on. A change fires the checkbox handler, which writes the
            // same value back.
            long DeskShort = this.MainWindow.Engine.NumericVariables["DesktopShortCut"];
            if (DeskShort == 1)
            {
                EnableDeskShortcut(true);
            }
            if (DeskShort == 0)
            {
                EnableDeskShortcut(false);
            }
            // InstallDocs is read only when it is defined; the two variables above are read
            // without that check.
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallDocs"))
            {
                chkInstallDocs.IsChecked = (MainWindow.Main.engine.NumericVariables["InstallDocs"] == 1) ? true : false;
            }
            // This runs after the values are restored, so on x86 the optimization box ends up
            // unchecked, and if it was checked its handler stores 2.
            HideTheOFMOptimization();
            HideTheDocs();
        }

        /// <summary>
        /// On x86 the docs checkbox is collapsed and takes no layout space, but its checked state
        /// and InstallDocs are not changed. A missing or empty platform leaves it visible.
        /// </summary>
        private void HideTheDocs()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string ixPlatform = MainWindow.Engine.StringVariables["InstallerPlatform"];
                if (string.IsNullOrEmpty(ixPlatform))
                {
                    return;
                }
                if (ixPlatform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    chkInstallDocs.Visibility = Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// Hidden keeps the checkbox's layout space. Unchecking runs chkOFMOptimization_Unchecked
        /// only if the box was checked, and that stores 2.
        /// </summary>
        private void HideTheOFMOptimization()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string ixPlatform = MainWindow.Engine.StringVariables["InstallerPlatform"];
                if (string.IsNullOrEmpty(ixPlatform))
                {
                    return;
                }
                if (ixPlatform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    chkOFMOptimization.Visibility = Visibility.Hidden;
                    chkOFMOptimization.IsChecked = false;
                }
            }
        }
        delegate void OptimazationDelegate(bool Enable);
        /// <summary>
        /// Dispatcher.Invoke lets other threads call this; the call waits until the checkbox is
        /// set.
        /// </summary>
        public void EnableOptimazation(bool Enable)
        {
            this.Dispatcher.Invoke(new OptimazationDelegate(this._EnableOptimazation), new object[] { Enable });
        }
        private void _EnableOptimazation(bool Enable)
        {
            this.chkOFMOptimization.IsChecked = Enable;
        }
        public void EnableDeskShortcut(bool Enable)
        {
            // OptimazationDelegate is reused because the signature is again a single bool.
            this.Dispatcher.Invoke(new OptimazationDelegate(this._EnableDeskShortcut), new object[] { Enable });
        }
        private void _EnableDeskShortcut(bool Enable)
        {
            this.chkDesktopShortcut.IsChecked = Enable;
        }
        /// <summary>
        /// This box stores 3 when checked and 2 when unchecked, and the load step accepts all four
        /// values.
        /// </summary>
        private void chkOFMOptimization_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.NumericVariables["OFMOptimization"] = 3;
        }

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
        /// <summary>
        /// The two Intersect handlers uncheck each other to keep them exclusive. IXVersion receives
        /// the label's first word with underscores removed.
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
        /// Text without a space comes back whole, minus underscores; otherwise only the part before
        /// the first space is kept. For example, "_Alpha Beta" gives "Alpha" and "" gives "".
        /// </summary>
        string getStartRadioText(string text) {
            if (!text.Contains(" "))
            {
                return text.Replace("_","");
            }
            return text.Split(' ')[0].Replace("_","");
        }

        /// <summary>
        /// A stored IXVersion is matched as a case-insensitive prefix of each label with
        /// underscores removed, so "alpha" checks the radio labelled "_Alpha Beta". Checking a
        /// radio runs its handler, which rewrites IXVersion to that label's first word, here
        /// "Alpha". A missing or blank IXVersion hides both radios.
        /// </summary>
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

            if (MainWindow.Engine.StringVariables.Contains("IXVersion"))
            {
                string radioText = MainWindow.Engine.StringVariables["IXVersion"];

                if (radioText.Trim().Length > 0)
                {
                    if (Intersect1Accel.Text.Replace("_","").StartsWith(radioText, StringComparison.OrdinalIgnoreCase))
                    {
                        Intersect1.IsChecked = true;
                    }
                    if (Intersect2Accel.Text.Replace("_", "").StartsWith(radioText, StringComparison.OrdinalIgnoreCase))
                    {
                        Intersect2.IsChecked = true;
                    }
                }
                else
                {
                    Intersect1.Visibility = System.Windows.Visibility.Hidden;
                    Intersect2.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else
            {
                Intersect1.Visibility = System.Windows.Visibility.Hidden;
                Intersect2.Visibility = System.Windows.Visibility.Hidden;
            }
        }
       
        #region SetupTypeRoute

        /// <summary>
        /// The null checks cover this event firing before MainWindow is assigned. Variables are
        /// written only when SetupType already exists in the engine.
        /// </summary>
        private void SetupTypeComplete_Checked(object sender, RoutedEventArgs e)
        {
                SetupTypeWorkstation.IsChecked = false;
                SetupTypeCustom.IsChecked = false;

                if (this.MainWindow == null)
                    return;
                if (this.MainWindow.Engine == null)
                    return;
                if (MainWindow.Main.engine.StringVariables.Contains("SetupType"))
                {
                    this.MainWindow.Main.engine.StringVariables["SetupType"] = "Complete";
                    this.MainWindow.Main.engine.StringVariables["SetupType_Full"] = "Complete";
                    this.MainWindow.Main.engine.StringVariables["InstallWorkstation"] = "NO";
                    this.MainWindow.Main.engine.StringVariables["InstallMode"] = "Complete";
                    // Complete sets InstallLevel to 1000 and Workstation sets it to 2.
                    this.MainWindow.Main.engine.NumericVariables["InstallLevel"] = 1000;
                }
        }

        private void SetupTypeWorkstation_Checked(object sender, RoutedEventArgs e)
        {
                SetupTypeComplete.IsChecked = false;
                SetupTypeCustom.IsChecked = false;
                if (this.MainWindow == null)
                    return;
                if (this.MainWindow.Engine == null)
                    return;
                if (MainWindow.Main.engine.StringVariables.Contains("SetupType"))
                {
                    this.MainWindow.Main.engine.StringVariables["SetupType"] = "Workstation";
                    this.MainWindow.Main.engine.StringVariables["SetupType_Full"] = "Workstation";
                    this.MainWindow.Main.engine.StringVariables["InstallWorkstation"] = "YES";
                    this.MainWindow.Main.engine.StringVariables["InstallMode"] = "Workstation";
                    this.MainWindow.Main.engine.NumericVariables["InstallLevel"] = 2;
                }
        }

        /// <summary>
        /// Custom leaves InstallLevel untouched, so the value written by an earlier Complete or
        /// Workstation choice stays in effect.
        /// </summary>
        private void SetupTypeCustom_Checked(object sender, RoutedEventArgs e)
        {
                 SetupTypeWorkstation.IsChecked = false;
                SetupTypeComplete.IsChecked = false;
                if (this.MainWindow == null)
                    return;
                if (this.MainWindow.Engine == null)
                    return;
                if (MainWindow.Main.engine.StringVariables.Contains("SetupType"))
                {
                    this.MainWindow.Main.engine.StringVariables["SetupType"] = "Custom";
                    this.MainWindow.Main.engine.StringVariables["SetupType_Full"] = "Custom";
                    this.MainWindow.Main.engine.StringVariables["InstallWorkstation"] = "NO";
                    this.MainWindow.Main.engine.StringVariables["InstallMode"] = "Custom";
                }
        }
        #endregion
    }
}
