using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    /// <summary>
    /// Used to track when spot reports are added or removed from the given network.
    /// </summary>
    internal class ConnectedSpotReportEventSource : GenericEventSource<SpotReport>
    {
        //
        // Constructor(s).
        //

        public ConnectedSpotReportEventSource(IPresentationQueue eventSink, IEnumerable<SpotReport> items) : 
            base(eventSink, items, x => x.Network != null)
        {
        }
    }
}
