// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the date
// editor, a plain control that keeps its value and raises ValueChanged when it changes. Nothing is
// drawn.
using System;
using System.Windows;

namespace Infragistics.Windows.Editors
{
    public partial class XamDateTimeEditor : ValueEditor
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(XamDateTimeEditor),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((XamDateTimeEditor)d).ValueChanged?.Invoke(d, new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue))));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<object> ValueChanged;

        public override bool CanEditType(Type type)
        {
            return type == typeof(DateTime) || type == typeof(DateTime?);
        }

        public override bool CanRenderType(Type type)
        {
            return CanEditType(type);
        }
    }
}
