// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): the line thickness of
// a series (107's crosshair lines bind it).
using System.Windows;

namespace Infragistics.Controls.Charts
{
    public abstract partial class Series
    {
        public static readonly DependencyProperty ThicknessProperty = DependencyProperty.Register(
            nameof(Thickness), typeof(double), typeof(Series), new PropertyMetadata(1.5));

        public double Thickness
        {
            get { return (double)GetValue(ThicknessProperty); }
            set { SetValue(ThicknessProperty, value); }
        }
    }
}
