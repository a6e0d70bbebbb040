// Stand-in for Infragistics WPF (InfragisticsWPF.DockManager), which can't be had here: the dock
// manager, a plain control. It keeps its root split panes (as logical children), the layout
// settings given to it and the pane last activated; GetPanes walks the panes it holds. Nothing is
// drawn, docked, floated or dragged, so the tool window and drag events are never raised here.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Infragistics.Windows.DockManager.Events;

[assembly: XmlnsDefinition("http://infragistics.com/DockManager", "Infragistics.Windows.DockManager")]

namespace Infragistics.Windows.DockManager
{
    public partial class XamDockManager : ContentControl
    {
        public static readonly DependencyProperty InitialLocationProperty = DependencyProperty.RegisterAttached(
            "InitialLocation", typeof(InitialPaneLocation), typeof(XamDockManager), new FrameworkPropertyMetadata(InitialPaneLocation.DockedLeft));

        public static readonly DependencyProperty FloatingSizeProperty = DependencyProperty.RegisterAttached(
            "FloatingSize", typeof(Size), typeof(XamDockManager), new FrameworkPropertyMetadata(new Size(double.PositiveInfinity, double.PositiveInfinity)));

        public static readonly DependencyProperty FloatingLocationProperty = DependencyProperty.RegisterAttached(
            "FloatingLocation", typeof(Point?), typeof(XamDockManager), new FrameworkPropertyMetadata(null));

        private readonly PaneCollection<SplitPane> panes;

        private readonly List<ContentPane> activation = new List<ContentPane>();

        private ContentPane activePane;

        public XamDockManager()
        {
            panes = new PaneCollection<SplitPane>(AddLogicalChild, RemoveLogicalChild);
        }

        public event RoutedPropertyChangedEventHandler<ContentPane> ActivePaneChanged;

        public event EventHandler<PaneToolWindowEventArgs> ToolWindowLoaded;

        public event EventHandler<PaneDragStartingEventArgs> PaneDragStarting;

        public event EventHandler<PaneDragEndedEventArgs> PaneDragEnded;

        public PaneCollection<SplitPane> Panes
        {
            get { return panes; }
        }

        public ContentPane ActivePane
        {
            get { return activePane; }
        }

        public FloatingWindowCaptionSource FloatingWindowCaptionSource { get; set; }

        public bool ShowFloatingWindowsInTaskbar { get; set; }

        public FloatingWindowVisibility FloatingWindowVisibility { get; set; }

        public static InitialPaneLocation GetInitialLocation(DependencyObject d)
        {
            return (InitialPaneLocation)d.GetValue(InitialLocationProperty);
        }

        public static void SetInitialLocation(DependencyObject d, InitialPaneLocation value)
        {
            d.SetValue(InitialLocationProperty, value);
        }

        public static Size GetFloatingSize(DependencyObject d)
        {
            return (Size)d.GetValue(FloatingSizeProperty);
        }

        public static void SetFloatingSize(DependencyObject d, Size value)
        {
            d.SetValue(FloatingSizeProperty, value);
        }

        public static Point? GetFloatingLocation(DependencyObject d)
        {
            return (Point?)d.GetValue(FloatingLocationProperty);
        }

        public static void SetFloatingLocation(DependencyObject d, Point? value)
        {
            d.SetValue(FloatingLocationProperty, value);
        }

        /// <summary>
        /// The content panes held by the manager, depth first. VisibleOrder gives those whose
        /// Visibility is Visible, in layout order; ActivationOrder gives all of them, the most
        /// recently activated first and the never-activated ones after, in layout order.
        /// </summary>
        public IEnumerable<ContentPane> GetPanes(PaneNavigationOrder order)
        {
            var all = panes.SelectMany(Descendants).ToList();
            if (order == PaneNavigationOrder.VisibleOrder)
            {
                return all.Where(p => p.Visibility == Visibility.Visible).ToList();
            }

            activation.RemoveAll(p => !all.Contains(p));
            return activation.Concat(all.Except(activation)).ToList();
        }

        internal void Activate(ContentPane pane)
        {
            activation.Remove(pane);
            activation.Insert(0, pane);
            if (ReferenceEquals(activePane, pane))
            {
                return;
            }

            var old = activePane;
            activePane = pane;
            ActivePaneChanged?.Invoke(this, new RoutedPropertyChangedEventArgs<ContentPane>(old, pane));
        }

        private static IEnumerable<ContentPane> Descendants(FrameworkElement element)
        {
            if (element is ContentPane contentPane)
            {
                return new[] { contentPane };
            }

            if (element is SplitPane splitPane)
            {
                return splitPane.Panes.SelectMany(Descendants);
            }

            if (element is TabGroupPane tabGroupPane)
            {
                return tabGroupPane.Items.OfType<FrameworkElement>().SelectMany(Descendants);
            }

            return Enumerable.Empty<ContentPane>();
        }
    }

    /// <summary>
    /// A pane collection whose items are logical children of its owner, so that a pane's Parent
    /// is the split pane or manager that holds it; an element can be held by one owner at a time.
    /// </summary>
    public partial class PaneCollection<T> : ObservableCollection<T>
        where T : FrameworkElement
    {
        private readonly Action<object> add;

        private readonly Action<object> remove;

        internal PaneCollection(Action<object> add, Action<object> remove)
        {
            this.add = add;
            this.remove = remove;
        }

        protected override void InsertItem(int index, T item)
        {
            add(item);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            remove(this[index]);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            remove(this[index]);
            add(item);
            base.SetItem(index, item);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                remove(item);
            }

            base.ClearItems();
        }
    }

    public enum PaneNavigationOrder
    {
        ActivationOrder,
        VisibleOrder
    }

    public enum InitialPaneLocation
    {
        DockedLeft,
        DockedTop,
        DockedRight,
        DockedBottom,
        DockableFloating,
        FloatingOnly
    }

    public enum PaneLocation
    {
        Unknown,
        DockedLeft,
        DockedTop,
        DockedRight,
        DockedBottom,
        Floating,
        FloatingOnly,
        Document
    }

    public enum PaneCloseAction
    {
        HidePane,
        RemovePane
    }

    public enum FloatingWindowCaptionSource
    {
        UseToolWindowTitle,
        UseContentPaneCaption
    }

    public enum FloatingWindowVisibility
    {
        Visible,
        Hidden,
        Collapsed,
        SyncWithDockManagerWindow
    }
}
