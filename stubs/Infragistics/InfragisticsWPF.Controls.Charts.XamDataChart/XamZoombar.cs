// Stand-in for Infragistics WPF (the zoom bar of InfragisticsWPF.Controls.Charts.XamDataChart),
// which can't be had here: a bar that keeps a range (0 to 1) and raises ZoomChanged when it
// changes. A data chart owns a horizontal and a vertical one; setting their range sets the part of
// the chart's world that is shown, and a new window raises WindowRectChanged. Nothing is drawn.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls")]

namespace Infragistics
{
    public partial class RectChangedEventArgs : EventArgs
    {
        public RectChangedEventArgs(Rect oldRect, Rect newRect)
        {
            OldRect = oldRect;
            NewRect = newRect;
        }

        public Rect OldRect { get; }

        public Rect NewRect { get; }
    }
}

namespace Infragistics.Controls
{
    public partial class Range
    {
        public double Minimum { get; set; }

        public double Maximum { get; set; } = 1;
    }

    public partial class ZoomChangedEventArgs : EventArgs
    {
        public ZoomChangedEventArgs(Range oldRange, Range newRange)
        {
            OldRange = oldRange;
            NewRange = newRange;
        }

        public Range OldRange { get; }

        public Range NewRange { get; }
    }

    public partial class XamZoombar : Control
    {
        public static readonly DependencyProperty RangeProperty = DependencyProperty.Register(
            nameof(Range), typeof(Range), typeof(XamZoombar), new PropertyMetadata(null,
                (d, e) => ((XamZoombar)d).ZoomChanged?.Invoke(d, new ZoomChangedEventArgs((Range)e.OldValue, (Range)e.NewValue))));

        public XamZoombar()
        {
            Range = new Range();
        }

        public Range Range
        {
            get { return (Range)GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }

        public Orientation Orientation { get; set; }

        public event EventHandler<ZoomChangedEventArgs> ZoomChanged;
    }
}

namespace Infragistics.Controls.Charts
{
    public partial class SeriesViewer
    {
        public event EventHandler<RectChangedEventArgs> WindowRectChanged;

        internal void RaiseWindowRectChanged(Rect oldRect, Rect newRect)
        {
            if (oldRect != newRect)
            {
                WindowRectChanged?.Invoke(this, new RectChangedEventArgs(oldRect, newRect));
            }
        }
    }

    public partial class XamDataChart
    {
        private XamZoombar horizontalZoombar;
        private XamZoombar verticalZoombar;

        /// <summary>Its range is the shown part of the world from left to right.</summary>
        public XamZoombar HorizontalZoombar => horizontalZoombar ?? (horizontalZoombar = CreateZoombar(Orientation.Horizontal));

        /// <summary>Its range is the shown part of the world from top to bottom.</summary>
        public XamZoombar VerticalZoombar => verticalZoombar ?? (verticalZoombar = CreateZoombar(Orientation.Vertical));

        private XamZoombar CreateZoombar(Orientation orientation)
        {
            var zoombar = new XamZoombar { Orientation = orientation };
            zoombar.ZoomChanged += (sender, e) =>
            {
                var window = WindowRect;
                var range = e.NewRange ?? new Range();
                WindowRect = orientation == Orientation.Horizontal
                    ? new Rect(range.Minimum, window.Top, Math.Max(0, range.Maximum - range.Minimum), window.Height)
                    : new Rect(window.Left, range.Minimum, window.Width, Math.Max(0, range.Maximum - range.Minimum));
            };
            return zoombar;
        }
    }
}
