/*
 * Shows the final reboot page, with its text set from another thread through SetRebootDialogText.
 * On load it labels the option button Reboot, blanks the action button, allows closing, calls
 * DisableWndCloseButton(true), and records RebootPage.Reboot in the window's DoAReboot setting.
 * Both button handlers log a message and close the window.
 */
#region

using System;
using System.Windows;
using PipesimBundleUI;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

#endregion

namespace PipesimAggrBdleWpfV2.Pages
{
    /// <summary>
    ///     Interaction logic for PageReboot.xaml
    /// </summary>
    public partial class PageReboot : IPage
    {
        private delegate void setTextDelegate(string text);

        public string PageTitle { get; set; }

        public BundleWindow MainWindow { get; set; }

        public PageReboot()
        {
            InitializeComponent();
            Loaded += PageReboot_Loaded;
        }

        #region IPage Members

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the window just as CommandButton_Click does; only the logged text differs.
            // DoAReboot was already set when the page loaded.
            MainWindow.Engine.Log(LogLevel.Standard, "UI: Reboot page, click the reboot later button.");
            MainWindow.Close();
            return true;
        }

        #endregion

        private void PageReboot_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText("_Reboot");
            MainWindow.setActionButtonText(string.Empty);                       
            MainWindow.canClose = true;
            MainWindow.DisableWndCloseButton(true);
            MainWindow.Engine.Log(LogLevel.Standard, "UI: Reboot page, reboot set.");
            // Sets the reboot choice as soon as the page loads, before the user presses any
            // button.
            MainWindow.Main.DoAReboot = RebootPage.Reboot;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            MainWindow.Engine.Log(LogLevel.Standard, "UI: Reboot page, Click 'Reboot' button.");
            MainWindow.Close();
            return true;
        }

        public void SetRebootDialogText(string text)
        {
            Dispatcher.Invoke(new setTextDelegate(setRebootText), text);
        }

        private void setRebootText(string text)
        {
            // The text is trimmed before display, and the label is updated on the UI thread.
            labelRebootText.Content = text.Trim();
        }
    }
}
