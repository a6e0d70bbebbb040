// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: the tab control, a
// plain WPF TabControl.
using System.Windows.Controls;

namespace Infragistics.Windows.Controls
{
    public partial class XamTabControl : TabControl
    {
    }
}
