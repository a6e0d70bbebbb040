/*
 * Turns lists of newly added nodes and flowlines into the rules that sync their layout with
 * geography. Execute builds its list eagerly when called. It adds a node rule, carrying the
 * network, layout service and both extents, only when there are new nodes, and a flowline rule
 * only when there are new flowlines. With neither, it returns an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Desktop.Services.Presentation.Rules;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Desktop.Services.Presentation.Actions
{
    internal class LogicalLayoutSyncAction : IDomainAction
    {
        private readonly GeographicExtent _geographicExtent;
        private readonly IList<Flowline> _newFlowlines;
        private readonly IList<Equipment> _newNodes;
        private readonly INetworkLayoutService _networkLayoutService;
        private readonly Network _network;
        private readonly GeographicExtent _schematicExtent;

        public LogicalLayoutSyncAction(Network network, INetworkLayoutService layoutService, 
                                         GeographicExtent logicalExtent, GeographicExtent geographicExtent,
                                         IList<Equipment> newNodes, IList<Flowline> newFlowlines)
        {
            _network = network;
            _networkLayoutService = layoutService;
            // The logicalExtent argument is stored as the schematic extent that is later handed to
            // the node rule.
            _schematicExtent = logicalExtent;
            _geographicExtent = geographicExtent;
            _newNodes = newNodes;
            _newFlowlines = newFlowlines;
        }

        public IEnumerable<IDomainRule> Execute(INuTransaction t)
        {
            var rules = new List<IDomainRule>();

            // Both lists must be non-null, because Any is called on each of them.
            if (_newNodes.Any())
            {
                rules.Add(new LogicalNodeSyncToGeographicRule(_network, _networkLayoutService, _schematicExtent, _geographicExtent, _newNodes));
            }
            if (_newFlowlines.Any())
            {
                rules.Add(new LogicalFlowlineSyncToGeographicRule(_newFlowlines));
            }

            return rules;
        }
    }
}
