// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): brush scales are
// dependency objects, so 105's map layers bind the value range of a contour fill scale.
using System.Windows;

namespace Infragistics.Controls.Charts
{
    public partial class BrushScale : DependencyObject
    {
    }

    public partial class ValueBrushScale
    {
        public static readonly DependencyProperty MinimumValueProperty = DependencyProperty.Register(
            nameof(MinimumValue), typeof(double), typeof(ValueBrushScale),
            new PropertyMetadata(double.NaN, (d, e) => ((ValueBrushScale)d).MinimumValue = (double)e.NewValue));

        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register(
            nameof(MaximumValue), typeof(double), typeof(ValueBrushScale),
            new PropertyMetadata(double.NaN, (d, e) => ((ValueBrushScale)d).MaximumValue = (double)e.NewValue));
    }
}
