namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>Queues the connections of a network as they are added, removed and changed (missing from every part).</summary>
    internal class ConnectionEventSource :
        GenericEventSource<Connection>
    {
        public ConnectionEventSource(
            IPresentationQueue eventSink,
            IEnumerable<Connection> items) :
            base(
            eventSink,
            items,
            x => x.Network != null)
        {
        }
    }
}
