/*
 * Builds port-to-port connections between drawn nodes. It turns each visual endpoint into a
 * durable model id and a port, then leaves validation and creation to the presentation service.
 * CanStart and CanEnd only test for a non-null endpoint, while the WithPort variants ask the
 * presentation service whether the resolved node and port may start or complete a connection.
 * Start keeps no state, so End resolves both endpoints again through GetEndpointValues, creates
 * the connection and makes the result the state service's input context. Connections drawn through
 * this strategy are styled dashed.
 */
using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Model;
using Velroren.Production.Common.Visualization.Primitives;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.GISNetwork.Interactions
{
    /// <summary>
    /// Holds only injected services and no per-drag state, so every call works from the endpoints
    /// passed to it.
    /// </summary>
    public class InsertConnectorInteraction : Velroren.Production.Common.Visualization.Integration.IConnectionBuilderStrategy
    {
        private readonly IPresentationService presentationService;
        private readonly IVisualDictionary visualDictionary;
        private readonly IStateService stateService;

        public InsertConnectorInteraction(IVisualDictionary visualDictionary, IPresentationService presentationService, IStateService stateService)
        {
            this.visualDictionary = visualDictionary;
            this.presentationService = presentationService;
            this.stateService = stateService;
        }

        public bool CanStart(IConnectionEndpoint from)
        {
            return from != null;
        }

        public bool CanStartWithPort(IConnectionEndpoint from)
        {
            visualDictionary.TryGetDurableId(from.Node, out var fromDurableId);
            // A port with no Parameter falls back to ModelItemPort.Invalid, and the presentation
            // service decides whether that start is allowed.
            var modelItemPort = (ModelItemPort)(from.Port.Parameter ?? ModelItemPort.Invalid);
            return presentationService.CanStartConnection(fromDurableId, modelItemPort, true);
        }

        /// <summary>
        /// Nothing is recorded here, because End receives both endpoints again and does all the
        /// work.
        /// </summary>
        public void Start(IConnectionEndpoint from)
        {
        }

        public bool CanEnd(
            System.Collections.Immutable.IImmutableList<Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>> points,
            IConnectionEndpoint from,
            IConnectionEndpoint to)
        {
            // Only a missing target is rejected at this stage; node and port compatibility is
            // checked in CanEndWithPort.
            return to != null;
        }

        public bool CanEndWithPort(System.Collections.Immutable.IImmutableList<Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>> points, IConnectionEndpoint from, IConnectionEndpoint to)
        {
            GetEndpointValues(from, to, out var fromDurableId, out var toDurableId, out var fromPort, out var toPort);

            return presentationService.CanCompleteConnection(fromDurableId, fromPort, toDurableId, toPort, true);
        }

        public void End(System.Collections.Immutable.IImmutableList<Velroren.Production.Common.Visualization.Primitives.Coordinates2D<Velroren.Production.Common.Visualization.Primitives.ModelCT>> points, IConnectionEndpoint from, IConnectionEndpoint to, System.IDisposable finishedMarker)
        {
            GetEndpointValues(from, to, out var fromDurableId, out var toDurableId, out var fromPort, out var toPort);

            // The finishedMarker is handed on to Connect and is not disposed here. resultDurableId
            // receives the id that Connect reports back.
            presentationService.Connect(
                ModelItemType.Port,
                fromDurableId,
                fromPort,
                toDurableId,
                toPort,
                true,
                finishedMarker,
                out var resultDurableId);

            // Pairs the id returned by Connect with this strategy as the state service's input
            // context, the same step InsertNodeInteraction takes after creating a node.
            stateService.SetInputContext(resultDurableId, this);
        }

        public void StyleConnection(Velroren.Production.Common.Visualization.Model.IConnection connection)
        {
            connection.IsDashed = true;
        }

        /// <summary>
        /// Shared by CanEndWithPort and End so that the check and the creation resolve endpoints
        /// the same way. For example, a start port without a parameter and an end port with one
        /// give fromPort Invalid and toPort the end's parameter.
        /// </summary>
        private void GetEndpointValues(IConnectionEndpoint from, IConnectionEndpoint to, out DurableId fromDurableId, out DurableId toDurableId, out ModelItemPort fromPort, out ModelItemPort toPort)
        {
            visualDictionary.TryGetDurableId(from.Node, out fromDurableId);
            visualDictionary.TryGetDurableId(to.Node, out toDurableId);
            fromPort = (ModelItemPort)(from.Port.Parameter ?? ModelItemPort.Invalid);
            toPort = (ModelItemPort)(to.Port.Parameter ?? ModelItemPort.Invalid);
        }
    }
}
