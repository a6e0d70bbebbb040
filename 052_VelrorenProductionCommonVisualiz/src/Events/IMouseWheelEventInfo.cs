/*
 * Wheel event data: the screen position of the pointer and the scroll delta as a double.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IMouseWheelEventInfo
    {
        Coordinates2D<ScreenCT> ScreenPosition { get; }
        double Delta { get; }
    }
}
