/*
 * Declares a component installed on an event handler host, returning a disposable handle.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface IDriver
    {
        IDisposable Install(IEventHandlerHost host);
    }
}
