/*
 * Zooms in or out by a percent factor, or zooms around a given screen point.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IZoomable
    {
        void ZoomIn(double percentFactor);
        void ZoomOut(double percentFactor);
        void Zoom(double percentFactor, Coordinates2D<ScreenCT> center);
    }
}
