// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the marker shapes of chart series.
namespace Infragistics.Controls.Charts
{
    public enum MarkerType
    {
        Unset,
        None,
        Automatic,
        Circle,
        Triangle,
        Pyramid,
        Square,
        Diamond,
        Pentagon,
        Hexagon,
        Tetragram,
        Pentagram,
        Hexagram
    }
}
