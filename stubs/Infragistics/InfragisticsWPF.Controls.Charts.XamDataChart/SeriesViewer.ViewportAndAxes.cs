// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): the chart's plot
// area (its whole size here: no axes take room), the mouse entering a series, and the chart as the
// SeriesViewer of the axes it holds.
using System.Collections.Specialized;
using System.Windows;

namespace Infragistics.Controls.Charts
{
    public partial class SeriesViewer
    {
        public Rect ViewportRect => new Rect(0, 0, ActualWidth, ActualHeight);

        public event DataChartMouseEventHandler SeriesMouseEnter;
    }

    public partial class XamDataChart
    {
        public XamDataChart()
        {
            Axes.CollectionChanged += AxesOnCollectionChanged;
        }

        private void AxesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            foreach (Axis axis in e.OldItems ?? new Axis[0])
            {
                axis.SeriesViewer = null;
            }

            foreach (Axis axis in e.NewItems ?? new Axis[0])
            {
                axis.SeriesViewer = this;
            }
        }
    }
}
