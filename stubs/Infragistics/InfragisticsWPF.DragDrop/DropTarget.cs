// Stand-in for Infragistics WPF (InfragisticsWPF.DragDrop), which can't be had here: the setting
// that lets an element take drops.
using System.Windows;

namespace Infragistics.DragDrop
{
    public partial class DropTarget : DependencyObject
    {
        public bool IsDropTarget { get; set; }
    }
}
