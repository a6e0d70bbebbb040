// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter): the record a cell belongs to (109's
// grid reads the row's data item while a cell is edited), kept as given.
namespace Infragistics.Windows.DataPresenter
{
    public partial class Cell
    {
        public DataRecord Record { get; set; }
    }
}
