/*
 * Press info that adds a double-click flag on top of MouseButtonEventInfo; every value is set once
 * in the constructor.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public class MousePressEventInfo : MouseButtonEventInfo, IMousePressEventInfo
    {
        public bool IsDoubleClick { get; private set; }

        /// <summary>
        /// isDoubleClick comes before isInViewport, so a caller passing the viewport flag by
        /// position must also pass the double-click flag; they default to false and true.
        /// </summary>
        public MousePressEventInfo(MouseButton button, Primitives.Coordinates2D<ScreenCT> screen, Primitives.Coordinates2D<ModelCT> model, IReadOnlyList<IPickedItem> pick = null,
            bool isDoubleClick = false, bool isInViewport = true) : base(button, screen, model, pick, isInViewport)
        {
            IsDoubleClick = isDoubleClick;
        }
    }
}
