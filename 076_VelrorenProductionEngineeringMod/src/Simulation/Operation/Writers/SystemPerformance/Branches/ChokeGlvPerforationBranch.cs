/*
 * Builds the flow path and the result equipment map for a branch that runs from a gas lift valve
 * to a perforation. GetFlowPath places a node at the perforation edge facing the valve, adds a
 * node at the valve depth when the valve lies outside the perforated interval, and orders them by
 * flow direction and branch orientation. EquipmentMapForResults walks the branch's perforation,
 * ESP and valve nodes, plus the valve node, and resolves each to its equipment or to the tubing
 * section at its depth.
 */
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal partial class ChokeGlvPerforationBranch : SysPerfoBranch
    {
        private readonly GasLiftInjectionValvePathNode _gasLiftValvePathNode;
        private readonly PerforationFlowPathNode _perforationFlowPathNode;
        internal GasLiftInjectionValvePathNode GasLiftValvePathNode { get { return _gasLiftValvePathNode; } }
        internal PerforationFlowPathNode PerforationFlowPathNode { get { return _perforationFlowPathNode; } }

        public ChokeGlvPerforationBranch(FlowPath flowPath, FlowDirectionType flowDirection,
            GasLiftInjectionValvePathNode glvPathNode, PerforationFlowPathNode perforationFlowPathNode,
            ISysPerfomanceBranchesCollection branches)
            : base(flowPath, flowDirection, branches)
        {
            SystemBranchType = SystemBranchType.GasLiftValveToPerf;
            _gasLiftValvePathNode = glvPathNode;
            _perforationFlowPathNode = perforationFlowPathNode;
        }

        /// <summary>
        /// False when no perforation node was supplied, so a null node never reaches the
        /// distributed-completion check.
        /// </summary>
        public override bool IsDistributedPerfBranch
        {
            get { return PerforationFlowPathNode != null && PerforationFlowPathNode.IsDistributedCompletionNode; }
        }

        /// <summary>
        /// Works on a cleared clone, so the branch's own flowPath keeps its nodes and later calls
        /// start from the same data.
        /// </summary>
        public override FlowPath GetFlowPath(ISysPerfomanceBranchesCollection sysPerformanceBranchCollection)
        {
            var flowPath = this.flowPath.Clone();
            flowPath.Clear();
            var nodes = new System.Collections.Generic.List<FlowPathNode>();
            // The node sits at the perforation edge nearest the valve: with perforations 2000–2100
            // and the valve at 1800 it goes to 2000; with the valve at 2300 it goes to 2100.
            var perfBottomNode = new PerforationBottomPathNode(PerforationFlowPathNode, Branches)
            {
                MD = DataHelper.AlmostLessThan(GasLiftValvePathNode.MD, PerforationFlowPathNode.TopPerf)
                    ? PerforationFlowPathNode.TopPerf
                    : PerforationFlowPathNode.BottomPerf
            };
            nodes.Add(perfBottomNode);
            // A valve inside the perforated interval adds no node of its own, so the path has one
            // node or two.
            if (!PerforationFlowPathNode.IsDepthWithin(GasLiftValvePathNode.MD))
                nodes.Add(new PerforationBottomPathNode(GasLiftValvePathNode, Branches));
            // Production lists nodes from FromMd toward ToMd, descending when FromMd is deeper;
            // injection reverses that order.
            nodes = FlowDirection == FlowDirectionType.Production
                ? FromMd > ToMd
                    ? nodes.OrderByDescending(n => n.MD).ToList()
                    : nodes.OrderBy(n => n.MD).ToList()
                : FromMd > ToMd
                    ? nodes.OrderBy(n => n.MD).ToList()
                    : nodes.OrderByDescending(n => n.MD).ToList();
            foreach (var n in nodes)
            {
                FlowPathNode node = n.Clone();
                // Any clone whose type still reports GasLiftValve is wrapped as a
                // perforation-bottom node.
                if (node.FlowPathNodeType == FlowPathNodeType.GasLiftValve)
                    node = new PerforationBottomPathNode(node, Branches);
                // All nodes are reparented to the perforation's string, so the whole path belongs
                // to one string.
                node.ParentString = PerforationFlowPathNode.ParentString;
                flowPath.Add(node);
            }

            return flowPath;
        }

        public override System.Collections.Generic.IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // Each early exit returns an empty sequence rather than null.
                if (PerforationFlowPathNode == null)
                    return Enumerable.Empty<INamedExtension>();
                // A split perforation whose interval contains the valve depth yields no equipment.
                if (PerforationFlowPathNode.IsSplit)
                {
                    var interval = new DoubleRange(PerforationFlowPathNode.TopPerf, PerforationFlowPathNode.BottomPerf);
                    if (interval.IsWithin(GasLiftValvePathNode.MD))
                        return Enumerable.Empty<INamedExtension>();
                }

                // A HashSet, so a section or object reached from several nodes is listed once.
                var equipmentList = new System.Collections.Generic.HashSet<INamedExtension>();
                var wellString = TubingSectionsType == TubingSectionsType.Casing
                    ? flowPath.ParentString.Borehole.CasingWellString
                    : GasLiftValvePathNode.EquipmentWellString;
                // The valve node is added on top of the filtered nodes, so the valve depth is
                // always resolved even when it is missing from flowPath.
                var nodes = FilterBranchNodes(flowPath, FlowPathNodeType.Perforation, FlowPathNodeType.Esp,
                    FlowPathNodeType.GasLiftValve).ToList();
                nodes.Add(new PerforationBottomPathNode(GasLiftValvePathNode, Branches));
                nodes = FlowDirection == FlowDirectionType.Production
                    ? nodes.OrderByDescending(n => n.MD).ToList()
                    : nodes.ToList().OrderBy(n => n.MD).ToList();
                foreach (var node in nodes)
                {
                    // Nodes with no parent object, or rejected by CanNodeBeInTheFlowPath, fall
                    // back to the tubing section at their depth; with no section there, nothing is
                    // added.
                    if (node.ParentObject != null && CanNodeBeInTheFlowPath(node))
                    {
                        // not is we already added it to the collection
                        equipmentList.Add(node.ParentObject);
                    }
                    else
                    {
                        var tubingSection = wellString.GetTubingAtDepth(node.MD);
                        if (tubingSection != null)
                            // not is we already added it to the collection
                            equipmentList.Add(tubingSection);
                    }
                }

                return equipmentList;
            }
        }

        /// <summary>
        /// Always true; this branch never rejects itself.
        /// </summary>
        public override bool IsBranchValid(ISysPerfomanceBranchesCollection sysPerformanceBranchCollection)
        {
            return true;
        }
    }
}
