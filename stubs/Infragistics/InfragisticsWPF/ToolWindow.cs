// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: a tool window whose
// content is shown in a plain modal window over its owner. Setting DialogResult closes it; the
// callback given to ShowDialog gets the result once it has closed.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Controls
{
    public partial class ToolWindow : ContentControl
    {
        private Window host;
        private bool? dialogResult;
        private double left;
        private double top;

        public string Title { get; set; }

        public ResizeMode ResizeMode { get; set; }

        public ToolWindowStartupLocation WindowStartupLocation { get; set; }

        public FrameworkElement Owner { get; private set; }

        public double Left
        {
            get { return left; }
            set
            {
                left = value;
                if (host != null)
                {
                    host.Left = value;
                }
            }
        }

        public double Top
        {
            get { return top; }
            set
            {
                top = value;
                if (host != null)
                {
                    host.Top = value;
                }
            }
        }

        public bool? DialogResult
        {
            get { return dialogResult; }
            set
            {
                dialogResult = value;
                Close();
            }
        }

        public event EventHandler<CancelEventArgs> Closing;

        public void ShowDialog(FrameworkElement owner, Action<ToolWindow, bool?> closedCallback)
        {
            Owner = owner;
            host = new Window
            {
                Content = this,
                Title = Title,
                ResizeMode = ResizeMode,
                Owner = owner == null ? null : Window.GetWindow(owner),
                WindowStartupLocation = WindowStartupLocation == ToolWindowStartupLocation.Manual
                    ? System.Windows.WindowStartupLocation.Manual
                    : System.Windows.WindowStartupLocation.CenterOwner,
                Left = left,
                Top = top
            };
            host.Closing += (sender, e) => Closing?.Invoke(this, e);
            host.ShowDialog();
            host.Content = null;
            host = null;
            closedCallback?.Invoke(this, dialogResult);
        }

        public void Close()
        {
            host?.Close();
        }
    }

    public enum ToolWindowStartupLocation
    {
        Manual,
        CenterOwnerWindow
    }
}
