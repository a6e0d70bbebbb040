/*
 * Finds, for one end of a well branch, the neighbouring branch it joins at that node and whether
 * flow runs to or from that neighbour. The constructor collects the branches connected at the node
 * label, leaving out the parent branch itself and any branch the optional filter rejects. It then
 * picks the first candidate whose flow-direction update leaves the parent free of circular
 * dependency. If no candidate is picked, the node stays invalid.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    internal class BranchNode : IBranchNode
    {
        public enum OtherBranchDirectionTypes { FromOther, ToOther }

        public bool IsInvalid
        {
            get
            {
                // The node is invalid when no other branch was found or no direction was set, for
                // example when nothing else connects at the node.
                return OtherBranch == null || !OtherBranchDirection.HasValue;
            }
        }
        public WellBranch OtherBranch { get; private set; }
        public OtherBranchDirectionTypes? OtherBranchDirection { get; private set; }
        public IEnumerable<WellBranch> ConnectedBranches { get; private set; }

        private readonly WellBranch mySelf;

        private readonly Func<WellBranch, bool> isValidMethod;

        public BranchNode(BranchCollection branches, WellBranch parent, string startOrEndNodeLabel, Func<WellBranch, bool> isValidMethod = null)
        {
            // The well name is removed from the label so that it can be compared with the
            // branches' FromLabel values.
            string nodeLabel = branches.GetNameMinusWellName(startOrEndNodeLabel);

            mySelf = parent;
            this.isValidMethod = isValidMethod;

            // ConnectedBranches is a deferred LINQ query, and the filter is layered on top of it.
            // Any(), the loop in SetFlowDirectionOnSingleBranch and every later read of the
            // property run it against the branch collection again.
            ConnectedBranches = from b in branches.GetConnectedBranches(nodeLabel).OfType<WellBranch>() where !ReferenceEquals(b, mySelf) select b;
            if (this.isValidMethod != null)
            {
                ConnectedBranches = ConnectedBranches.Where(h => this.isValidMethod.Invoke(h));
            }
            if (!ConnectedBranches.Any())
            {
                return;
            }

            OtherBranch = SetFlowDirectionOnSingleBranch(branches, ConnectedBranches);

            if (OtherBranch != null)
            {
                // If the other branch starts at this node, flow goes ToOther; if it ends here,
                // flow comes FromOther.
                OtherBranchDirection = OtherBranch.FromLabel == nodeLabel ? OtherBranchDirectionTypes.ToOther : OtherBranchDirectionTypes.FromOther;
            }
        }

        private WellBranch SetFlowDirectionOnSingleBranch(BranchCollection branches, IEnumerable<WellBranch> connectedBranches)
        {
            foreach (WellBranch h in connectedBranches)
            {
                // Each candidate tried has its flow direction updated, including candidates that
                // are then rejected.
                h.UpdateFlowDirection(branches);
                if (!mySelf.HasCircularDependencyOnOtherBranches)
                {
                    return h;
                }
                // The parent's circular-dependency flag is cleared before the next candidate is
                // tried. If every candidate sets the flag, the result is null.
                mySelf.HasCircularDependencyOnOtherBranches = false;
            }
            return null;
        }
    }
}
