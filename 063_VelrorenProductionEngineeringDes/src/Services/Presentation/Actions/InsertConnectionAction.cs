/*
 * Creates a flowline with optional end items and positions it along a geographic polyline. Execute
 * creates the flowline through the model item service and exposes its DurableId as ConnectionId.
 * It then wires the from item to the flowline and the flowline to the to item through the
 * connection service, sets the flowline's position from the points, and gives non-riser flowlines
 * the default GIS view. It yields one rule about connected end points sharing a physical location,
 * and as an iterator it does nothing until enumerated.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.GISNetwork.Utilities;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    /// <summary>
    /// Insert a connection
    /// </summary>
    public class InsertConnectionAction : IDomainAction
    {
        /// <summary>
        /// Item attached to the flowline's start; null leaves the start unconnected.
        /// </summary>
        private readonly DurableId _fromItemDurableId;
        private readonly ModelItemPort _fromPort;
        /// <summary>
        /// Points that the flowline's geographic line is built from.
        /// </summary>
        private readonly GeographicPoint[] _geographicPoints;
        /// <summary>
        /// Item attached to the flowline's end; null leaves the end unconnected.
        /// </summary>
        private readonly DurableId _toItemDurableId;
        private readonly ModelItemPort _toPort;
        private readonly ModelItemType _modelItemType;
        private readonly Network _network;
        private readonly IPresentationConnectionService _presentationConnectionService;

        //! IPresentationModelItemService is added to create flowline without any defaultview registeration.
        //! All ModelItem created by IPresentationModelItemService are added by IPresentationConnectionService later
        private readonly IPresentationModelItemService _presentationModelItemService;
        /// <summary>
        /// Assigned during Execute, so it stays unset until the returned sequence has been
        /// enumerated.
        /// </summary>
        private DurableId _connectionId;

        /// <summary>
        /// Resolves the connection service from the service directory and creates a new
        /// PresentationModelItemService for this action.
        /// </summary>
        public InsertConnectionAction(Network network,
            ModelItemType modelItemType,
            DurableId fromItemDurableId, ModelItemPort fromPort,
            DurableId toItemDurableId, ModelItemPort toPort,
            GeographicPoint[] geographicPoints) : 
            this(network, modelItemType, fromItemDurableId, fromPort, toItemDurableId,
            toPort, geographicPoints, ServiceDirectory.GetService<IPresentationConnectionService>(),
            new PresentationModelItemService())
        {
        }

        public DurableId ConnectionId
        {
            get { return _connectionId; }
            private set { _connectionId = value; }
        }

        public InsertConnectionAction(Network network, 
            ModelItemType modelItemType,
            DurableId fromItemDurableId, ModelItemPort fromPort,
            DurableId toItemDurableId, ModelItemPort toPort,
            GeographicPoint[] geographicPoints,
            IPresentationConnectionService presentationConnectionService,
            IPresentationModelItemService presentationModelItemService)
        {
            _network = network;
            _modelItemType = modelItemType;
            _fromItemDurableId = fromItemDurableId;
            _fromPort = fromPort;
            _toItemDurableId = toItemDurableId;
            _toPort = toPort;
            _geographicPoints = geographicPoints;
            _presentationConnectionService = presentationConnectionService;
            _presentationModelItemService = presentationModelItemService;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            // If the created item is not a Flowline, nothing is connected, ConnectionId stays
            // unset and no rule is yielded.
            var flowline = _presentationModelItemService.CreateModelItem(_network, _modelItemType, false) as Flowline;
            if (flowline == null)
                yield break;

            ConnectionId = flowline.DurableId;

            if (_fromItemDurableId != null)
            {
                // On this call the flowline side is identified only by its DurableId, with
                // ModelItemType.None and ModelItemPort.None.
                _presentationConnectionService.Connect(
                    ModelItemType.None,
                    _fromItemDurableId,
                    _fromPort,
                    flowline.DurableId,
                    ModelItemPort.None,
                    true);
            }
            // Runs independently of the start connection, so a flowline can end up connected at
            // one end, both ends or neither.
            if (_toItemDurableId != null)
            {
                _presentationConnectionService.Connect(
                    ModelItemType.None,
                    flowline.DurableId,
                    ModelItemPort.None,
                    _toItemDurableId,
                    _toPort,
                    true);
            }

            var geographicLine = new GeographicLine(_geographicPoints);
            // Positions the flowline along the given points inside the transaction; both trailing
            // arguments are null.
            FlowlineGeographicalHelper.SetFlowlinePosition(t, flowline, geographicLine, null, null);

            // Flowlines shown as risers skip the default GIS view setup.
            if (!flowline.ShowAsRiser)
            {
                FlowlineGeographicalHelper.SetFlowlineDefaultGISView(flowline);
            }
            // The rule is built with the new flowline and a null second argument.
            yield return new ConnectedEndPointsSharePhysicalLocationRule(flowline, null);
        }
    }
}
