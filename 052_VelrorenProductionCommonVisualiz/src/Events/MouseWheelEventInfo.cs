using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public class MouseWheelEventInfo : IMouseWheelEventInfo
    {
        public Coordinates2D<ScreenCT> ScreenPosition { get; private set; }

        public double Delta { get; private set; }

        public MouseWheelEventInfo(Coordinates2D<ScreenCT> screenPosition, double delta)
        {
            ScreenPosition = screenPosition;
            Delta = delta;
        }
    }
}
