// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: a
// field's cell style and least width; kept, not applied (nothing is drawn).
using System.Windows;

namespace Infragistics.Windows.DataPresenter
{
    public partial class FieldSettings
    {
        public Style CellValuePresenterStyle { get; set; }

        public double CellMinWidth { get; set; }
    }
}
