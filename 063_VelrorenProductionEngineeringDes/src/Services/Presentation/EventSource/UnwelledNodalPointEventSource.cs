using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    /// <summary>
    /// Used to track when measurement points are added or removed from the given network.
    /// </summary>
    internal class UnwelledNodalPointEventSource : GenericEventSource<NodalMeasurementPoint>
    {
        //
        // Constructor(s).
        //

        public UnwelledNodalPointEventSource(IPresentationQueue eventSink, IEnumerable<NodalMeasurementPoint> items) : 
            base(eventSink, items, x => x.WellString == null)
        {
        }
    }
}
