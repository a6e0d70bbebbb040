using Velroren.Production.Engineering.WebApi.WebServer;
using System;

namespace Velroren.Production.Engineering.WebApiHost
{
    /// <summary>
    /// Raises a shutdown request for the server.
    /// </summary>
    internal class ServerLifetime : IServerLifetime
    {
        public void RequestShutdown()
        {
            ShutdownRequested(this, EventArgs.Empty);
        }

        public event EventHandler ShutdownRequested = (sender, args) => { };
    }
}
