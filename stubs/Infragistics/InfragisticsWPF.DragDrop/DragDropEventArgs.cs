// Stand-in for Infragistics WPF (InfragisticsWPF.DragDrop), which can't be had here: the event
// arguments of a drag (its start, with the element shown while dragging) and of a drop (the
// elements dropped on). The drag-and-drop manager raises them; nothing drags here, so they are
// made only by a host or a test (their constructors are not public, as in the library).
using System.Collections.ObjectModel;
using System.Windows;

namespace Infragistics.DragDrop
{
    public partial class DragDropEventArgs : RoutedEventArgs
    {
        public DragDropEventArgs()
        {
        }

        /// <summary>The element being dragged.</summary>
        public UIElement DragSource { get; protected set; }
    }

    public partial class DragDropStartEventArgs : DragDropEventArgs
    {
        internal DragDropStartEventArgs(DragDropEventArgs args)
        {
            DragSource = args.DragSource;
        }

        /// <summary>The element whose picture follows the mouse.</summary>
        public UIElement DragSnapshotElement { get; set; }
    }

    public partial class DropEventArgs : DragDropEventArgs
    {
        private ReadOnlyCollection<UIElement> dropTargetElements;

        internal DropEventArgs(DragDropEventArgs args, object data)
        {
            DragSource = args.DragSource;
            Data = data;
        }

        public object Data { get; }

        /// <summary>The elements under the mouse at the drop, topmost first.</summary>
        public ReadOnlyCollection<UIElement> DropTargetElements
        {
            get { return dropTargetElements; }
        }
    }
}
