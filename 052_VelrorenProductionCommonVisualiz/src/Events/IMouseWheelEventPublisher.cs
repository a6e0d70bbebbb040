/*
 * Exposes wheel scrolling as an observable stream of wheel event info.
 */
using System;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IMouseWheelEventPublisher
    {
        IObservable<IMouseWheelEventInfo> MouseWheelScrolled { get; }
    }
}
