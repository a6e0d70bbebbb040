namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>Queues the gas lift injection points of the wells as they are added, removed and changed (missing from every part).</summary>
    internal class GasLiftInjectionEventSource :
        GenericEventSource<GasLiftInjection>
    {
        public GasLiftInjectionEventSource(
            IPresentationQueue eventSink,
            IEnumerable<GasLiftInjection> items) :
            base(
            eventSink,
            items,
            null)
        {
        }
    }
}
