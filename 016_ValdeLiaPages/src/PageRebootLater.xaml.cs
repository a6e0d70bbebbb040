/*
 * Ends the install with a reboot prompt whose option button reads Cancel and whose action button
 * reads Reboot. The AddBundleToScheduler flag decides what happens to the restart task: Cancel
 * removes it when the flag is false, and Reboot adds it when the flag is true. Reboot also sets
 * DoAReboot on the main object before closing the window. SetRebootDialogText lets other threads
 * change the message.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ValdeLia.Pages
{
    public partial class PageRebootLater : UserControl, IPage, OFMBundleMain.IRebootLaterPage
    {
        /// <summary>
        /// Backing field for AddBundleToScheduler; it is false until something outside the page
        /// sets the property.
        /// </summary>
        private bool _AddBundleToScheduler;
        #region Public Properties

        public bool AddBundleToScheduler
        {
            get { return _AddBundleToScheduler; }
            set { _AddBundleToScheduler = value; }
        }

        #endregion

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

        public PageRebootLater()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(PageRebootLater_Loaded);
        }

        private void PageRebootLater_Loaded(object sender, RoutedEventArgs e)
        {
            MainWindow.setOptionButtonText("_Cancel");
            MainWindow.setActionButtonText("_Reboot");
            MainWindow.canClose = true;
            MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Reboot later page.");
        }

        public bool RetryButton_Click(object sender, RoutedEventArgs e)
        {
            if (AddBundleToScheduler == false)
                MainWindow.Main.RemoveRestartTask ();

            MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Reboot later page, Cancel.");
            MainWindow.Close();
            return true;
        }

        public bool CommandButton_Click(object sender, RoutedEventArgs e)
        {
            if (AddBundleToScheduler == true)
                MainWindow.Main.AddRestartTask ();

            MainWindow.Main.DoAReboot  = AllaRix.RebootPage.Reboot ;
            MainWindow.Engine.Log(Microsoft.Tools.WindowsInstallerXml.Bootstrapper.LogLevel.Standard, "UI: Reboot later page, doing a reboot");
            MainWindow.Close();
            return true;
        }

        private delegate void setTextDelegate(string text);

        /// <summary>
        /// Marshals onto the UI thread with Dispatcher.Invoke and waits until the label is set; the
        /// text is trimmed there, so a null argument throws at Trim.
        /// </summary>
        public void SetRebootDialogText(string text)
        {
            this.Dispatcher.Invoke(new setTextDelegate(setRebootText), new object[] { text });
        }

        private void setRebootText(string text)
        {
            this.labelRebootText.Content = text.Trim();
        }
    }
}
