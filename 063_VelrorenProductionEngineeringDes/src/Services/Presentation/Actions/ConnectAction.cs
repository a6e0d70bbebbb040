/*
 * Asks the presentation connection service to link two items by durable id and port. It records
 * whether that succeeded and the resulting link id, then chooses a follow-up rule from the kinds
 * of items involved. A cable link yields a rule that aligns cluster members with an anchor. A link
 * involving a flowline or riser yields the rule for shared endpoint locations.
 */
using System;
using System.Collections.Generic;

using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.GISNetwork.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    public class ConnectAction : IDomainAction
    {
        private readonly Common.Primitives.ModelItemType _connectionType;
        private readonly DurableId _fromId;
        private readonly ModelItemPort _fromPort;
        private readonly bool _networkCanvas;
        private readonly IPresentationConnectionService _presentationConnectionService;
        private readonly DurableId _toId;
        private readonly ModelItemPort _toPort;
        private bool _connected;
        private DurableId _linkId;

        /// <summary>
        /// This constructor resolves the connection service from ServiceDirectory; the other takes
        /// it explicitly.
        /// </summary>
        public ConnectAction(Common.Primitives.ModelItemType connectionType, DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas)
            : this(connectionType, fromId, fromPort, toId, toPort, networkCanvas, ServiceDirectory.GetService<IPresentationConnectionService>())
        {
        }

        public ConnectAction(Common.Primitives.ModelItemType connectionType, DurableId fromId, ModelItemPort fromPort, DurableId toId, ModelItemPort toPort, bool networkCanvas, IPresentationConnectionService presentationConnectionService)
        {
            _connectionType = connectionType;
            _fromId = fromId;
            _toId = toId;
            _fromPort = fromPort;
            _toPort = toPort;
            _networkCanvas = networkCanvas;
            _presentationConnectionService = presentationConnectionService;
        }

        /// <summary>
        /// Connected and LinkId are filled in when Execute is enumerated, so callers read them
        /// after running the action.
        /// </summary>
        public bool Connected
        {
            get { return _connected; }
            set { _connected = value; }
        }

        public DurableId LinkId
        {
            get { return _linkId; }
            set { _linkId = value; }
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            DurableId linkId;
            // The out link id is stored even when Connect reports failure.
            Connected = _presentationConnectionService.Connect(_connectionType, _fromId, _fromPort, _toId, _toPort, _networkCanvas, out linkId);
            LinkId = linkId;

            // A failed connection yields no rules.
            if(!Connected) { yield break;}

            var fromItem = new ModelItemPresentation(_fromId);
            var toItem = new ModelItemPresentation(_toId);
            // A cable is detected from the connection type itself or from either endpoint's type.
            if (_connectionType == Common.Primitives.ModelItemType.Cable || fromItem.Type == Common.Primitives.ModelItemType.Cable ||
                toItem.Type == Common.Primitives.ModelItemType.Cable)
            {
                // The link is resolved as a Connection. Its start equipment is preferred and its
                // end equipment is the fallback; if neither is set, no rule is yielded.
                var conn = FacadeAccessor.Resolve<Connection>(LinkId);
                var eq = conn.StartEquipment ?? conn.EndEquipment;
                if(eq != null)
                    yield return new ClusterMembersSharePhysicalLocationAsAnchorRule(eq, new GeographicClusterEngine<Equipment>(new EquipmentClusterRules()));
            }

            else
            {
                Flowline flowline = null;
                // The flowline is taken from the first match in this order: the new link itself
                // when it is a flowline or riser, then the from item, then the to item.
                if (_connectionType.IsFlowlineOrRiser())
                {
                    //connection to an already created traget
                    flowline = FacadeAccessor.Resolve<Flowline>(LinkId);
                }
                //Check for being connected to existing flowline
                else if (fromItem.Type.IsFlowlineOrRiser())
                {
                    flowline = FacadeAccessor.Resolve<Flowline>(fromItem.DurableId);
                }
                else if (toItem.Type.IsFlowlineOrRiser())
                {
                    flowline = FacadeAccessor.Resolve<Flowline>(toItem.DurableId);
                }
                // If no flowline is found, the sequence ends with no rule.
                if(flowline != null)
                    yield return new ConnectedEndPointsSharePhysicalLocationRule(flowline);
            }
        }
    }
}
