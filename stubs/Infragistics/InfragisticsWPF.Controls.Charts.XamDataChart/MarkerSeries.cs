// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: a series that marks its points; it keeps its marker settings. Nothing is drawn.
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Controls.Charts
{
    public abstract partial class MarkerSeries : Series
    {
        public MarkerType MarkerType { get; set; } = MarkerType.Automatic;

        public Brush MarkerBrush { get; set; }

        public DataTemplate MarkerTemplate { get; set; }
    }
}
