// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: a mouse button pressed over a chart's series. The stand-in chart draws nothing, so nothing
// raises it here; it carries the series, its data item and the mouse position.
using System.Windows;
using System.Windows.Input;

namespace Infragistics.Controls.Charts
{
    public partial class DataChartMouseButtonEventArgs : RoutedEventArgs
    {
        private readonly MouseButtonEventArgs mouseArgs;

        public DataChartMouseButtonEventArgs(SeriesViewer chart, Series series, object item, MouseButtonEventArgs mouseArgs)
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

    public delegate void DataChartMouseButtonEventHandler(object sender, DataChartMouseButtonEventArgs e);

    public partial class SeriesViewer
    {
        public event DataChartMouseButtonEventHandler SeriesMouseLeftButtonDown;
    }
}
