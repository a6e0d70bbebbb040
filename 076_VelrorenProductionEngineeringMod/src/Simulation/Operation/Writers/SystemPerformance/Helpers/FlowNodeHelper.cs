/*
 * Pushes a flowing node depth onto the perforation branches that are connected to a source branch
 * and whose from or to label, with the well prefix stripped, matches the given node label.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers
{
    using Branch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
    static class FlowNodeHelper
    {
        public static void UpdateFlowingNodePosition(SpBranches branches, Branch sourceBranch, string flowingNodeLabel, double flowingNodeDepth)
        {
            string name = TubingJunctionHelper.GetNameMinusWellName(branches, flowingNodeLabel);
            var connectedBranches = branches.GetConnectedBranches(sourceBranch).OfType<PerforationBranch>();
            foreach (var branchInfo in connectedBranches)
            {
                // Every matching branch is updated, so several perforations can receive the same
                // depth, and if nothing matches, every branch is left unchanged.
                if (branchInfo.FromLabelWithoutWellLabel.Equals(name) || branchInfo.ToLabelWithoutWellLabel.Equals(name))
                {
                    branchInfo.SetFlowingNodePosition(flowingNodeDepth);
                }
            }
        }
    }
}
