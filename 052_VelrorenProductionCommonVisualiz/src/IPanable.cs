/*
 * Pans the view by a displacement given in screen coordinates.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IPanable
    {
        void Pan(Coordinates2D<ScreenCT> displacement);
    }
}
