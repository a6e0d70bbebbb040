/*
 * Builds, for one branch of a flow path between FromMd and ToMd, the list of equipment written to
 * system performance results, and decides whether the branch is usable. FilterBranchNodes walks
 * the path nodes and keeps those that CanAcceptNode admits: real, non-drawing nodes in the MD
 * range on a string of the branch's section type. EquipmentMapForResults and IsBranchValid both
 * work from these filtered nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal class SystemPerformanceBranch : SystemPerformanceBranchBase
    {
        public SystemPerformanceBranch(FlowPath flowPath, FlowDirectionType flowDirection, SystemPerformanceBranchCollection branches)
            : base(flowPath, flowDirection, branches)
        {
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // A set, so several nodes mapping to the same equipment or tubing section add it
                // once.
                var equipments = new HashSet<INamedExtension>();
                // In case of casing branch, we need to filter pseudo equipments, loaded from the tubing wellstring.
                var wellString = TubingSectionsType == TubingSectionsType.Casing ? flowPath.ParentString.Borehole.CasingWellString : flowPath.TubingWellString;

                // CanAcceptNode rejects filtered types, so perforation and ESP nodes are excluded
                // here, not selected.
                var relevantNodes = FilterBranchNodes(flowPath, new[] { FlowPathNodeType.Perforation, FlowPathNodeType.Esp }).ToList();

                // Take the well trajectory direction into account
                relevantNodes = FlowDirection == FlowDirectionType.Production
                    ? relevantNodes.OrderByDescending(n => n.MD).ToList()
                    : relevantNodes.ToList().OrderBy(n => n.MD).ToList();

                foreach (var node in relevantNodes)
                {
                    // Sliding sleeves, like nodes without a parent object, fall through to the
                    // tubing lookup by depth.
                    if (node.ParentObject != null && node.FlowPathNodeType != FlowPathNodeType.SlidingSleeve)
                    {
                        equipments.Add((INamedExtension)node.ParentObject);
                        continue;
                    }

                    // Get the corresponding tubing section
                    var tubingSection = wellString.GetTubingAtDepth(node.MD, true, false);
                    // A depth with no tubing section contributes nothing.
                    if (tubingSection != null)
                        equipments.Add((INamedExtension)tubingSection);
                }

                return equipments;
            }

        }

        public override bool IsBranchValid(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var relevantNodes = GetFlowPath(sysPerformanceBranchCollection);

            if (!relevantNodes.Any())
                return false;

            // Check that branch has at least 2 unique MDs
            var distinctMDs = relevantNodes.Select(n => n.MD).Distinct();

            // Nodes at MD 1000 and 1000 give one distinct depth and an invalid branch; 1000 and
            // 1200 make it valid.
            return distinctMDs.Count() > 1;
        }

        protected override bool CanAcceptNode(FlowPathNode node, IEnumerable<FlowPathNodeType> filter, DoubleRange range)
        {
            // Is node in branch range?
            if (!node.IsWithinRange(range))
                return false;

            // We don't want to write nodes created for drawing
            if (node.VirtualStatus == NodeVirtualStatus.Drawing)
                return false;

            if (node.IsVirtualNode)
                return false;

            if (filter.Contains(node.FlowPathNodeType))
                return false;

            if (node.ParentString == null)
                return false;

            // Keeps casing and tubing nodes apart, so a casing branch never takes nodes from a
            // string of another section type.
            if (node.ParentString.TubingSectionsType != TubingSectionsType)
                return false;

            return true;
        }

        protected override IEnumerable<FlowPathNode> FilterBranchNodes(IList<FlowPathNode> nodes, IEnumerable<FlowPathNodeType> filter)
        {
            // The range comes from the branch's own depth bounds, whatever the nodes' order.
            var range = new DoubleRange(FromMd, ToMd);

            for (var i = 0; i < nodes.Count; i++)
            {
                var node = nodes[i];
                if (!CanAcceptNode(node, filter, range))
                    continue;

                // Read before yielding so the last node, having no successor, is checked without
                // indexing past the end.
                var nextNode = i == nodes.Count - 1 ? null : nodes[i + 1]; // NRE guard

                yield return node;

                // Skip the following node when there is none, it has no string, or the section type changes
                if (nextNode == null || nextNode.ParentString == null || node.ParentString.TubingSectionsType != TubingSectionsType)
                    i++;
            }
        }

    }
}
