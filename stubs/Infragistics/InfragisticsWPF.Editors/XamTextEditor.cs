// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the text
// editor, a plain control that keeps its value. Its look is the template its host gives it.
using System;
using System.Windows;

namespace Infragistics.Windows.Editors
{
    public partial class XamTextEditor : ValueEditor
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(object), typeof(XamTextEditor), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public override bool CanEditType(Type type)
        {
            return true;
        }

        public override bool CanRenderType(Type type)
        {
            return true;
        }
    }
}
