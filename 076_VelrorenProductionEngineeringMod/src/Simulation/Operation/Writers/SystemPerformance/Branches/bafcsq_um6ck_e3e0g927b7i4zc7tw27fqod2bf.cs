/*
 * Assembles the node path and the result equipment for a branch of type
 * JunctionPerfToSlidingSleeve that spans FromMd to ToMd. PerfNodesToJunctionNodes turns each
 * perforation node in that depth range into a new source-flagged tjtfz4ceq_2hedte08ku. GetFlowPath
 * merges those nodes with the nodes from FilterBranchNodes, sorts them by depth for the flow
 * direction and moves the kept ones onto the source's string. EquipmentMapForResults maps a
 * similar node set to parent objects or to tubing sections, and CanAcceptNode is the per-node test
 * for range, virtual status, type and tubing section type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    partial class bafcsq_um6ck_e3e0g927b7i4zc7tw27fqod2bf : h4wns8qkkpzpjzog9nogjeezha9t
    {
        #region Constructor
        public bafcsq_um6ck_e3e0g927b7i4zc7tw27fqod2bf(FlowPath flowPath, FlowDirectionType flowDirection, tsmf3sjr9ythhe6j8pnc2rp3ulalbaz branches) : base(flowPath, flowDirection, branches)
        {
            SystemBranchType = ihpi2juehv457x5z.JunctionPerfToSlidingSleeve;
        }
        #endregion

        #region Properties
        protected override IEnumerable<tjtfz4ceq_2hedte08ku> PerfNodesToJunctionNodes
        {
            get
            {
                var range = new DoubleRange(FromMd, ToMd);
                // Only perforations from ValidNodes whose MD lies in the FromMd–ToMd range
                // qualify; each one yields a fresh node at the same MD on the perforation's
                // string, and the perforation node itself is not returned.
                foreach (var node in flowPath.ValidNodes.Where(f => f.FlowPathNodeType == FlowPathNodeType.Perforation && range.IsWithin(f.MD)))
                {
                    var junctionNode = new tjtfz4ceq_2hedte08ku(null, node.MD, string.Empty, node.ParentString,Branches);
                    // GetFlowPath looks for IsSource to pick the string that all kept nodes are
                    // moved to.
                    junctionNode.IsSource = true;
                    yield return junctionNode;
                }
            }
        }
        #endregion

        public override void SortNodesIfRequired(FlowPath path)
        {

        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                var range = new DoubleRange(FromMd, ToMd);
                var equipments = new HashSet<INamedExtension>();
                //Add all tubing sections
                var casingWellString = flowPath.ParentString.Borehole.CasingWellString;

                // Perforation and Esp are passed as filter types; perforations in the range are
                // then added from ValidNodes in a separate step.
                var branchNodesInRange = FilterBranchNodes(flowPath, FlowPathNodeType.Perforation, FlowPathNodeType.Esp).ToList();
                //Add all perf nodes that are not in branch
                var perfNodes =
                    flowPath.ValidNodes.Where(
                        f => f.FlowPathNodeType == FlowPathNodeType.Perforation && range.IsWithin(f.MD));

                branchNodesInRange.AddRange(perfNodes);
                // Production sorts deepest first and any other direction shallowest first, whether
                // or not FromMd is below ToMd, unlike GetFlowPath.
                branchNodesInRange = FlowDirection == FlowDirectionType.Production ? branchNodesInRange.OrderByDescending(n => n.MD).ToList() : branchNodesInRange.ToList().OrderBy(n => n.MD).ToList();
                foreach (var branchNode in branchNodesInRange)
                {
                    // A node contributes its own parent object only if it has one and
                    // CanNodeBeInTheFlowPath allows it; otherwise the tubing section at its MD in
                    // the casing well string is used, and a node with no tubing at that depth adds
                    // nothing.
                    if (branchNode.ParentObject != null && CanNodeBeInTheFlowPath(branchNode))
                    {
                        equipments.Add(branchNode.ParentObject);
                    }
                    else
                    {
                        var tubingSection = casingWellString.GetTubingAtDepth(branchNode.MD, true, false);
                        if (tubingSection != null)
                        {
                            equipments.Add(tubingSection);
                        }
                    }
                }
                // Because equipments is a HashSet, an object reached from several nodes appears
                // once.
                return equipments;
            }
        }
        /// <summary>
        /// This branch is needed when perforation node is 
        /// in productionTubing and Esp node is in Innertubing
        /// In this case source node (perforationNode) will not 
        /// be duplicated into innertubing.
        /// So, first we create a new flowpath and then get all perf 
        /// up to the point where we can add it to innertubing and
        /// add the junction node after that
        /// </summary>
        public override FlowPath GetFlowPath(tsmf3sjr9ythhe6j8pnc2rp3ulalbaz sysPerformanceBranchCollection)
        {
            var path = flowPath.Clone();
            path.Clear();

            var nodes = FilterBranchNodes(flowPath, FlowPathNodeType.Perforation, FlowPathNodeType.Esp).ToList();
            nodes.AddRange(PerfNodesToJunctionNodes);

            // Worked order: for Production with FromMd 2000 and ToMd 1500, nodes at 1600, 1900 and
            // 1800 come out as 1900, 1800, 1600; with FromMd 1500 and ToMd 2000 they come out as
            // 1600, 1800, 1900; any other direction reverses both cases.
            if (FlowDirection == FlowDirectionType.Production)
            {
                nodes = FromMd > ToMd ? nodes.OrderByDescending(n => n.MD).ToList() : nodes.OrderBy(n => n.MD).ToList();
            }
            else
            {
                nodes = FromMd > ToMd ? nodes.OrderBy(n => n.MD).ToList() : nodes.OrderByDescending(n => n.MD).ToList();
            }
            // Source is null when no source-flagged node is listed, for example when no
            // perforation lies in the range, and then the sorted nodes are added as they are.
            var source = nodes.OfType<tjtfz4ceq_2hedte08ku>().FirstOrDefault(n=>n.IsSource);
            if (source==null)
            {
                path.AddRange(nodes);
                return path;
            }
            foreach (var node in nodes)
            {
                //Add perf node directly to Working outer tubing
                var isAcceptableNode = node.FlowPathNodeType == FlowPathNodeType.Perforation || node.FlowPathNodeType == FlowPathNodeType.SlidingSleeve || node.ParentString == source.ParentString;
                if (isAcceptableNode)
                {
                    // Perforations and sliding sleeves are kept on any string, and other nodes
                    // only when they already sit on the source's string; the reassignment is made
                    // on a clone, not on the listed node.
                    var newNode = node.Clone();
                    newNode.ParentString = source.ParentString;
                    path.Add(newNode);
                }

            }
            return path;
        }

        protected override bool CanAcceptNode(FlowPathNode node, IEnumerable<FlowPathNodeType> filter, DoubleRange range)
        {
            if (!node.IsWithinRange(range))
            {
                return false;
            }
            //Always remove drawing node
            if (node.VirtualStatus == NodeVirtualStatus.Drawing)
            {
                return false;
            }
            if (node.IsVirtualNode)
            {
                return false;
            }
            // This null check must come before the last line, which reads
            // ParentString.TubingSectionsType.
            if (filter.Contains(node.FlowPathNodeType) || node.ParentString == null)
            {
                return false;
            }
            // A remaining node passes when its string's TubingSectionsType matches this branch's,
            // and sliding sleeves pass on any string.
            return node.ParentString.TubingSectionsType == TubingSectionsType || node.FlowPathNodeType == FlowPathNodeType.SlidingSleeve;
        }

    }
}
