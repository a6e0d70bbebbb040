/*
 * Offers a reboot now or later once the install needs a restart. The Reboot button adds a restart
 * task if AddBundleToScheduler is set, sets Main.DoAReboot to Reboot and closes the window. The
 * Cancel choice removes the restart task unless AddBundleToScheduler is set, then closes the
 * window. Both paths log the choice through the engine.
 */
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using PipesimBundleUI;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PipesimAggrBdleWpfV2.Pages {
    /// <summary>
    /// Interaction logic for PageRebootLater.xaml
    /// </summary>
    public partial class PageRebootLater : UserControl, IPage, OFMBundleMain.IRebootLaterPage {

        /// <summary>
        /// Backing field for AddBundleToScheduler, which decides whether the restart task is added
        /// on Reboot and whether it is kept on Cancel.
        /// </summary>
        private bool _AddBundleToScheduler;

        public bool AddBundleToScheduler {
            get => _AddBundleToScheduler;
            set => _AddBundleToScheduler = value;
        }

        public PageRebootLater() {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageRebootLater_Loaded);
        }

        private void PageRebootLater_Loaded(object sender, RoutedEventArgs e) {
            this.MainWindow.setOptionButtonText("_Cancel");
            this.MainWindow.setActionButtonText("_Reboot");

            this.MainWindow.canClose = true;

            MainWindow.Engine.Log(LogLevel.Standard, "UI: Reboot later page.");

        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e) {

            // If scheduling was requested, the task is left in place; otherwise it is removed
            // before the window closes.
            if (!AddBundleToScheduler) {
                MainWindow.Main.RemoveRestartTask();
            }

            MainWindow.Engine.Log(LogLevel.Standard, "UI: Reboot later page, Cancel.");
            MainWindow.Close();
            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e) {

            if (AddBundleToScheduler) {
                MainWindow.Main.AddRestartTask();
            }

            // The reboot request is recorded on Main before the window closes; this page does not
            // restart the machine itself.
            this.MainWindow.Main.DoAReboot = RebootPage.Reboot;
            MainWindow.Engine.Log(LogLevel.Standard, "UI: Reboot later page, doing a reboot");
            MainWindow.Close();
            return true;
        }

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        //Thread safe method
        public void SetRebootDialogText(string text) {
            this.Dispatcher.Invoke(new setTextDelegate(setRebootText), text);
        }

        private delegate void setTextDelegate(string text);

        private void setRebootText(string text) {
            // Whitespace at either end of the text is trimmed before it is shown.
            this.labelRebootText.Content = text.Trim();
        }
    }
}
