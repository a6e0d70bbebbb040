namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>Queues the engine keyword items of a network as they are added, removed and moved (missing from every part).</summary>
    internal class EngineKeywordsEventSource :
        GenericEventSource<EngineKeywords>
    {
        public EngineKeywordsEventSource(
            IPresentationQueue eventSink,
            IEnumerable<EngineKeywords> items) :
            base(
            eventSink,
            items,
            x => x.Network != null)
        {
        }
    }
}
