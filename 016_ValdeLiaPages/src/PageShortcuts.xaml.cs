/*
 * Lets the user choose a desktop shortcut and a quick shortcut, then starts the install. On load
 * it copies the engine's DesktopShortCut and QuickShortCut values into two check boxes, whose
 * handlers write 1 or 0 back, so the engine keeps the choice. Install switches to the progress
 * page, logs, and asks the engine to plan an Install. Back picks the previous page from the setup
 * type.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ValdeLia.Pages
{
    public partial class PageShortcuts : UserControl, IPage
    {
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

        public PageShortcuts()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageShortcuts_Loaded);
        }

        private void PageShortcuts_Loaded(object sender, RoutedEventArgs e)
        {

            Int64 DesktopShortCut;
            // Only 0 and 1 change the box; any other value leaves it in its current state. The
            // same holds for QuickShortCut below.
            DesktopShortCut = MainWindow.Engine.NumericVariables["DesktopShortCut"];
            if (DesktopShortCut == 1)
                EnableDeskShortcut(true);

            if (DesktopShortCut == 0)
                EnableDeskShortcut(false);

            Int64 QuickShortCut;
            QuickShortCut = MainWindow.Engine.NumericVariables["QuickShortCut"];
            if (QuickShortCut == 1)
                EnableQuickShortcut(true);

            if (QuickShortCut == 0)
                EnableQuickShortcut(false);

            MainWindow.setActionButtonText("Install");
            MainWindow.setOptionButtonText("_Back");
            MainWindow.canClose = true;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // The == comparison is exact and case-sensitive; any SetupType other than
            // "Workstation" goes back to the select-path page.
            if (MainWindow.Main.engine.StringVariables["SetupType"] == "Workstation")
                MainWindow.ShowPage(MainWindow.pageOFMServerPath);
            else
                MainWindow.ShowPage(MainWindow.pageSelectPath);

            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.setHeaderLabel("Installing...");
            // The header and progress page are switched before Plan is called, and Plan starts the
            // engine's planning for the Install launch action.
            MainWindow.ShowProgressPage(this, new OFMBundleInterface.ShowPageEventArgs());
            MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Select OFM Shortucts page. Click 'Install'.");
            MainWindow.Engine.Plan(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LaunchAction.Install);
            return true;
        }

        private delegate void OptimazationDelegate(bool Enable);
        /// <summary>
        /// Dispatcher.Invoke runs the setter on the UI thread and waits, so both Enable methods can
        /// be called from any thread; they share the one bool delegate type.
        /// </summary>
        public void EnableDeskShortcut(bool Enable)
        {
            this.Dispatcher.Invoke(new OptimazationDelegate(_EnableDeskShortcut), new object[] { Enable });
        }

        private void _EnableDeskShortcut(bool Enable)
        {
            this.chkDesktopShortcutOFMApp.IsChecked = Enable;
        }

        public void EnableQuickShortcut(bool Enable)
        {
            this.Dispatcher.Invoke(new OptimazationDelegate(_EnableQuickShortcut), new object[] { Enable });
        }

        private void _EnableQuickShortcut(bool Enable)
        {
            this.chkDesktopShortcutOFMFolder.IsChecked = Enable;
        }

        /// <summary>
        /// QuickShortCut is tied to the folder box and DesktopShortCut to the app box, the same
        /// pairing Loaded uses.
        /// </summary>
        private void chkDesktopShortcutOFMFolder_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["QuickShortCut"] = 1;
        }

        private void chkDesktopShortcutOFMFolder_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["QuickShortCut"] = 0;
        }

        private void chkDesktopShortcutOFMApp_Unchecked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["DesktopShortCut"] = 0;
        }

        private void chkDesktopShortcutOFMApp_Checked(object sender, RoutedEventArgs e)
        {
            MainWindow.Main.engine.NumericVariables["DesktopShortCut"] = 1;
        }
    }
}
