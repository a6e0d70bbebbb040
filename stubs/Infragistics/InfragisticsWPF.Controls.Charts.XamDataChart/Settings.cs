// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the label and title settings of axes, kept as given.
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Infragistics.Controls.Charts
{
    /// <summary>
    /// Where an axis title stands.
    /// </summary>
    public enum TitlePosition
    {
        Auto,
        Left,
        Right,
        Top,
        Bottom
    }

    public abstract partial class AxisTextSettings : Freezable
    {
        public FontFamily FontFamily { get; set; }

        public FontStyle FontStyle { get; set; } = FontStyles.Normal;

        public FontWeight FontWeight { get; set; } = FontWeights.Normal;

        public FontStretch FontStretch { get; set; } = FontStretches.Normal;

        public double FontSize { get; set; } = 12;

        public Brush Foreground { get; set; }

        public double Angle { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Center;

        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Center;

        public Thickness Margin { get; set; }

        public double Opacity { get; set; } = 1;

        public Effect Effect { get; set; }
    }

    public partial class AxisLabelSettings : AxisTextSettings
    {
        /// <summary>
        /// The room the labels take beside the axis.
        /// </summary>
        public double Extent { get; set; }

        protected override Freezable CreateInstanceCore()
        {
            return new AxisLabelSettings();
        }
    }

    public partial class TitleSettings : AxisTextSettings
    {
        public TitlePosition Position { get; set; }

        protected override Freezable CreateInstanceCore()
        {
            return new TitleSettings();
        }
    }
}
