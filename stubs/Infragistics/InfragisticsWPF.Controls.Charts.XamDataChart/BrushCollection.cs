// Stand-in for Infragistics WPF (BrushCollection of InfragisticsWPF), which can't be had here: an
// ordered list of brushes, kept here beside the chart series that use it.
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace Infragistics
{
    public partial class BrushCollection : ObservableCollection<Brush>
    {
    }
}
