/*
 * Turns each upstream presentation event into a repository event of geographic nodes and markers.
 * The constructor subscribes to the upstream stream at once, while connecting this stream forwards
 * to the upstream Connect. Disposing releases that subscription before the base cleanup. Every
 * event is forwarded, even one whose collections are all empty, and every presentation item
 * becomes a node, with no type filter.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    public class GeographicPresentationStream : StreamBase<IRepositoryEvent<IGeographicNode,IGeographicMarker>>
    {
        readonly IDisposable subscription;
        readonly IActiveStream<PresentationEventArgs> presentationEventStream;

        public GeographicPresentationStream(IActiveStream<PresentationEventArgs> presentationEventStream)
        {
            this.presentationEventStream = presentationEventStream;
            subscription = presentationEventStream.Subscribe(OnNextPresentationEvent);
        }

        public void OnNextPresentationEvent(PresentationEventArgs value)
        {
            // The Select projections are lazy, so nodes and markers are created only when these
            // sequences are enumerated.
            OnNext(RepositoryEvent.FromCollections(value.NewItems.Select(x => CreateIGeographicNode(x)),
                value.ChangedItems.Select(x => CreateIGeographicNode(x)),
                value.OldItems.Select(x => CreateIGeographicNode(x)),
                GeographicMarker.FromTransactions(value.AssociatedTransactions)
                ));
        }

        protected override IDisposable OnConnected()
        {
            return presentationEventStream.Connect();
        }

        protected override void OnDisposed()
        {
            subscription.Dispose();
            base.OnDisposed();
        }

        static IGeographicNode CreateIGeographicNode(PresentationItemEventInfo info)
        {
            // The node starts empty under the presentation's durable id, and the presentation is
            // then attached.
            return GeographicNode.Empty(info.Presentation.DurableId).SetPresentation(info.Presentation);
        }
    }
}
