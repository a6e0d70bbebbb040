/*
 * Pointer state for one mouse event: the position in screen and model coordinates, the picked
 * items, and whether the pointer lies in the viewport.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IMouseEventInfo
    {
        Primitives.Coordinates2D<ScreenCT> ScreenPosition { get; }
        Primitives.Coordinates2D<ModelCT> ModelPosition { get; }
        IReadOnlyList<IPickedItem> PickedItems { get; }
        bool IsInViewport { get; }
    }
}
