namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>Queues the injectors of a network as they are added, removed and moved (missing from every part).</summary>
    internal class InjectorEventSource :
        GenericEventSource<Injector>
    {
        public InjectorEventSource(
            IPresentationQueue eventSink,
            IEnumerable<Injector> items) :
            base(
            eventSink,
            items,
            x => x.Network != null)
        {
        }
    }
}
