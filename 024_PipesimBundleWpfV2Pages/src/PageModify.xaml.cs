/*
 * Lets the user change an installed bundle: pick one of two Intersect versions and choose whether
 * docs are installed, then plan a Modify. On load it fills the radio labels from the engine's
 * string variables, selects the one matching IXVersion and copies the InstallDocs numeric variable
 * into its checkbox. Checking a radio writes the first word of its label back to IXVersion, and
 * the checkbox writes 1 or 0 to InstallDocs, so the Modify plan sees the choices. HideModify can
 * be called from any thread.
 */
using System.Windows;
using System.Windows.Controls;
using PipesimBundleInterface;

namespace PipesimBundleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageModify.xaml
    /// </summary>
    public partial class PageModify : UserControl, IPage
    {
        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }

        public PageModify()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageModify_Loaded);
        }

        void PageModify_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Modify");
            MainWindow.setOptionButtonText("_Cancel");
            SetIntersectRadioNames();
            // The checkbox keeps its XAML default when the variable is missing; setting IsChecked
            // here fires the Checked or Unchecked handler, which writes the same value back.
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallDocs"))
            {
                this.chkInstallDocs.IsChecked = (MainWindow.Main.engine.NumericVariables["InstallDocs"] == 1);
            }
            HideTheDocs();
        }

        string getStartRadioText(string text)
        {
            // The label's first space-separated word has its underscores removed, e.g. "_R1 extra"
            // gives "R1"; text with no space, e.g. "R_1", gives "R1".
            if (!text.Contains(" "))
            {
                return text.Replace("_", "");
            }
            return text.Split(' ')[0].Replace("_", "");
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            // The state, progress title and success text are all set before Plan starts the Modify
            // action.
            MainWindow.Main.BundleState = PipesimBundleUI.States.Modify;
            MainWindow.pageProgress.PageTitle = "Modifying...";
            MainWindow.pageSuccess.SetSuccessText("The modification has successfully completed.");
            MainWindow.ShowProgressPage(this, new PipesimBundleInterface.ShowPageEventArgs());
            MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Modify);
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // The option button, labelled "_Cancel", closes the window.
            MainWindow.Close();
            return true;
        }

        void SetIntersectRadioNames()
        {
            // Each label is replaced only if its variable exists; otherwise the XAML text stays.
            if (MainWindow.Engine.StringVariables.Contains("Intersect1"))
            {
                this.Intersect1Accel.Text = MainWindow.Engine.StringVariables["Intersect1"];
            }
            if (MainWindow.Engine.StringVariables.Contains("Intersect2"))
            {
                this.Intersect2Accel.Text = MainWindow.Engine.StringVariables["Intersect2"];
            }
            if (MainWindow.Engine.StringVariables.Contains("IXVersion"))
            {
                string val = MainWindow.Engine.StringVariables["IXVersion"];
                if (val.Trim().Length > 0)
                {

                    // Matching ignores underscores and case and uses a prefix test: IXVersion "r1"
                    // matches the label "_R1 extra". If both labels match, both radios end up
                    // checked here.
                    if (Intersect1Accel.Text.Replace("_", "").StartsWith(val, System.StringComparison.OrdinalIgnoreCase))
                    {
                        this.Intersect1.IsChecked = true;
                    }
                    if (Intersect2Accel.Text.Replace("_", "").StartsWith(val, System.StringComparison.OrdinalIgnoreCase))
                    {
                        this.Intersect2.IsChecked = true;
                    }
                }
                else
                {
                    // An empty or whitespace-only IXVersion hides both radios, the same as a
                    // missing one; Hidden still takes up layout space, unlike Collapsed.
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

        private void Intersect1_Checked(object sender, RoutedEventArgs e)
        {
            // Unchecking the other radio keeps the pair mutually exclusive and leaves IXVersion
            // holding only this one's version.
            this.Intersect2.IsChecked = false;
            // Underscores are stripped before getStartRadioText as well as inside it, so the
            // stored value has none.
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(this.Intersect1Accel.Text.Replace("_", ""));
        }

        private void Intersect2_Checked(object sender, RoutedEventArgs e)
        {
            this.Intersect1.IsChecked = false;
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(this.Intersect2Accel.Text.Replace("_", ""));
        }

        private void chkInstallDocs_Checked(object sender, RoutedEventArgs e)
        {
            // InstallDocs is stored as a number, 1 for checked and 0 for unchecked, matching the
            // == 1 test on load.
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 1;
        }

        private void chkInstallDocs_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 0;
        }

        void HideTheDocs()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string platform = MainWindow.Engine.StringVariables["InstallerPlatform"];
                // A missing, null or empty platform leaves the docs checkbox visible; only "x86",
                // in any case, collapses it.
                if (string.IsNullOrEmpty(platform))
                {
                    return;
                }
                if (platform.Equals("x86", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    chkInstallDocs.Visibility = Visibility.Collapsed;
                }
            }
        }

        private delegate void hideModifyDelegate(bool hide);
        public void HideModify(bool hide)
        {
            // Invoke runs hideModify on the UI thread and waits for it to finish.
            this.Dispatcher.Invoke(
                    new hideModifyDelegate(hideModify),
                        new object[] { hide });
        }

        void hideModify(bool hide)
        {
            if (hide == true)
            {
                // Collapsed removes the radios from layout, unlike the Hidden used in
                // SetIntersectRadioNames; passing false shows them again, even if
                // SetIntersectRadioNames hid them.
                Intersect1.Visibility = Visibility.Collapsed;
                Intersect2.Visibility = Visibility.Collapsed;
            }
            else
            {
                Intersect1.Visibility = Visibility.Visible;
                Intersect2.Visibility = Visibility.Visible;
            }
        }
    }
}
