// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the base of the X/Y point series; it keeps its axes and member paths. Nothing is drawn.
namespace Infragistics.Controls.Charts
{
    public abstract partial class ScatterBase : MarkerSeries
    {
        public NumericXAxis XAxis { get; set; }

        public NumericYAxis YAxis { get; set; }

        public string XMemberPath { get; set; }

        public string YMemberPath { get; set; }
    }

    /// <summary>Points at X/Y positions.</summary>
    public partial class ScatterSeries : ScatterBase
    {
    }

    /// <summary>Points at X/Y positions joined by a line.</summary>
    public partial class ScatterLineSeries : ScatterBase
    {
    }
}
