/*
 * Input streams for event handlers: raw mouse down, move and up, wheel scrolling from the base
 * interface, and viewport changes. Translators announce the start of a click, a drag or an
 * obsolete global key press. IsDisposed lets a subscriber check whether the host is still alive.
 */
using Velroren.Production.Common.Visualization.Drawing.Events;
using System;

namespace Velroren.Production.Common.Visualization.Drawing
{
    public interface IEventHandlerHost : IMouseWheelEventPublisher
    {
        bool IsDisposed { get; }

        [Obsolete]
        IObservable<IKeyPressEventTranslator> GlobalKeyBeginPress { get; }

        IObservable<IMouseClickEventTranslator> MouseButtonBeginClick { get; }

        IObservable<IMouseDragEventTranslator> MouseButtonBeginDrag { get; }

        IObservable<IMousePressEventInfo> MouseDown { get; }

        IObservable<IMouseEventInfo> MouseMove { get; }

        IObservable<IMouseButtonEventInfo> MouseUp { get; }

        IObservable<ViewPortChangedEventArg> ViewportChanged { get; }
    }
}
