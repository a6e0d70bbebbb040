/*
 * Serves as a base for connection interactions and holds the visual dictionary and presentation
 * service. It offers two helpers: one turns a model-coordinate polyline into geographic points
 * tagged by their position, and the other resolves two connection endpoints into durable ids and
 * ports.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
    public class ConnectionInteractionBase
    {
        protected readonly IPresentationService _presentationService;
        protected readonly IVisualDictionary _visualDictionary;

        public ConnectionInteractionBase(IVisualDictionary visualDictionary, IPresentationService presentationService)
        {
            _visualDictionary = visualDictionary;
            _presentationService = presentationService;
        }
        public IPresentationService PresentationService => _presentationService;

        protected List<GeographicPoint> ConvertPoints(IEnumerable<Coordinates2D<ModelCT>> points)
        {
            // Every point starts as Linear; the two ends are retagged below once the count is
            // known.
            var convertedPoints = points.Select(o => new GeographicPoint(o.X,o.Y) { GeographicType = GeographicPointType.Linear }).ToList();
            // A polyline needs at least two points, so zero or one point yields an empty list
            // rather than a lone Start or End.
            if (convertedPoints.Count < 2)
            {
                return Enumerable.Empty<GeographicPoint>().ToList();
            }
            // For three points the tags become Start, Linear, End; for two points they are Start
            // and End only.
            convertedPoints.First().GeographicType = GeographicPointType.Start;
            convertedPoints.Last().GeographicType = GeographicPointType.End;

            return convertedPoints;
        }
        protected void GetIdAndPorts(Velroren.Production.Common.Visualization.Model.IConnectionEndpoint from, Velroren.Production.Common.Visualization.Model.IConnectionEndpoint to,
            out DurableId fromItemDurableId, out ModelItemPort fromPort, out DurableId toItemDurableId, out ModelItemPort toPort)
        {
            fromItemDurableId = null;
            toItemDurableId = null;
            // Minus one cast to ModelItemPort marks a missing port and null marks a missing item,
            // so a null endpoint leaves its outputs at these defaults.
            fromPort = (ModelItemPort)(-1);
            toPort = (ModelItemPort)(-1);
            if (from != null)
            {
                fromPort = (ModelItemPort)from.Port.Parameter;
                // The lookup's success flag is ignored, so the id is whatever value the dictionary
                // leaves in the out parameter.
                _visualDictionary.TryGetDurableId(from.Node, out fromItemDurableId);
            }
            if (to != null)
            {
                toPort = (ModelItemPort)to.Port.Parameter;
                _visualDictionary.TryGetDurableId(to.Node, out toItemDurableId);
            }
        }
    }
}
