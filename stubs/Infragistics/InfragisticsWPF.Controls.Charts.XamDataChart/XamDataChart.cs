// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart), which can't be had
// here: the data chart, a plain control that keeps its axes and series. Its series get the chart
// as viewer and its size as viewport; the shown window is the whole world (0 to 1) unless set.
// Nothing is drawn.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Charts")]

namespace Infragistics.Controls.Charts
{
    public partial class SeriesViewer : Control
    {
        private Rect windowRect = new Rect(0, 0, 1, 1);

        public ObservableCollection<Series> Series { get; } = new ObservableCollection<Series>();

        public SeriesViewer()
        {
            Series.CollectionChanged += SeriesOnCollectionChanged;
            SizeChanged += (sender, e) =>
            {
                foreach (var item in Series)
                {
                    item.SetViewport(new Rect(e.NewSize));
                }
            };
        }

        /// <summary>
        /// The part of the world (0 to 1 in both directions) the chart shows.
        /// </summary>
        public Rect WindowRect
        {
            get { return windowRect; }
            set
            {
                var old = windowRect;
                windowRect = value;
                foreach (var item in Series)
                {
                    item.OnWindowRectChanged(old, value);
                }

                RaiseWindowRectChanged(old, value);
            }
        }

        public Rect ActualWindowRect => WindowRect;

        private void SeriesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (Series item in e.OldItems)
                {
                    item.SeriesViewer = null;
                }
            }

            if (e.NewItems != null)
            {
                foreach (Series item in e.NewItems)
                {
                    item.SeriesViewer = this;
                    item.SetViewport(new Rect(0, 0, ActualWidth, ActualHeight));
                }
            }
        }
    }

    public partial class XamDataChart : SeriesViewer
    {
        public AxisCollection Axes { get; } = new AxisCollection();
    }
}
