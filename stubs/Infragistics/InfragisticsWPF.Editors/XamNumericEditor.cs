// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the numeric
// editor, a plain control that keeps its value. Nothing is drawn.
using System;
using System.Windows;

namespace Infragistics.Windows.Editors
{
    public partial class XamNumericEditor : ValueEditor
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(XamNumericEditor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public override bool CanEditType(Type type)
        {
            return type.IsPrimitive || type == typeof(decimal);
        }

        public override bool CanRenderType(Type type)
        {
            return CanEditType(type);
        }
    }
}
