// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): the style of a
// chart's crosshair lines, kept as given (108's tooltip looks for the lines drawn in it).
using System.Windows;

namespace Infragistics.Controls.Charts
{
    public partial class SeriesViewer
    {
        public Style CrosshairLineStyle { get; set; }
    }
}
