/*
 * A disposable handler that attaches itself to an event-handler host through Install.
 */
using System;

namespace Velroren.Production.Common.Visualization.Drawing.Events
{
    public interface IEventHandler : IDisposable
    {
        void Install(IEventHandlerHost host);
    }
}
