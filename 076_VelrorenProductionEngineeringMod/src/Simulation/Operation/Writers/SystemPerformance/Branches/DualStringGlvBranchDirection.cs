/*
 * Narrows when the base Glv branch direction may take its direction from the Glv, for dual-string
 * systems; the constructor only forwards its arguments to the base.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    class DualStringGlvBranchDirection : GlvBranchDirection
    {
        public DualStringGlvBranchDirection(FlowPath flowPath, FlowDirectionType flowDirection, JunctionNode flowingUnitJunctionNode, JunctionNode tubingBottomJunctionNode, SystemPerformanceBranches branches) : base(flowPath, flowDirection, flowingUnitJunctionNode, tubingBottomJunctionNode ,branches)
        {
            
        }

        protected override bool CanGetDirectionFromGlv(SystemPerformanceBranches branches)
        {
            // A valid dual system alone is not enough; any other tubing bottom node returns false.
            return branches.DualStringGlvInfo.IsValidDualGlvSystem && (TubingBottomJunctionNode.IsShortTubingBottomNode || TubingBottomJunctionNode.IsLongTubingBottomNode);
        }
    }
}
