/*
 * Hands out a new ZoomInteraction for each request, built with the stored zoomable and increment,
 * so one wheel gesture's origin and count never carry over into the next.
 */
using Velroren.Production.Common.Visualization.Drawing;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Integration
{
    public class ZoomInteractionFactory : IFactory<IMouseWheelInteraction>
    {
        private readonly IZoomable _zoomable;
        private readonly double _zoomIncrement;

        public ZoomInteractionFactory(IZoomable zoomable, double zoomIncrement)
        {
            _zoomable = zoomable;
            _zoomIncrement = zoomIncrement;
        }

        public IMouseWheelInteraction CreateInstance()
        {
            return new ZoomInteraction(_zoomable, _zoomIncrement);
        }
    }
}
