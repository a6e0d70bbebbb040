// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: what a series shows, as data, for a copy of the chart.
using System.Collections.Generic;

namespace Infragistics.Controls.Charts.VisualData
{
    public partial class SeriesVisualData
    {
        public List<object> Shapes { get; } = new List<object>();

        public List<object> MarkerShapes { get; } = new List<object>();

        public int[] Pixels { get; set; }

        public int PixelWidth { get; set; }
    }
}
