// Stand-in for Infragistics WPF (InfragisticsWPF.DragDrop), which can't be had here: the settings
// of a drag source and the routed events of a drag that ends or drops. Nothing drags here, so only
// a host raises them.
using System.Windows;

namespace Infragistics.DragDrop
{
    public partial class DragSource : FrameworkElement
    {
        public static readonly RoutedEvent DragEndEvent = EventManager.RegisterRoutedEvent(
            "DragEnd", RoutingStrategy.Direct, typeof(System.EventHandler<DragDropEventArgs>), typeof(DragSource));

        public static readonly RoutedEvent DropEvent = EventManager.RegisterRoutedEvent(
            "Drop", RoutingStrategy.Direct, typeof(System.EventHandler<DropEventArgs>), typeof(DragSource));

        public bool IsDraggable { get; set; }

        public event System.EventHandler<DragDropEventArgs> DragEnd
        {
            add { AddHandler(DragEndEvent, value); }
            remove { RemoveHandler(DragEndEvent, value); }
        }

        public new event System.EventHandler<DropEventArgs> Drop
        {
            add { AddHandler(DropEvent, value); }
            remove { RemoveHandler(DropEvent, value); }
        }
    }
}
