// Stand-in for Infragistics WPF (InfragisticsWPF), which can't be had here: how a grid lets its
// records be selected (103's result grids turn record selection on for an export and off after).
namespace Infragistics.Windows.Controls
{
    public enum SelectionType
    {
        Default,
        None,
        Single,
        Extended
    }
}
