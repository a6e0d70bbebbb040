/*
 * Final page shown when a reboot is needed. On load it records a reboot request on the main
 * object, allows closing while disabling the window's close button, and leaves a Cancel option.
 * Either button then logs which choice was made and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PipesimBundleInterface;
using PipesimBundleUI;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace PipesimBundleWpfV2.Pages
{
    public partial class PageReboot : UserControl, IPage
    {
        private delegate void setTextDelegate(string text);

        #region Localization
        public string PageTitle { get; set; }
        #endregion

        public BundleWindow MainWindow { get; set; }

        public PageReboot()
        {
            InitializeComponent();
          
            Loaded += PageReboot_Loaded;
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            //reboot later
            MainWindow.Engine.Log(LogLevel.Standard, "UI: Reboot page, click the reboot later button.");
            MainWindow.Close();
            return true;
        }

        void PageReboot_Loaded(object sender, RoutedEventArgs e)
        {

            MainWindow.setActionButtonText(string.Empty);
            MainWindow.setOptionButtonText("_Cancel");
            MainWindow.canClose = true;
            MainWindow.DisableWndCloseButton(true);
            MainWindow.Engine.Log(LogLevel.Standard, "UI: Reboot page, reboot set.");
            // The request is recorded on load, before any click, so both buttons only need to log
            // and close.
            MainWindow.Main.DoAReboot = RebootPage.Reboot;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            //reboot Now
            MainWindow.Engine.Log(LogLevel.Standard, "UI: Reboot page, Click 'Reboot' button.");
            MainWindow.Close();
            return true;
           
        }

        public void SetRebootDialogText(string text)
        {
            // Marshals the update to the UI thread; setRebootText trims surrounding whitespace
            // before showing the text.
            Dispatcher.Invoke(new setTextDelegate(setRebootText), new object[] { text });
        }
        void setRebootText(string text)
        {
            labelRebootText.Content = text.Trim();
        }
    }
}
