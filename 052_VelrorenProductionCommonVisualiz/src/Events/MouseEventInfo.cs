/*
 * Mouse event info whose values are fixed at construction, since every setter is private. The
 * constructor stores both positions and the viewport flag unchanged and only reworks the picked
 * items.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;


namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public class MouseEventInfo : IMouseEventInfo
    {
        public Primitives.Coordinates2D<ModelCT> ModelPosition { get; private set; }

        public Primitives.Coordinates2D<ScreenCT> ScreenPosition { get; private set; }

        public IReadOnlyList<IPickedItem> PickedItems { get; private set; }

        public bool IsInViewport { get; private set; }

        public MouseEventInfo(Primitives.Coordinates2D<ScreenCT> screenPosition, Primitives.Coordinates2D<ModelCT> modelPosition,
            IReadOnlyList<IPickedItem> pickedItems = null, bool isInViewport = true)
        {
            ScreenPosition = screenPosition;
            ModelPosition = modelPosition;
            // The picks are sorted highest ZValue first, so PickedItems[0] is the topmost item: Z
            // values 1, 5, 3 become 5, 3, 1, and ties keep their input order. A new list is built,
            // so later changes to the caller's list don't show here, and setting ZValue afterwards
            // doesn't reorder it. Null gives an empty list, never null.
            PickedItems = pickedItems != null ? pickedItems.OrderByDescending(x => x.ZValue).ToList() : Enumerable.Empty<IPickedItem>().ToList();
            IsInViewport = isInViewport;
          
        }
    }
}
