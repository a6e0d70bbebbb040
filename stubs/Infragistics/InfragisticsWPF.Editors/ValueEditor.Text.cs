// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the text an
// editor shows (109's grid checks a name while it is edited), kept as given.
namespace Infragistics.Windows.Editors
{
    public abstract partial class ValueEditor
    {
        public string Text { get; set; }
    }
}
