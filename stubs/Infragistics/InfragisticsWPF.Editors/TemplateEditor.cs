// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: an editor whose
// look is a template given by its host; it shows its DisplayTemplate as its own template.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Infragistics.Windows.Editors
{
    public partial class TemplateEditor : ValueEditor
    {
        public static readonly DependencyProperty DisplayTemplateProperty = DependencyProperty.Register(
            "DisplayTemplate", typeof(ControlTemplate), typeof(TemplateEditor),
            new FrameworkPropertyMetadata(null, (d, e) => ((Control)d).Template = (ControlTemplate)e.NewValue));

        public ControlTemplate DisplayTemplate
        {
            get { return (ControlTemplate)GetValue(DisplayTemplateProperty); }
            set { SetValue(DisplayTemplateProperty, value); }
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
