// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter): the record whose cell a presenter
// shows.
namespace Infragistics.Windows.DataPresenter
{
    public partial class CellValuePresenter
    {
        public DataRecord Record { get; set; }
    }
}
