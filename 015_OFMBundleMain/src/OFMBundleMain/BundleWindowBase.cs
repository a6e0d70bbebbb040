using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using OFMBundleMain.Devices;

namespace OFMBundleMain
{
    /// <summary>
    /// What the installer windows of the page assemblies (BundleWindow) share, whose layout files
    /// were not in the repo: a header, the current page and two buttons, built in code. The action
    /// button calls the page's CommandButton_Click, the option button its RetryButton_Click; a
    /// page that returns false leaves the step to the window, which takes the next or previous
    /// wizard step from a PageManager. An empty button text hides that button. Engine callbacks
    /// reach the window from another thread, so every change runs on its dispatcher. The window's
    /// IMainWindow calls show the pages of the PageSet that the assembly gives.
    /// </summary>
    /// <typeparam name="TPage">The page contract of the assembly.</typeparam>
    /// <typeparam name="TArgs">The ShowPageEventArgs of the assembly's IMainWindow.</typeparam>
    public abstract class BundleWindowBase<TPage, TArgs> : Window where TPage : class where TArgs : EventArgs
    {
        private readonly Label header = new Label { FontSize = 16 };
        private readonly ContentControl pageArea = new ContentControl { Margin = new Thickness(11) };
        private readonly Button actionButton = new Button { MinWidth = 75, Margin = new Thickness(5) };
        private readonly Button optionButton = new Button { MinWidth = 75, Margin = new Thickness(5) };
        private readonly PageManager wizard = new PageManager();
        private TPage[] steps = new TPage[0];
        private TPage currentPage;

        /// <summary>
        /// False while the engine is at work: the window then refuses to close.
        /// </summary>
        public bool canClose = true;

        protected BundleWindowBase(Engine engine)
        {
            Engine = engine;
            Width = 640;
            Height = 480;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            buttons.Children.Add(optionButton);
            buttons.Children.Add(actionButton);
            DockPanel layout = new DockPanel();
            DockPanel.SetDock(header, Dock.Top);
            DockPanel.SetDock(buttons, Dock.Bottom);
            layout.Children.Add(header);
            layout.Children.Add(buttons);
            layout.Children.Add(pageArea);
            Content = layout;

            actionButton.Click += (sender, e) =>
            {
                if (!CommandButton(currentPage, sender, e))
                {
                    ShowPage(wizard.GetNextPage(currentPage) as TPage);
                }
            };
            optionButton.Click += (sender, e) =>
            {
                if (!RetryButton(currentPage, sender, e))
                {
                    ShowPage(wizard.GetPreviousPage(currentPage) as TPage);
                }
            };
            Closing += (sender, e) => e.Cancel = !canClose;
        }

        /// <summary>
        /// The wizard's steps, in order, for pages that leave the step to the window.
        /// </summary>
        protected void SetSteps(params TPage[] pages)
        {
            steps = pages;
            for (int i = 0; i < steps.Length; i++)
            {
                wizard.AddNewPage(steps[i].GetType().Name, i, true, steps[i]);
            }
        }

        public Result BundleResult { get; set; }

        public Engine Engine { get; set; }

        public bool Canceled { get; set; }

        public bool ShowAlreadyRunning { get; set; }

        public double DPI
        {
            get { return VisualTreeHelper.GetDpi(this).PixelsPerInchX; }
        }

        protected abstract bool CommandButton(TPage page, object sender, RoutedEventArgs e);

        protected abstract bool RetryButton(TPage page, object sender, RoutedEventArgs e);

        protected abstract object Tag(TArgs e);

        /// <summary>
        /// The pages by their part in setup; a bundle without a hardware page names its welcome page
        /// there, one without an upgrade page overrides ShowUpgradePage.
        /// </summary>
        protected class PageSet
        {
            public TPage Welcome, License, SelectFolder, Hardware, Installed, InstalledPlugins, Success, Reboot, Help;
            public IProgressPage Progress;
            public IFailedPage Failed;
            public IErrorPage FailedMessage, FileInUse;
            public IRebootLaterPage RebootLater;
            public IUpgradePage Upgrade;
        }

        protected PageSet pages;

        public void setHeaderLabel(string text)
        {
            Dispatcher.Invoke(() => header.Content = text);
        }

        public void setActionButtonText(string text)
        {
            Dispatcher.Invoke(() => SetButton(actionButton, text));
        }

        public void setOptionButtonText(string text)
        {
            Dispatcher.Invoke(() => SetButton(optionButton, text));
        }

        private static void SetButton(Button button, string text)
        {
            button.Content = text;
            button.Visibility = string.IsNullOrEmpty(text) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Shows the page; a null page (no next or previous step) leaves the current one.
        /// </summary>
        public void ShowPage(TPage page)
        {
            if (page == null)
            {
                return;
            }

            Dispatcher.Invoke(() =>
            {
                currentPage = page;
                pageArea.Content = page;
            });
        }

        public void ShowInstalledPluginsPage()
        {
            ShowPage(pages.InstalledPlugins);
        }

        public void ShowPages(bool installed)
        {
            ShowPage(installed ? pages.Installed : pages.Welcome);
        }

        public void ShowNvidiaPage(object sender, TArgs e)
        {
            ShowPage(pages.Hardware);
        }

        public void ShowRebootPage(object sender, TArgs e)
        {
            ShowPage(pages.Reboot);
        }

        /// <summary>
        /// A tag marks a reboot asked for before the install ran: setup is then scheduled to start
        /// again after the reboot.
        /// </summary>
        public void ShowRebootLaterPage(object sender, TArgs e)
        {
            pages.RebootLater.AddBundleToScheduler = Tag(e) != null;
            ShowPage(pages.RebootLater as TPage);
        }

        public void ShowDonePage(bool success, IList<string> logFiles, string lastErrorMessage)
        {
            if (success)
            {
                ShowPage(pages.Success);
            }
            else
            {
                ShowFailedPage(this, null, logFiles, lastErrorMessage);
            }
        }

        public void ShowDonePage(object sender, TArgs e)
        {
            ShowPage(pages.Success);
        }

        public void ShowWelcomePage(object sender, TArgs e)
        {
            ShowPage(pages.Welcome);
        }

        public void ShowLicensePage(object sender, TArgs e)
        {
            ShowPage(pages.License);
        }

        public void ShowSelectFolderPage(object sender, TArgs e)
        {
            ShowPage(pages.SelectFolder);
        }

        public void ShowProgressPage(object sender, TArgs e)
        {
            ShowPage(pages.Progress as TPage);
        }

        public void ShowFailedPage(object sender, TArgs e, IList<string> logFiles, string lastReceivedError)
        {
            pages.Failed.setErrorLogFileList(logFiles);
            // An empty error keeps the text that PageFailedSetDialogText gave.
            if (!string.IsNullOrEmpty(lastReceivedError))
            {
                pages.Failed.SetErrorText(lastReceivedError);
            }

            ShowPage(pages.Failed as TPage);
        }

        public void ShowFilesInUsePage(object sender, TArgs e)
        {
            ShowPage(pages.FileInUse as TPage);
        }

        public void ShowStartupPage()
        {
            ShowPage(pages.Help);
        }

        /// <summary>
        /// A critical stop leaves the page without its Upgrade button.
        /// </summary>
        public virtual void ShowUpgradePage(string foundVersionText, string errorCriticalStop, bool doCriticalStop)
        {
            pages.Upgrade.SetUpgradeText(foundVersionText);
            pages.Upgrade.SetCriticalStopText(errorCriticalStop);
            setHeaderLabel("Upgrade");
            setActionButtonText(doCriticalStop ? string.Empty : "_Upgrade");
            setOptionButtonText(string.Empty);
            ShowPage(pages.Upgrade as TPage);
        }

        public void ShowUninstallPage(object sender, TArgs e)
        {
            ShowPage(pages.Installed);
        }

        public virtual void SetProgressBar(int percent)
        {
            pages.Progress.setProgressBar(percent);
        }

        public void ShowProgressMessage(string message)
        {
            pages.Progress.SetProgressMessage(message);
        }

        public void PageFailedSetPageTitle(string text)
        {
            pages.Failed.SetHeaderText(text);
        }

        public void PageFailedSetDialogText(string text)
        {
            pages.Failed.SetErrorText(text);
        }

        public void PageFileInUseSetErrorMessage(string fileInUseText)
        {
            pages.FileInUse.SetErrorText(fileInUseText);
        }

        public void ShowErrorRetryPage(string errorMessage)
        {
            pages.FailedMessage.SetErrorText(errorMessage);
            ShowPage(pages.FailedMessage as TPage);
        }

        /// <summary>
        /// Fills the hardware page before it is shown: an operating system below Windows 7 stops
        /// setup, no NVIDIA driver is a warning.
        /// </summary>
        protected static void CheckHardware(IHwTestPage pageHwTest)
        {
            string osMessage = OFMBundleMain.Devices.OperatingSystem.IsOperatingSystemOk();
            if (osMessage.Length == 0)
            {
                pageHwTest.setOsOk(null, Environment.OSVersion.VersionString);
            }
            else
            {
                pageHwTest.setOsError(osMessage, osMessage);
            }

            pageHwTest.setMemoryOk(null, string.Format(CultureInfo.CurrentCulture, "{0} GB", Memory.GetTotalPhysicalMemory()));

            string driver;
            int major, minor;
            if (GraphicCards.NvidiaGetDriverVersion(out driver, out major, out minor))
            {
                pageHwTest.setGraphicsOk(null, driver);
            }
            else
            {
                pageHwTest.setGraphicsWarning(driver, "No NVIDIA graphics driver found");
            }
        }

        public void SetWindowTitle(string title)
        {
            Dispatcher.Invoke(() => Title = title);
        }

        public void ShowWindow()
        {
            ShowDialog();
        }

        /// <summary>
        /// An upgrade runs from its own page alone: the install wizard's steps drop out.
        /// </summary>
        public void SetUpgradeUISequence()
        {
            Dispatcher.Invoke(() => Array.ForEach(steps, wizard.DisablePage));
        }

        /// <summary>
        /// Greys the window's close button (SC_CLOSE) so the page's own buttons are the way out.
        /// </summary>
        public void DisableWndCloseButton(bool disable)
        {
            Dispatcher.Invoke(() => WindowMenu.EnableMenuItem(WindowMenu.GetSystemMenu(new WindowInteropHelper(this).Handle, false), 0xF060, disable ? 1u : 0u));
        }
    }

    internal static class WindowMenu
    {
        [DllImport("user32.dll")]
        internal static extern IntPtr GetSystemMenu(IntPtr hWnd, bool revert);

        [DllImport("user32.dll")]
        internal static extern bool EnableMenuItem(IntPtr menu, uint item, uint enable);
    }
}
