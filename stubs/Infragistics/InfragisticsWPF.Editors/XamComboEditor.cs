// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the combo
// editor, a plain control that keeps its items and selected item and raises SelectedItemChanged
// when the selection changes. Nothing is drawn.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
    public partial class XamComboEditor : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(XamComboEditor), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(XamComboEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((XamComboEditor)d).SelectedItemChanged?.Invoke(d, new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue))));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> SelectedItemChanged;
    }
}
