using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Turns the presentations of the network's links into geographic lines: the presentation,
    /// the route's vertexes and its elevation points, read from the flowline's geographic survey.
    /// </summary>
    internal class GeographicLineStream : StreamBase<IRepositoryEvent<IGeographicLine, IGeographicMarker>>
    {
        private readonly IActiveStream<PresentationEventArgs> presentationStream;
        private readonly IDisposable subscription;

        public GeographicLineStream(IActiveStream<PresentationEventArgs> presentationStream)
        {
            this.presentationStream = presentationStream;
            subscription = presentationStream.Subscribe(OnPresentationEvent);
        }

        public override bool IsIdle => presentationStream.IsIdle;

        protected override IDisposable OnConnected() => presentationStream.Connect();

        protected override void OnDisposed()
        {
            subscription.Dispose();
            base.OnDisposed();
        }

        private void OnPresentationEvent(PresentationEventArgs args)
        {
            var added = Lines(args.NewItems).ToList();
            var changed = Lines(args.ChangedItems).ToList();
            var removed = args.OldItems.Where(x => x.Presentation.Type.IsLink())
                .Select(x => ImmutableGeographicLine.Empty(x.Presentation.DurableId).SetPresentation(x.Presentation)).ToList();
            var markers = GeographicMarker.FromTransactions(args.AssociatedTransactions).ToList();
            if (added.Any() || changed.Any() || removed.Any() || markers.Any())
            {
                OnNext(RepositoryEvent.FromCollections(added, changed, removed, markers));
            }
        }

        private static IEnumerable<IGeographicLine> Lines(IEnumerable<PresentationItemEventInfo> items)
        {
            return items.Where(x => x.Presentation.Type.IsLink()).Select(x => CreateLine(x.Presentation));
        }

        private static IGeographicLine CreateLine(IPresentation presentation)
        {
            IGeographicLine line = ImmutableGeographicLine.Empty(presentation.DurableId).SetPresentation(presentation);
            var surveys = FacadeAccessor.Resolve<ModelItem>(presentation.DurableId) is Flowline flowline
                ? flowline.SimpleGeographicSurveys.Where(s => s != null).OrderBy(s => s.Id).ToList()
                : new List<SimpleGeographicSurvey>();
            if (surveys.Count == 0)
            {
                return line;
            }
            return line
                .SetVertexes(surveys.Where((s, i) => s.IsVertex || i == 0 || i == surveys.Count - 1).Select(ToCoordinates).ToList())
                .SetElevationPoints(surveys.Select(ToCoordinates).ToList());
        }

        private static Coordinates ToCoordinates(SimpleGeographicSurvey survey)
        {
            return new Coordinates(survey.Longitude, survey.Latitude, survey.Elevation);
        }
    }
}
