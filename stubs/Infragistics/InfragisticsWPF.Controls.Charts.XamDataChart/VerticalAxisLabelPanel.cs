// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the panel that holds a vertical axis's labels; it keeps the axis it belongs to.
using System.Windows.Controls;

namespace Infragistics.Controls.Charts
{
    public partial class VerticalAxisLabelPanel : Panel
    {
        public Axis Axis { get; set; }
    }
}
