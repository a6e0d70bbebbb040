// Written for this build: the map's tooltip (105) places its popup over the map with this member
// of the tooltip behaviour base.
using System.Windows;

namespace Velroren.Production.Ofm.Charts.Common.Behaviors
{
    public abstract partial class CursorToolTipBehaviorBase
    {
        /// <summary>Puts the popup beside the point, in the coordinates of the element given.</summary>
        protected void SetCanvasPosition(Point position, UIElement placementTarget)
        {
            Popup.PlacementTarget = placementTarget;
            SetCanvasPosition(position);
        }
    }
}
