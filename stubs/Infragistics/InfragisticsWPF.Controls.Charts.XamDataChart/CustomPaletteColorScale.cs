// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: a colour scale over a palette between a minimum and a maximum value, blending neighbouring
// palette colours in RGB or HSV.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    public enum ColorScaleInterpolationMode
    {
        Select,
        InterpolateRGB,
        InterpolateHSV
    }

    public partial class CustomPaletteColorScale : DependencyObject
    {
        public static readonly DependencyProperty MinimumValueProperty = DependencyProperty.Register(
            nameof(MinimumValue), typeof(double), typeof(CustomPaletteColorScale), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty MaximumValueProperty = DependencyProperty.Register(
            nameof(MaximumValue), typeof(double), typeof(CustomPaletteColorScale), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty InterpolationModeProperty = DependencyProperty.Register(
            nameof(InterpolationMode), typeof(ColorScaleInterpolationMode), typeof(CustomPaletteColorScale),
            new PropertyMetadata(ColorScaleInterpolationMode.Select));

        public ObservableCollection<Color> Palette { get; } = new ObservableCollection<Color>();

        public double MinimumValue
        {
            get { return (double)GetValue(MinimumValueProperty); }
            set { SetValue(MinimumValueProperty, value); }
        }

        public double MaximumValue
        {
            get { return (double)GetValue(MaximumValueProperty); }
            set { SetValue(MaximumValueProperty, value); }
        }

        public ColorScaleInterpolationMode InterpolationMode
        {
            get { return (ColorScaleInterpolationMode)GetValue(InterpolationModeProperty); }
            set { SetValue(InterpolationModeProperty, value); }
        }
    }
}
