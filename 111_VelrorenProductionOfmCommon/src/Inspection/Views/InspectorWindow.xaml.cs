/*
 * Hosts gadget views in a borderless, transparent tool window whose height is capped at the
 * virtual screen height. On load it moves to the position kept by the workspace facade, and on
 * unload it writes its current position back there. UpdateView replaces the hosted controls with
 * one control while AddView appends a control, each binding it to the given gadget.
 */
using System.Windows;
using Velroren.Production.Ofm.Common.Controls;

namespace Velroren.Production.Ofm.Common.Inspection.Views
{
    /// <summary>
    /// Interaction logic for InspectorWindow.xaml
    /// </summary>
    public partial class InspectorWindow
    {
        public InspectorWindow()
        {
            // Set before InitializeComponent and before showing, since WPF requires WindowStyle
            // None when AllowsTransparency is true and transparency can't change once the window
            // is shown.
            WindowStyle = WindowStyle.None;
            AllowsTransparency = true;
            MaxHeight = SystemParameters.VirtualScreenHeight;
            InitializeComponent();
            // FindResource throws if the style can't be found, so OfmToolWindowStyle must be
            // reachable from the window.
            var style = FindResource("OfmToolWindowStyle") as Style;
            Style = style;
        }

        internal void UpdateView(System.Windows.Controls.Control control, IGadget gadget)
        {
            GadgetContainer.Children.Clear();
            control.DataContext = gadget;
            GadgetContainer.Children.Add(control);
        }

        internal void AddView(System.Windows.Controls.Control control, IGadget gadget)
        {
            control.DataContext = gadget;
            GadgetContainer.Children.Add(control);
        }

        internal void ClearView()
        {
        }

        private void InspectorWindowOnLoaded(object sender, RoutedEventArgs e)
        {
            if (OfmServices.WorkspaceFacade == null)
            {
                return;
            }

            // A stored position of (0, 0) is treated as no saved position and keeps the default
            // startup location, so a window placed exactly at the top-left corner isn't restored
            // there.
            if (OfmServices.WorkspaceFacade != null)
                if (OfmServices.WorkspaceFacade.InspectorWindowPosition.X == 0d && OfmServices.WorkspaceFacade.InspectorWindowPosition.Y == 0d) return;

            // Manual is required for Left and Top to take effect instead of the startup location.
            WindowStartupLocation = WindowStartupLocation.Manual;
            Left = OfmServices.WorkspaceFacade.InspectorWindowPosition.X;
            Top = OfmServices.WorkspaceFacade.InspectorWindowPosition.Y;
        }

        private void InspectorWindowOnUnloaded(object sender, RoutedEventArgs e)
        {
            // Left and Top are saved on unload so the next Loaded can restore them.
            if (OfmServices.WorkspaceFacade != null)
            {
                OfmServices.WorkspaceFacade.InspectorWindowPosition = new Point(Left, Top);
            }
        }
    }
}
