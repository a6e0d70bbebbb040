/*
 * Gives chokes the shared event-source behaviour, passing the base class a predicate that is true
 * only for chokes whose Network is non-null.
 */
namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Desktop.Services.Presentation.RefreshStrategy;

    internal class ChokeEventSource :
        GenericEventSource<Choke>
    {
        public ChokeEventSource(
            IPresentationQueue eventSink,
            IEnumerable<Choke> items) :
            base(
            eventSink,
            items,
            x => x.Network != null)
        {
        }
    }
}
