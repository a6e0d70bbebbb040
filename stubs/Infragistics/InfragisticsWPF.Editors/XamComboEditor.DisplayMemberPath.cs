// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the member of
// each item that the combo editor shows; kept, nothing is drawn.
namespace Infragistics.Windows.Editors
{
    public partial class XamComboEditor
    {
        public string DisplayMemberPath { get; set; }
    }
}
