// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the panel that holds a horizontal axis's labels; it keeps the axis it belongs to.
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    public partial class HorizontalAxisLabelPanel : Panel
    {
        public Axis Axis { get; set; }
    }
}
