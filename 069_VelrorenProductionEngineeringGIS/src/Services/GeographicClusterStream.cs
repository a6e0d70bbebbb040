/*
 * Wires a three-stage pipeline and exposes its output as this stream. Nodes built from the
 * presentation stream pass through the connection-changed filter into the cluster map, and the
 * results are forwarded through OnNext. Nothing flows until OnConnected connects the node stream.
 * Idle means the presentation stream and all three stages are idle.
 */
namespace Velroren.Production.Engineering.GISNetwork.Services
{
    using System;
    using System.Linq;
    using System.Reactive.Disposables;

    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Common.Events;
    using Velroren.Production.Engineering.Model.Infrastructure;

    /// <summary>
    /// Represents a stream for managing a collection of features on a geographic map.
    /// </summary>
    public class GeographicClusterStream : StreamBase<IRepositoryEvent<IGeographicNode, IGeographicMarker>>
    {
        private readonly ConnectionChangedFilter connectionChangedFilter;
        private readonly IDisposable subscriptionTokens;
        private readonly GeographicClusterMap mappingStream;
        private readonly GeographicNodeStream nodeStream;
        private readonly IActiveStream<PresentationEventArgs> presentationStream;

        public GeographicClusterStream(
            IActiveStream<PresentationEventArgs> presentationStream, 
            IGeographicClusterEngine<IGeographicNode> clusterEngine)
        {
            this.presentationStream = presentationStream;

            // The three stages are created inline so that the fields are set and the objects are
            // collected for disposal in one step.
            IDisposable[] disposableContent =
            [
                nodeStream = new GeographicNodeStream(presentationStream),
                connectionChangedFilter = new(),
                mappingStream = new GeographicClusterMap(clusterEngine)
            ];

            // Subscription order builds the chain from source to sink, so the cluster map is
            // subscribed before the node stream is connected.
            IDisposable[] subscriptionTokens =
            [
                nodeStream.Subscribe(connectionChangedFilter),
                connectionChangedFilter.Subscribe(mappingStream),
                mappingStream.Subscribe(OnNext),
            ];

            // One disposable tears down the three stages, then the three subscriptions, and
            // OnDisposed releases it.
            this.subscriptionTokens = Disposable.Create(() => disposableContent.Concat(subscriptionTokens).DisposeAll());
        }

        public override bool IsIdle => CheckIdle([() => presentationStream.IsIdle, () => nodeStream.IsIdle, () => connectionChangedFilter.IsIdle, () => mappingStream.IsIdle]);

        protected override IDisposable OnConnected() => nodeStream.Connect();
        
        protected override void OnDisposed() => subscriptionTokens.Dispose();
    }
}
