// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the mouse events a chart raises over its series. The stand-in chart draws nothing, so
// nothing raises them here; they carry the series, its data item and the mouse position.
using System.Windows;
using System.Windows.Input;

namespace Infragistics.Controls.Charts
{
    public partial class ChartMouseEventArgs : RoutedEventArgs
    {
        private readonly MouseEventArgs mouseArgs;

        public ChartMouseEventArgs(SeriesViewer chart, Series series, object item, MouseEventArgs mouseArgs)
        {
            Chart = chart;
            Series = series;
            Item = item;
            this.mouseArgs = mouseArgs;
        }

        public SeriesViewer Chart { get; }

        public Series Series { get; }

        public object Item { get; }

        public Point GetPosition(IInputElement relativeTo) => mouseArgs?.GetPosition(relativeTo) ?? new Point();
    }

    public delegate void DataChartMouseEventHandler(object sender, ChartMouseEventArgs e);

    public partial class SeriesViewer
    {
        public event DataChartMouseEventHandler SeriesMouseMove;

        public event DataChartMouseEventHandler SeriesMouseLeave;

        /// <summary>Raised after the chart has drawn its series again.</summary>
        public event System.EventHandler RefreshCompleted;
    }
}
