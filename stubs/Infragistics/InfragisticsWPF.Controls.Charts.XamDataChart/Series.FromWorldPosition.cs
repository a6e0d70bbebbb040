// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Charts.XamDataChart): converting a point
// of the chart's world (0 to 1 in both directions) to the series' screen area.
using System.Windows;

namespace Infragistics.Controls.Charts
{
    public abstract partial class Series
    {
        protected Point FromWorldPosition(Point worldPoint)
        {
            var window = SeriesViewer?.WindowRect ?? new Rect(0, 0, 1, 1);
            var viewport = Viewport.IsEmpty ? new Rect(0, 0, 0, 0) : Viewport;
            return new Point(
                viewport.Left + (worldPoint.X - window.Left) / window.Width * viewport.Width,
                viewport.Top + (worldPoint.Y - window.Top) / window.Height * viewport.Height);
        }
    }
}
