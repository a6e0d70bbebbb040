/*
 * Callbacks for canvas mouse input, each given an event info object. A press gets the richer
 * IMousePressEventInfo and a release gets the button info. The wheel callback gets its own info
 * type, since it carries no model position or picks. The two key callbacks take a raw key and are
 * marked obsolete.
 */
using System;
using System.Windows.Input;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{

    public interface IEventReceiver
    {
        void OnMouseButtonDown(IMousePressEventInfo args);
        void OnMouseButtonUp(IMouseButtonEventInfo args);
        void OnMouseMove(IMouseEventInfo args);
        void OnMouseEnter(IMouseEventInfo args);
        void OnMouseLeave(IMouseEventInfo args);

        void OnMouseWheelScroll(IMouseWheelEventInfo info);

        [Obsolete("Event is triggered regardless of focused application")]
        void OnGlobalKeyDown(Key key);

        [Obsolete("Event is triggered regardless of focused application")]
        void OnGlobalKeyUp(Key key);
    }
}
