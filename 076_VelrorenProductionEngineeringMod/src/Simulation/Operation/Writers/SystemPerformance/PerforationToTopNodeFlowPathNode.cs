/*
 * A stepped-inflow junction node that keeps a reference to the perforation node it was made for.
 * The node is reachable both as PerforationNode and as the inherited OriginalNode.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    internal class PerforationToTopNodeFlowPathNode : SteppedInflowFlowPathNode
    {
        private readonly PerforationFlowPathNode _perforationNode;

        public PerforationToTopNodeFlowPathNode(WellHead wellHead, double md, string name, WellString parentString, PerforationFlowPathNode perfNode, ISysPerformanceBranchCollection branches) : base(wellHead, md, name, parentString, branches)
        {
            _perforationNode = perfNode;
            // Setting OriginalNode as well lets code that only knows the base type still reach the
            // perforation this node came from.
            OriginalNode = perfNode;
        }

        public PerforationFlowPathNode PerforationNode => _perforationNode;
    }
}
