// Stand-in for Infragistics WPF (InfragisticsWPF.DragDrop), which can't be had here: the manager's
// attached properties that mark an element as a drag source or a drop target. Nothing drags here:
// the settings are kept and read back; a host raises the source's events.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.DragDrop")]

namespace Infragistics.DragDrop
{
    public static partial class DragDropManager
    {
        public static readonly DependencyProperty DragSourceProperty = DependencyProperty.RegisterAttached(
            "DragSource", typeof(DragSource), typeof(DragDropManager));

        public static readonly DependencyProperty DropTargetProperty = DependencyProperty.RegisterAttached(
            "DropTarget", typeof(DropTarget), typeof(DragDropManager));

        public static DragSource GetDragSource(DependencyObject element)
        {
            return (DragSource)element.GetValue(DragSourceProperty);
        }

        public static void SetDragSource(DependencyObject element, DragSource value)
        {
            element.SetValue(DragSourceProperty, value);
        }

        public static DropTarget GetDropTarget(DependencyObject element)
        {
            return (DropTarget)element.GetValue(DropTargetProperty);
        }

        public static void SetDropTarget(DependencyObject element, DropTarget value)
        {
            element.SetValue(DropTargetProperty, value);
        }
    }
}
