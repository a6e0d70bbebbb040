/*
 * A disposable drag interaction in three phases: Start with the button event, Move with each
 * pointer event, then Commit with the final button event.
 */
using System;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IMouseDragInteraction : IInteraction, IDisposable
    {
        void Start(IMouseButtonEventInfo info);
        void Move(IMouseEventInfo info);
        void Commit(IMouseButtonEventInfo info);
    }
}
