/*
 * Mouse event info that adds the button. The base constructor sorts and defaults the picked items
 * before Button is assigned, and every value stays fixed after construction.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public class MouseButtonEventInfo : MouseEventInfo, IMouseButtonEventInfo
    {
        public MouseButton Button { get; private set; }

        /// <summary>
        /// pick and isInViewport pass straight to the base, so a null pick still yields an empty
        /// list.
        /// </summary>
        public MouseButtonEventInfo(MouseButton button, Primitives.Coordinates2D<ScreenCT> screen, Primitives.Coordinates2D<ModelCT> model, IReadOnlyList<IPickedItem> pick = null,
            bool isInViewport = true) : base(screen, model, pick, isInViewport)
        {
            Button = button;
        }
    }
}
