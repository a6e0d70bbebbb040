// Stand-in for Infragistics WPF (InfragisticsWPF.DataPresenter), which can't be had here: the
// settings every field of the grid starts from.
namespace Infragistics.Windows.DataPresenter
{
    public abstract partial class DataPresenterBase
    {
        public FieldSettings FieldSettings { get; set; } = new FieldSettings();
    }
}
