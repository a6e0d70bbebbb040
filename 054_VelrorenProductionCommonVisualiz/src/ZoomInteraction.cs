/*
 * Zooms around a screen point with the mouse wheel. Start sets the origin and resets the count,
 * Continue adds each wheel delta, and Commit turns the summed count into one clamped zoom factor
 * that is passed to the zoomable.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public class ZoomInteraction : Interaction, IMouseWheelInteraction
    {
        private const double MaxZoom = 20;
        private const double MinZoom = 0.05;
        internal readonly IZoomable Zoomable;
        internal readonly double ZoomIncrement;
        private Coordinates2D<ScreenCT> _origin;
        private double _scrollCount;

        public ZoomInteraction(IZoomable zoomable, double zoomIncrement)
        {
            Zoomable = zoomable;
            ZoomIncrement = zoomIncrement;
        }

        public void Start(Coordinates2D<ScreenCT> origin)
        {
            _origin = origin;
            _scrollCount = 0;
        }

        public void Continue(double delta)
        {
            _scrollCount += delta;
        }

        public void Commit()
        {
            // A negative count uses base 1/(1-inc) and a positive count uses 1-inc, raised to the
            // absolute count. For example, with inc 0.1, a count of 2 gives 0.81 and a count of -2
            // gives about 1.235.
            var currentZoom = Math.Pow(_scrollCount < 0 ? 1.0 / (1.0 - ZoomIncrement) : 1.0 - ZoomIncrement, Math.Abs(_scrollCount));

            // Clamps the factor into the range 0.05 to 20, whatever the count was.
            currentZoom = Math.Min(currentZoom, MaxZoom);
            currentZoom = Math.Max(currentZoom, MinZoom);

            Zoomable.Zoom(currentZoom, _origin);
        }
    }
}
