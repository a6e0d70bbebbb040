using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers
{
    static class FlowNodeHelper
    {
        public static void UpdateFlowingNodePosition(SpBranches branches, Branches.SpBranchInfo sourceBranch, string flowingNodeLabel, double flowingNodeDepth)
        {
            string name = TubingJunctionHelper.GetNameMinusWellName(branches, flowingNodeLabel);
            var connectedBranches = branches.GetConnectedBranches(sourceBranch).OfType<Branches.TubingSegmentSpBranchInfo>();
            foreach (var branchInfo in connectedBranches)
            {
                if (branchInfo.FromLabelWithoutWellLabel.Equals(name) || branchInfo.ToLabelWithoutWellLabel.Equals(name))
                {
                    branchInfo.SetFlowingNodePosition(flowingNodeDepth);
                }
            }
        }
    }
}
