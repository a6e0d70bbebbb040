#region

using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

#endregion

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal partial class BspPerfNodeBranch : SystemPerfBranchBase
    {
        private PerfPathNode _perfNode;
        private readonly PerfPathNode _sleeveNode;
        private readonly PerforationFlowPathNode _original;

        public BspPerfNodeBranch(FlowPath flowPath, FlowDirectionType flowDirection, PerfPathNode perfNode, PerfPathNode sleeveNode,
            SystemPerformanceBranchCollection branches)
            : base(flowPath, flowDirection, branches)
        {
            _perfNode = perfNode;
            _sleeveNode = sleeveNode;
            _original = _perfNode.OriginalNode as PerforationFlowPathNode;
        }

        internal PerfPathNode SleeveNode
        {
            get => _sleeveNode;
        }

        internal PerforationFlowPathNode Original
        {
            get => _original;
        }

        public override bool IsDistributedPerfBranch
        {
            get => Original != null && Original.IsDistributedCompletionNode;
        }

        protected override IEnumerable<PerfPathNode> PerfNodesToJunctionNodes
        {
            get
            {
                // Each perforation whose depth falls between FromMd and ToMd becomes a fresh
                // source node with no well head and an empty name.
                foreach (var n in flowPath.ValidNodes.Where(f => f.FlowPathNodeType == FlowPathNodeType.Perforation && new DoubleRange(FromMd, ToMd).IsWithin(f.MD)))
                {
                    yield return new PerfPathNode((WellHead)null, n.MD, "", n.ParentString, Branches)
                    {
                        IsSource = true
                    };
                }
            }
        }

        public override FlowPath GetFlowPath(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var branch = flowPath.Clone();
            branch.Clear();

            var nodes = new List<FlowPathNode>();

            var n1 = new PerfPathNode(Original, Branches);
            // The perforation node sits at the perforated interval's end nearest the sleeve: top
            // perf when the sleeve lies above the interval, otherwise bottom perf.
            var md = DataHelper.AlmostLessThan(SleeveNode.MD, Original.TopPerf) ? Original.TopPerf : Original.BottomPerf;
            n1.MD = md;
            nodes.Add(n1);
            // A sleeve inside the perforated interval adds no separate node, so the branch then
            // holds only the perforation node.
            if (!Original.IsDepthWithin(SleeveNode.MD))
            {
                var pn1 = new PerfPathNode(SleeveNode, Branches);
                nodes.Add(pn1);
            }
            // Nodes are ordered in flow order; a downward flow on a branch whose FromMd exceeds
            // ToMd runs from deep to shallow, and an upward flow reverses each case.
            if (FlowDirection == FlowDirectionType.Production)
            {
                nodes = FromMd > ToMd ? nodes.OrderByDescending(n => n.MD).ToList() : nodes.OrderBy(n => n.MD).ToList();
            }
            else
            {
                nodes = FromMd > ToMd ? nodes.OrderBy(n => n.MD).ToList() : nodes.OrderByDescending(n => n.MD).ToList();
            }

            foreach (var node in nodes)
            {
                var newNode = node.Clone() as FlowPathNode;

                // Flow control valve nodes are wrapped as perforation path nodes so the branch
                // carries them in the same form as its other nodes.
                if (newNode.FlowPathNodeType == FlowPathNodeType.Fcv)
                {
                    newNode = new PerfPathNode(newNode, Branches);
                }

                // Every node takes the perforation's parent string, including the sleeve node,
                // which may belong to another string.
                newNode.ParentString = Original.ParentString;
                branch.Add(newNode);
            }

            return branch;
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                if (Original == null)
                {
                    return Enumerable.Empty<INamedExtension>();
                }

                // The result occurs when we generate a distributed set of perforations on the special
                // case where the set of perforations overlays the ESP equipment point. Therefore the 
                // sources of this branch and the source of the ESP branch are the same point (since
                // the perforations are distributed) and there is a 0.0 IPR somewhere in the network
                if (Original.IsSplit)
                {
                    // A sleeve within a split perforation's own interval means this branch shares
                    // its source with another branch, so it reports no equipment.
                    var range = new DoubleRange(Original.TopPerf, Original.BottomPerf);

                    if (range.IsWithin(SleeveNode.MD))
                    {
                        return Enumerable.Empty<INamedExtension>();
                    }
                }

                // A set keeps each piece of equipment or tubing only once, even when several nodes
                // map to it.
                var equipments = new HashSet<INamedExtension>();

                var casingCompletion = flowPath.ParentString.Borehole.CasingWellString;

                var nodes = FilterBranchNodes(
                    flowPath,
                    new[]
                    {
                        FlowPathNodeType.Perforation,
                        FlowPathNodeType.Esp,
                        FlowPathNodeType.Fcv,
                        FlowPathNodeType.SlidingSleeve
                    }).ToList();

                // The sleeve node is added here because the filtered nodes may not include it, and
                // it must contribute the tubing at its depth.
                nodes.Add(new PerfPathNode(SleeveNode, Branches));

                nodes = FlowDirection == FlowDirectionType.Production
                    ? nodes.OrderByDescending(n => n.MD).ToList()
                    : nodes.OrderBy(n => n.MD).ToList().ToList();

                foreach (var node in nodes)
                {
                    // Equipment owned by a node is reported directly; sliding sleeves and
                    // ownerless nodes report the casing tubing at their depth instead.
                    if (node.ParentObject != null && node.FlowPathNodeType != FlowPathNodeType.SlidingSleeve)
                    {
                        equipments.Add(node.ParentObject);
                        continue;
                    }

                    var tubing = casingCompletion.GetTubingAtDepth(node.MD, true, false);
                    
                    if (tubing != null)
                    {
                        equipments.Add(tubing);
                    }
                }

                return equipments;
            }
        }

        public override bool IsBranchValid(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Without an underlying perforation node the branch has no source, so it cannot carry
            // flow.
            if (Original == null)
            {
                return false;
            }

            // An unsplit perforation always feeds this branch.
            if (Original.IsSplit == false)
            {
                return true;
            }

            if (Original.ContainsSplitEquipment(this.SleeveNode.ParentObject as Velroren.Production.Engineering.Model.StandardDomain.Equipment))
            {
                return true;
            }

            // Check to make sure we haven't by chance selected a branch that is open by no 
            // flow is permitted through this branch
            if (Original.TopSplitEquipment == null && Original.BottomSplitEquipment == null)
            {
                return true;
            }

            // Simulation is configured such that the perforations above the packer will always
            // produce, this is a fundamental requirement of the algorithm is configured
            if (Original.TopSplitEquipment is Packer)
            {
                return true;
            }

            // The top perforation is not blocked from the source down, there for we can expect 
            // to see flow if the bottom perforation test node is a source or interior lateral
            // node no matter if the bottom perf is a the split equipment node itself.
            var index0 = flowPath.GetNodePosition(Original);
            // Both the perforation and the sleeve's underlying node must be present in the flow
            // path; either missing makes the branch invalid.
            if (index0 < 0)
            {
                return false;
            }

            var index1 = flowPath.GetNodePosition(SleeveNode.OriginalNode);
            if (index1 < 0)
            {
                return false;
            }

            return true;
        }
    }
}
