/*
 * Disposable active object that is installed into an event handler host and later uninstalled, and
 * that exposes a trickle-down registry.
 */
using System;
using Velroren.Production.Common.ActiveServices.ActiveObjects;
using Velroren.Production.Common.ActiveServices.TrickleDown;
using Velroren.Production.Common.Visualization.Drawing;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    internal interface ITileActorsSupervisor : IActiveObject, IDisposable
    {
        void Install(IEventHandlerHost host);
        void UnInstall();
        ITrickleDownRegistry ExposedRegistry { get; }
    }
}
