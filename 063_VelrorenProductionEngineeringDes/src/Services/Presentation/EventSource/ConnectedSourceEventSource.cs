using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    /// <summary>
    /// Used to track when sources are added or removed from the given network.
    /// </summary>
    internal class ConnectedSourceEventSource : GenericEventSource<Source>
    {
        //
        // Constructor(s).
        //

        public ConnectedSourceEventSource(IPresentationQueue eventSink, IEnumerable<Source> items) : 
            base(eventSink, items, x => x.Network != null)
        {
        }
    }
}
