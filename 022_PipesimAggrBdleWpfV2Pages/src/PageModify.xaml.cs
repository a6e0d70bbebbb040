/*
 * Lets the user change an existing installation: choose one of two Intersect versions through a
 * pair of radio buttons and toggle documentation, then start a Modify plan. Loaded fills the radio
 * labels from the engine's Intersect1 and Intersect2 variables, preselects the one matching
 * IXVersion, and reads InstallDocs into its checkbox. The radio and checkbox handlers write the
 * user's choice straight back into engine variables, so those variables already hold the selection
 * when CommandButton_Click calls Engine.Plan. HideModify lets other code show or collapse the
 * radios from any thread.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using PipesimBundleInterface;
using PipesimBundleUI;

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    /// Interaction logic for PageModify.xaml
    /// </summary>
    public partial class PageModify : UserControl, IPage
    {
        #region IPage Members

        public string PageTitle { get; set; }
        public BundleWindow MainWindow { get; set; }
        
        #endregion

        public PageModify()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(PageModify_Loaded);
        }

        void PageModify_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setActionButtonText("_Modify");
            MainWindow.setOptionButtonText("_Cancel");

            // Radio labels must be filled before anything compares against IXVersion; the docs
            // checkbox is handled afterwards and may be collapsed by HideTheDocs.
            SetIntersectRadioNames();

            // When InstallDocs is absent the checkbox keeps its XAML state; when present only the
            // value 1 counts as checked. A change of IsChecked here fires the handlers below,
            // which write the same value back.
            if (MainWindow.Main.engine.NumericVariables.Contains("InstallDocs"))
            {
                chkInstallDocs.IsChecked = (MainWindow.Main.engine.NumericVariables["InstallDocs"] == 1);
            }
            HideTheDocs();

        }

        /// <summary>
        /// Returns the first space-separated word with underscores removed, e.g. "Intersect_2 Beta"
        /// gives "Intersect2" and "V_1" gives "V1".
        /// </summary>
        string getStartRadioText(string text)
        {
            if (!text.Contains(" "))
                    return text.Replace("_", "");

                return text.Split(' ')[0].Replace("_", "");
        }


        /// <summary>
        /// Called when the user clicks the next button on this page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns>Returns false if the page cannot be left</returns>
        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.BundleState = States.Modify;
            MainWindow.pageProgress.PageTitle = "Modifying...";
            MainWindow.pageSuccess.SetSuccessText("The modification has successfully completed.");
            // The progress page is shown before planning begins, and the state, progress title and
            // success text are set before that so both pages find them ready.
            MainWindow.ShowProgressPage(this, new ShowPageEventArgs());

            MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Modify);
            return true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the whole window without planning anything.
            MainWindow.Close();
            return true;
        }

        void SetIntersectRadioNames()
        {
            if (MainWindow.Engine.StringVariables.Contains("Intersect1"))
            {
                // A missing Intersect1 or Intersect2 variable leaves that label at its XAML text.
                Intersect1Accel.Text = MainWindow.Engine.StringVariables["Intersect1"];
            }
            if (MainWindow.Engine.StringVariables.Contains("Intersect2"))
            {
                Intersect2Accel.Text = MainWindow.Engine.StringVariables["Intersect2"];
            }

            if (MainWindow.Engine.StringVariables.Contains("IXVersion"))
            {
                string currset = MainWindow.Engine.StringVariables["IXVersion"];
                // An empty or all-blank IXVersion hides both radios, as does a missing variable
                // below.
                if (currset.Trim().Length > 0)
                {
                    // Match is a case-insensitive prefix test on the label without underscores,
                    // e.g. IXVersion "abc" matches "_Abc 2". If both labels match, Intersect2 ends
                    // up selected, because its Checked handler unchecks Intersect1.
                    if (Intersect1Accel.Text.Replace("_", "").StartsWith(currset,
                                                                         StringComparison.OrdinalIgnoreCase))
                        Intersect1.IsChecked = true;

                    if (Intersect2Accel.Text.Replace("_", "").StartsWith(currset,
                                                                         StringComparison.
                                                                             OrdinalIgnoreCase))
                        Intersect2.IsChecked = true;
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

        void Intersect1_Checked(object sender, RoutedEventArgs e)
        {
            Intersect2.IsChecked = false;
            // Clears the other radio so only one stays selected, then stores the label's first
            // word as IXVersion, replacing the full value read at load.
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect1Accel.Text.Replace("_", ""));
        }

        void Intersect2_Checked(object sender, RoutedEventArgs e)
        {
            Intersect1.IsChecked = false;
            MainWindow.Engine.StringVariables["IXVersion"] = getStartRadioText(Intersect2Accel.Text.Replace("_", ""));
        }


        void chkInstallDocs_Checked(object sender, RoutedEventArgs e)
        {
            // The docs checkbox keeps InstallDocs at 1 or 0, the same encoding Loaded reads back.
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 1;
        }

        void chkInstallDocs_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["InstallDocs"] = 0;
        }

        void HideTheDocs()
        {
            if (MainWindow.Engine.StringVariables.Contains("InstallerPlatform"))
            {
                string thisPlatform = MainWindow.Engine.StringVariables["InstallerPlatform"];

                // A missing or empty InstallerPlatform leaves the docs checkbox visible.
                if (string.IsNullOrEmpty(thisPlatform))
                    return;

                // Only an x86 platform, compared case-insensitively, collapses the docs checkbox.
                if (thisPlatform.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                    chkInstallDocs.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private delegate void hideModifyDelegate(bool hide);
        public void HideModify(bool hide)
        {
            // Dispatcher.Invoke runs hideModify synchronously on this control's UI thread, so
            // callers on any thread can use it.
            this.Dispatcher.Invoke(new hideModifyDelegate(hideModify), hide);
        }
        void hideModify(bool hide)
        {
            // Collapsed removes the radios from layout, and false sets them Visible again even if
            // SetIntersectRadioNames had hidden them.
            if (hide)
            {
                Intersect1.Visibility = System.Windows.Visibility.Collapsed;
                Intersect2.Visibility = System.Windows.Visibility.Collapsed;
            }
            else
            {
                Intersect1.Visibility = System.Windows.Visibility.Visible;
                Intersect2.Visibility = System.Windows.Visibility.Visible;
            }
        }

    }
}
