/*
 * Turns presentation change events into repository events of geographic comments. For each batch,
 * the new, changed and removed presentations are filtered to annotations, and each one is wrapped
 * as an empty comment that carries that presentation. Markers are built from the batch's
 * associated transactions. The subscription is made in the constructor, connecting and idleness
 * are delegated to the presentation stream, and disposing ends the subscription.
 */
namespace Velroren.Production.Engineering.GISNetwork.Services
{
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Common.Primitives;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using System;
    using System.Linq;

    public class GeographicCommentStream2 : StreamBase<IRepositoryEvent<IGeographicComment, IGeographicMarker>>
    {
        private readonly IDisposable presentationEventWatcher;
        private readonly IActiveStream<Common.Events.PresentationEventArgs> presentationStream;

        public GeographicCommentStream2(IActiveStream<Common.Events.PresentationEventArgs> presentationStream)
        {
            this.presentationStream = presentationStream;
            this.presentationEventWatcher = presentationStream.Subscribe(this.OnPresentationsEvent);
        }

        public override bool IsIdle => this.presentationStream.IsIdle;

        protected override IDisposable OnConnected()
        {
            return this.presentationStream.Connect();
        }

        protected override void OnDisposed()
        {
            // Ends the subscription made in the constructor before the base cleanup runs.
            this.presentationEventWatcher.Dispose();
            base.OnDisposed();
        }

        private void OnPresentationsEvent(Common.Events.PresentationEventArgs presentationEventArgs)
        {
            // Each list is materialized with ToList so the Any checks below and the emitted event
            // share one evaluation; only presentations whose Type is Annotation are kept.
            var newComments = presentationEventArgs.NewItems
                .Select(x => x.Presentation)
                .Where(r => ModelItemType.Annotation == r.Type)
                .Select(GetComment)
                .ToList();
            var changedComments = presentationEventArgs.ChangedItems
                .Select(x => x.Presentation)
                .Where(r => ModelItemType.Annotation == r.Type)
                .Select(GetComment)
                .ToList();
            var oldComments = presentationEventArgs.OldItems
                .Select(x => x.Presentation)
                .Where(r => ModelItemType.Annotation == r.Type)
                .Select(GetComment)
                .ToList();

            var comentGeographicMarkers = GeographicMarker.FromTransactions(presentationEventArgs.AssociatedTransactions).ToList();
            // An event goes out only when something is left. For example, a batch holding only
            // non-annotation presentations and no transactions yields no markers, so nothing is
            // emitted.
            if (newComments.Any() || changedComments.Any() || oldComments.Any() || comentGeographicMarkers.Any())
                this.OnNext(RepositoryEvent.FromCollections(newComments, changedComments, oldComments, comentGeographicMarkers));
        }

        private static IGeographicComment GetComment(IPresentation presentation)
        {
            // The comment takes the presentation's DurableId as its key, so the same presentation
            // seen in later events maps to the same key.
            return GeographicComment.Empty(presentation.DurableId).SetPresentation(presentation);
        }
    }
}
