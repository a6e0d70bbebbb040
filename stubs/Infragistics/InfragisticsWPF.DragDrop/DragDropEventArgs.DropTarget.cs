// Stand-in for Infragistics WPF (InfragisticsWPF.DragDrop), which can't be had here: the element
// a drag is over or was dropped on.
using System.Windows;

namespace Infragistics.DragDrop
{
    public partial class DragDropEventArgs
    {
        /// <summary>The element under the mouse.</summary>
        public UIElement DropTarget { get; protected set; }
    }
}
