// Stand-in for Infragistics WPF (InfragisticsWPF.Controls.Maps.XamGeographicMap), which can't be had
// here: the geographic map, a chart whose world is the spherical Mercator plane. It keeps its series
// and axes and converts between geographic points (longitude, latitude) and the window (0 to 1) or
// the control's pixels. Nothing is drawn.
using System;
using System.Windows;
using System.Windows.Markup;
using Infragistics.Controls.Charts;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Maps")]

namespace Infragistics.Controls.Maps
{
    public partial class XamGeographicMap : SeriesViewer
    {
        /// <summary>The latitude the Mercator plane stops at (the square world).</summary>
        private const double MaximumLatitude = 85.05112878;

        public NumericXAxis XAxis { get; } = new NumericXAxis();

        public NumericYAxis YAxis { get; } = new NumericYAxis();

        /// <summary>The control's area in pixels.</summary>
        public Rect ViewportRect => new Rect(0, 0, ActualWidth, ActualHeight);

        public Rect EffectiveViewport => ViewportRect;

        public event EventHandler RefreshCompleted;

        /// <summary>The window point (0 to 1 from the top left of the world) of a longitude/latitude.</summary>
        public Point GetWindowPoint(Point geographic)
        {
            var latitude = Math.Max(-MaximumLatitude, Math.Min(MaximumLatitude, geographic.Y)) * Math.PI / 180;
            var x = (geographic.X + 180) / 360;
            var y = (1 - Math.Log(Math.Tan(latitude) + 1 / Math.Cos(latitude)) / Math.PI) / 2;
            return new Point(x, y);
        }

        /// <summary>The longitude/latitude at a pixel of the control.</summary>
        public Point GetGeographicPoint(Point pixel)
        {
            var viewport = ViewportRect;
            var window = ActualWindowRect;
            var x = viewport.Width > 0 ? window.Left + pixel.X / viewport.Width * window.Width : pixel.X;
            var y = viewport.Height > 0 ? window.Top + pixel.Y / viewport.Height * window.Height : pixel.Y;
            var longitude = x * 360 - 180;
            var latitude = Math.Atan(Math.Sinh(Math.PI * (1 - 2 * y))) * 180 / Math.PI;
            return new Point(longitude, latitude);
        }

        /// <summary>Tells listeners that the map finished drawing (here: when asked).</summary>
        protected void OnRefreshCompleted()
        {
            RefreshCompleted?.Invoke(this, EventArgs.Empty);
        }
    }
}
