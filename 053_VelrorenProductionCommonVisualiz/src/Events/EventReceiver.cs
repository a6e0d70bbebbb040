/*
 * Supplies empty virtual handlers for mouse button, move, enter, leave, wheel and global key
 * events, plus an empty Install hook. A derived receiver overrides only the events it cares about,
 * and every other event falls through to a handler that does nothing.
 */
using Velroren.Production.Common.Visualization.Drawing.Events;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Common.Visualization.Drawing.Impl.Events
{
    /// <summary>
    /// Base implementation for event receiving
    /// </summary>
    public abstract class EventReceiver : IDispatchedEventReceiver, IEventReceiver
    {
        /// <summary>
        /// Install Mouse and KeyBoard events
        /// </summary>
        /// <param name="dispatcher">Dispatcher to receive events</param>
        [ExcludeFromCodeCoverage]
        public virtual void Install(IEventDispatcher dispatcher) { }

        /// <summary>
        /// A press arrives as IMousePressEventInfo and a release as IMouseButtonEventInfo, so the
        /// two handlers receive different details.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public virtual void OnMouseButtonDown(IMousePressEventInfo args) { }

        [ExcludeFromCodeCoverage]
        public virtual void OnMouseButtonUp(IMouseButtonEventInfo args) { }

        [ExcludeFromCodeCoverage]
        public virtual void OnMouseMove(IMouseEventInfo args) { }

        /// <summary>
        /// Global key handlers get only the WPF Key value, with no event info object.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public virtual void OnGlobalKeyDown(System.Windows.Input.Key key) { }

        [ExcludeFromCodeCoverage]
        public virtual void OnGlobalKeyUp(System.Windows.Input.Key key) { }

        [ExcludeFromCodeCoverage]
        public virtual void OnMouseEnter(IMouseEventInfo args) { }

        [ExcludeFromCodeCoverage]
        public virtual void OnMouseLeave(IMouseEventInfo args) { }

        [ExcludeFromCodeCoverage]
        public virtual void OnMouseWheelScroll(IMouseWheelEventInfo args) { }
    }
}
