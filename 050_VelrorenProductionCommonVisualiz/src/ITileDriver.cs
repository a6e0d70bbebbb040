/*
 * Declares a disposable driver that is installed on an event handler host and removed later
 * through Uninstall.
 */
using System;
using Velroren.Production.Common.Visualization.Drawing;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface ITileDriver : IDisposable
    {
        void Install(IEventHandlerHost host);

        void Uninstall();
    }
}
