using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace OFMBundleMain
{
    /// <summary>
    /// What the installer windows of the page assemblies (BundleWindow) share, whose layout files
    /// were not in the repo: a header, the current page and two buttons, built in code. The action
    /// button calls the page's CommandButton_Click, the option button its RetryButton_Click; a
    /// page that returns false leaves the step to the window, which takes the next or previous
    /// wizard step from a PageManager. An empty button text hides that button. Engine callbacks
    /// reach the window from another thread, so every change runs on its dispatcher.
    /// </summary>
    /// <typeparam name="TPage">The page contract of the assembly.</typeparam>
    public abstract class BundleWindowBase<TPage> : Window where TPage : class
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
