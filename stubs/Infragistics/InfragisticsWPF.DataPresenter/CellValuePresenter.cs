// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: the
// element that shows one cell's value in the grid. Its look comes from the style a field gives it.
using System.Windows.Controls;

namespace Infragistics.Windows.DataPresenter
{
    public partial class CellValuePresenter : ContentControl
    {
    }
}
