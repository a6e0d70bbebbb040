using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// The sources of the map's event stream: the network's presentations as clustered nodes,
    /// lines and comments, and the network's locations (the anchors and the comments' places),
    /// all fed into one queue that is merged and published in batches.
    /// </summary>
    public partial class GeographicEventStream
    {
        public GeographicEventStream(Network network, IPresentationEventService presentationEventService)
        {
            currentItems = new Dictionary<DurableId, IGeographicPresentation>();
            currentMarkers = new Dictionary<INuTransaction, IGeographicMarker>();
            newIds = new HashSet<DurableId>();
            updateIdler = new IdleMonitor();
            queuedStream = new DeferredQueue<IRepositoryEvent<IGeographicPresentation, IGeographicMarker>>();

            var presentations = new PresentationEventStream(presentationEventService);
            geographicNodeStream = new GeographicClusterStream(presentations,
                new GeographicClusterEngine<IGeographicNode>(new GeographicNodeClusterRules()));
            geographicLineStream = new GeographicLineStream(presentations);
            geographicCommentStream = new GeographicCommentStream2(presentations);
            geographicAnchorNodeStream = new GeographicNetworkStream(network);
            geographicBoundaryCommentsStream = new GeographicCommentStream(network);

            eventStreamDisposable = new CompositeDisposable(
                queuedStream.Subscribe(OnQueuedStreamDataChanged),
                geographicLineStream.Subscribe(line_OnGeographicLineEvent),
                geographicNodeStream.Subscribe(node_OnNodeEvent),
                geographicCommentStream.Subscribe(comment_OnTextEvent));
            boundaryEventStreamDisposable = new CompositeDisposable(
                geographicAnchorNodeStream.Subscribe(boundary_OnNodeEvent),
                geographicBoundaryCommentsStream.Subscribe(boundaryComment_OnTextEvent));
        }

        protected override IDisposable OnConnected()
        {
            return new CompositeDisposable(
                geographicAnchorNodeStream.Connect(),
                geographicBoundaryCommentsStream.Connect(),
                geographicNodeStream.Connect(),
                geographicLineStream.Connect(),
                geographicCommentStream.Connect());
        }
    }
}
