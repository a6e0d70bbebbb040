// Stand-in for Infragistics WPF (InfragisticsWPF.DockManager), which can't be had here: the panes
// of the dock manager. A split pane holds panes side by side (Vertical splitter) or stacked
// (Horizontal splitter), a tab group holds panes as tabs, and a content pane holds one view with
// its header and settings. Closing a content pane hides it (HidePane) or takes it out of its
// parent (RemovePane), then raises Closed. Nothing is drawn.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Windows.DockManager.Events;

namespace Infragistics.Windows.DockManager
{
    public partial class SplitPane : FrameworkElement
    {
        public static readonly DependencyProperty RelativeSizeProperty = DependencyProperty.RegisterAttached(
            "RelativeSize", typeof(Size), typeof(SplitPane), new FrameworkPropertyMetadata(new Size(100, 100)));

        private readonly PaneCollection<FrameworkElement> panes;

        public SplitPane()
        {
            panes = new PaneCollection<FrameworkElement>(AddLogicalChild, RemoveLogicalChild);
        }

        public PaneCollection<FrameworkElement> Panes
        {
            get { return panes; }
        }

        public Orientation SplitterOrientation { get; set; } = Orientation.Vertical;

        public static Size GetRelativeSize(DependencyObject d)
        {
            return (Size)d.GetValue(RelativeSizeProperty);
        }

        public static void SetRelativeSize(DependencyObject d, Size value)
        {
            d.SetValue(RelativeSizeProperty, value);
        }
    }

    public partial class TabGroupPane : TabControl
    {
    }

    public partial class ContentPane : HeaderedContentControl
    {
        public bool AllowClose { get; set; } = true;

        public bool AllowPinning { get; set; } = true;

        public bool AllowDocking { get; set; } = true;

        public bool? AllowDockingLeft { get; set; }

        public bool? AllowDockingBottom { get; set; }

        public bool? AllowDockingRight { get; set; }

        public bool? AllowDockingTop { get; set; }

        public bool AllowDockingInTabGroup { get; set; } = true;

        public bool AllowInDocumentHost { get; set; } = true;

        public Visibility PinButtonVisibility { get; set; }

        public Visibility CloseButtonVisibility { get; set; }

        public Visibility WindowPositionMenuVisibility { get; set; }

        public PaneCloseAction CloseAction { get; set; }

        public ImageSource Image { get; set; }

        /// <summary>False while the pane is unpinned (shown as a tab at the manager's edge).</summary>
        public bool IsPinned { get; set; } = true;

        /// <summary>Where the pane sits: from the initial location of the outermost split pane holding it.</summary>
        public PaneLocation PaneLocation
        {
            get
            {
                FrameworkElement root = this;
                while (root.Parent is SplitPane || root.Parent is TabGroupPane)
                {
                    root = (FrameworkElement)root.Parent;
                }

                if (!(root.Parent is XamDockManager))
                {
                    return PaneLocation.Unknown;
                }

                switch (XamDockManager.GetInitialLocation(root))
                {
                    case InitialPaneLocation.DockedTop: return PaneLocation.DockedTop;
                    case InitialPaneLocation.DockedRight: return PaneLocation.DockedRight;
                    case InitialPaneLocation.DockedBottom: return PaneLocation.DockedBottom;
                    case InitialPaneLocation.DockableFloating: return PaneLocation.Floating;
                    case InitialPaneLocation.FloatingOnly: return PaneLocation.FloatingOnly;
                    default: return PaneLocation.DockedLeft;
                }
            }
        }

        public event EventHandler<PaneClosingEventArgs> Closing;

        public event EventHandler<PaneClosedEventArgs> Closed;

        /// <summary>Makes this the active pane of the dock manager that holds it.</summary>
        public bool Activate()
        {
            DependencyObject parent = Parent;
            while (parent != null && !(parent is XamDockManager))
            {
                parent = LogicalTreeHelper.GetParent(parent);
            }

            var manager = parent as XamDockManager;
            if (manager == null)
            {
                return false;
            }

            manager.Activate(this);
            return true;
        }

        public bool ExecuteCommand(RoutedCommand command)
        {
            if (command != ContentPaneCommands.Close || !AllowClose)
            {
                return false;
            }

            var closing = new PaneClosingEventArgs();
            Closing?.Invoke(this, closing);
            if (closing.Cancel)
            {
                return false;
            }

            if (CloseAction == PaneCloseAction.RemovePane)
            {
                (Parent as SplitPane)?.Panes.Remove(this);
                (Parent as TabGroupPane)?.Items.Remove(this);
            }
            else
            {
                Visibility = Visibility.Collapsed;
            }

            Closed?.Invoke(this, new PaneClosedEventArgs());
            return true;
        }
    }

    public static partial class ContentPaneCommands
    {
        public static readonly RoutedCommand Close = new RoutedCommand("Close", typeof(ContentPaneCommands));
    }

    /// <summary>The window that holds floating panes; no pane floats here, so none is created.</summary>
    public partial class PaneToolWindow : ContentControl
    {
        public string Title { get; set; }

        public bool AllowClose { get; set; } = true;

        public event CancelEventHandler Closing;

        public event EventHandler Closed;
    }

    /// <summary>The tab of a pane in a tab group or at an unpinned edge.</summary>
    public partial class PaneTabItem : TabItem
    {
        public ContentPane Pane
        {
            get { return Content as ContentPane; }
        }
    }
}

namespace Infragistics.Windows.DockManager.Events
{
    public partial class PaneClosingEventArgs : CancelEventArgs
    {
    }

    public partial class PaneClosedEventArgs : EventArgs
    {
    }

    public partial class PaneDragStartingEventArgs : CancelEventArgs
    {
    }

    public partial class PaneDragEndedEventArgs : EventArgs
    {
    }

    public partial class PaneToolWindowEventArgs : EventArgs
    {
        public PaneToolWindowEventArgs(PaneToolWindow window)
        {
            Window = window;
        }

        public PaneToolWindow Window { get; }
    }
}
