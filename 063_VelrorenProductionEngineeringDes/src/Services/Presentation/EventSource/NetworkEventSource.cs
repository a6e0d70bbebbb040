namespace Velroren.Production.Engineering.Desktop.Services.Presentation.EventSource
{
    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>Queues the networks as they are added, removed and changed (missing from every part).</summary>
    internal class NetworkEventSource :
        GenericEventSource<Network>
    {
        public NetworkEventSource(IPresentationQueue eventSink) :
            base(eventSink, null)
        {
        }
    }
}
