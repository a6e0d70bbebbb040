// Stand-in for Infragistics WPF (InfragisticsWPF.Editors), which can't be had here: the bounds an
// editor accepts; a null bound is no bound.
namespace Infragistics.Windows.Editors
{
    public partial class ValueConstraint
    {
        public object MinInclusive { get; set; }

        public object MaxInclusive { get; set; }
    }
}
