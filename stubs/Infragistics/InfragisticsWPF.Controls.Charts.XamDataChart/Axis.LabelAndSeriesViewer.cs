// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): an axis's label
// (a format or a template for its labels) and the chart it is in (set when the chart takes it).
namespace Infragistics.Controls.Charts
{
    public abstract partial class Axis
    {
        public object Label { get; set; }

        public SeriesViewer SeriesViewer { get; internal set; }
    }
}
