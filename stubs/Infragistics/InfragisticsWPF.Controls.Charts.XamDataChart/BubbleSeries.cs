// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: X/Y points sized by one member and filled by another through a brush scale. It keeps its
// settings; nothing is drawn.
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    public partial class BubbleSeries : ScatterBase
    {
        public string RadiusMemberPath { get; set; }

        public string FillMemberPath { get; set; }

        public BrushScale FillScale { get; set; }
    }

    public partial class BrushScale
    {
        public Infragistics.BrushCollection Brushes { get; set; }
    }

    /// <summary>
    /// Picks a brush for a value by where it falls between MinimumValue and MaximumValue.
    /// </summary>
    public partial class ValueBrushScale : BrushScale
    {
        public double MinimumValue { get; set; } = double.NaN;

        public double MaximumValue { get; set; } = double.NaN;
    }
}
