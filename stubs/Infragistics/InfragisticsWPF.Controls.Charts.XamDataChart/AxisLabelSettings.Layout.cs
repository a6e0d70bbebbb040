// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): more label settings of
// an axis (107's label converters set them), kept as given.
using System.Windows;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Where an axis's labels stand.
    /// </summary>
    public enum AxisLabelsLocation
    {
        OutsideLeft,
        OutsideRight,
        OutsideTop,
        OutsideBottom,
        InsideLeft,
        InsideRight,
        InsideTop,
        InsideBottom
    }

    public partial class AxisLabelSettings
    {
        public Visibility Visibility { get; set; } = Visibility.Visible;

        public TextAlignment TextAlignment { get; set; }

        public AxisLabelsLocation Location { get; set; }

        public Thickness Padding { get; set; }
    }
}
