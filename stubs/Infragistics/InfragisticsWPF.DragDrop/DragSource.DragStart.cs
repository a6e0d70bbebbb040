// Stand-in for Infragistics WPF (InfragisticsWPF.DragDrop), which can't be had here: the routed
// event of a drag that starts. Nothing drags here, so only a host raises it.
using System.Windows;

namespace Infragistics.DragDrop
{
    public partial class DragSource
    {
        public static readonly RoutedEvent DragStartEvent = EventManager.RegisterRoutedEvent(
            "DragStart", RoutingStrategy.Direct, typeof(System.EventHandler<DragDropStartEventArgs>), typeof(DragSource));

        public event System.EventHandler<DragDropStartEventArgs> DragStart
        {
            add { AddHandler(DragStartEvent, value); }
            remove { RemoveHandler(DragStartEvent, value); }
        }
    }
}
