using System;
using System.Linq;
using System.Reactive.Disposables;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Bridges between the Visualization presentation update mechanism and the Geographic Network.
    /// </summary>
    public class GeographicNodeStream : StreamBase<IRepositoryEvent<IGeographicNode, IGeographicMarker>>
    {
        readonly IDisposable subscription;
        readonly IActiveStream<PresentationEventArgs> presentationStream;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeographicNodeStream"/> class.
        /// </summary>
        /// <param name="presentationStream">The upstream presentation events.</param>
        public GeographicNodeStream(IActiveStream<PresentationEventArgs> presentationStream)
        {
            this.presentationStream = presentationStream;
            subscription = presentationStream.Subscribe(OnNextor);
        }

        /// <summary>
        /// Identifies whether the repository believes that the system is idle.
        /// </summary>
        /// <value>
        /// <c>true</c> if this repository is idle; <c>false</c> otherwise.
        /// </value>
        public override bool IsIdle
        {
            get
            {
                return presentationStream.IsIdle;
            }
        }

        /// <summary>
        /// Override in subclasses to do any work required when the event stream is connected.
        /// </summary>
        /// <returns>Connected event subscription.</returns>
        protected override IDisposable OnConnected()
        {
            return presentationStream.Connect();
        }

        /// <summary>
        /// Disposes the subscription.
        /// </summary>
        protected override void OnDisposed()
        {
            subscription.Dispose();
            base.OnDisposed();
        }

        static IGeographicNode CreateIGeographicNode(IPresentation p)
        {
            return GeographicNode.Empty(p.DurableId).SetPresentation(p);
        }

        static bool IsGeographicNodeSupported(IPresentation p)
        {
            if (p.Type == Common.Primitives.ModelItemType.DevelopmentWell) return false;
            return Common.Primitives.ModelItemTypeExtensions.SurfaceElevationEquipmentTypes.Contains(p.Type);
        }

        void OnNextor(PresentationEventArgs args)
        {
            List<IGeographicNode> nodesAdded = args.NewItems.Select(x => x.Presentation).Where(IsGeographicNodeSupported).Select(CreateIGeographicNode).ToList();

            List<IGeographicNode> nodesChanged = args.ChangedItems.Select(x => x.Presentation).Where(IsGeographicNodeSupported).Select(CreateIGeographicNode).ToList();

            List<IGeographicNode> nodesRemoved = args.OldItems.Select(x => x.Presentation).Where(IsGeographicNodeSupported).Select(CreateIGeographicNode).ToList();

            List<IGeographicMarker> newMarkers = GeographicMarker.FromTransactions(args.AssociatedTransactions).ToList();

            if (nodesAdded.Any() || nodesChanged.Any() || nodesRemoved.Any() || newMarkers.Any())
            {
                OnNext(RepositoryEvent.FromCollections(nodesAdded, nodesChanged, nodesRemoved, newMarkers));
            }
        }
    }
}
