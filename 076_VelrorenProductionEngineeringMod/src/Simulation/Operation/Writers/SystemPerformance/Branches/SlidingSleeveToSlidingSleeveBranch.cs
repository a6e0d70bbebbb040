/*
 * Models a branch between two sliding sleeve nodes whose flow direction can be reset from the well
 * head flow status. GetFlowPath takes the filtered branch nodes and adds both sleeves wrapped as
 * FCV nodes. It orders them by MD according to direction and which end is deeper, then keeps only
 * nodes on Node1's string. EquipmentMapForResults gathers parent objects or tubing sections into a
 * set. UpdateFlowDirection acts only for two casing sleeves within the long/short range. It copies
 * the second tubing's or casing's direction and then reassigns the endpoints so that production
 * runs from the deeper end to the shallower one.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    /// <summary>
    /// Represents a sliding sleeve branch of a SystemPerformance
    /// </summary>
    internal partial class SlidingSleeveToSlidingSleeveBranch : FlowDirectionDependentBranch
    {
        private readonly SlidingSleevePathNode _node1;
        private readonly SlidingSleevePathNode _node2;

        internal SlidingSleevePathNode Node1 => _node1;
        internal SlidingSleevePathNode Node2 => _node2;
        /// <summary>
        /// Reporting true marks this branch as one whose direction is settled through
        /// UpdateFlowDirection.
        /// </summary>
        public override bool FlowDirectionDependsOnOtherBranches => true;

        public SlidingSleeveToSlidingSleeveBranch(FlowPath flowPath, FlowDirectionType flowDirection,
            SlidingSleevePathNode node1, SlidingSleevePathNode node2, SysPerformanceBranchCollection branches)
            :base(flowPath, flowDirection, branches)
        {
            SystemBranchType = SystemBranchType.SlidingSleeveToSlidingSleeve;
            _node1 = node1;
            _node2 = node2;
        }

        public override FlowPath GetFlowPath(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var flowPath = this.flowPath.Clone();
            flowPath.Clear();
            var flowPathNodes = FilterBranchNodes(this.flowPath, NotAcceptedForFlowPath).ToList();
            // Wrapping each sleeve in an FcvFlowPathNode puts both sleeves into the path, where
            // they are sorted along with the filtered nodes.
            flowPathNodes.Add(new FcvFlowPathNode(this.Node1, this.Branches)); // Trick to have some flow going
            flowPathNodes.Add(new FcvFlowPathNode(this.Node2, this.Branches)); // Trick to have some flow going

            // Production always walks from the From end to the To end; other directions walk the
            // reverse. With FromMd 2000 and ToMd 1500, production sorts descending (2000 toward
            // 1500), while injection sorts ascending (1500 toward 2000).
            if (this.FlowDirection == FlowDirectionType.Production)
            {
                flowPathNodes = FromMd > ToMd
                    ? flowPathNodes.OrderByDescending(n => n.MD).ToList()
                    : flowPathNodes.OrderBy(n => n.MD).ToList();
            }
            else
            {
                flowPathNodes = FromMd > ToMd
                    ? flowPathNodes.OrderBy(n => n.MD).ToList()
                    : flowPathNodes.OrderByDescending(n => n.MD).ToList();
            }

            // Nodes whose parent string differs from Node1's are dropped, including a sleeve on
            // another string.
            flowPath.AddRange(flowPathNodes.Where(node => node.ParentString == Node1.ParentString));
            return flowPath;
        }

        public override bool IsBranchValid(SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            return true;
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                var equipmentMap = new System.Collections.Generic.HashSet<INamedExtension>();
                // Casing branches look up tubing sections on the borehole's casing string; other
                // branches use Node1's equipment string.
                var ws = TubingSectionsType == TubingSectionsType.Casing ? flowPath.ParentString.Borehole.CasingWellString : Node1.EquipmentWellString;
                var flowPathNodes = FilterBranchNodes(flowPath,
                    FlowPathNodeType.Perforation,
                    FlowPathNodeType.Esp)
                    .ToList();

                // The set drops duplicates, so equipment seen at several depths appears once. Set
                // enumeration order is not guaranteed to follow this sort.
                flowPathNodes = FlowDirection == FlowDirectionType.Production
                    ? flowPathNodes.OrderByDescending(n => n.MD).ToList()
                    : flowPathNodes.OrderBy(n => n.MD).ToList();

                foreach (var node in flowPathNodes)
                {
                    // FCV nodes and nodes with no parent object are mapped to the tubing section
                    // at their depth instead; a depth with no section adds nothing.
                    if (node.ParentObject != null && node.FlowPathNodeType != FlowPathNodeType.Fcv)
                    {
                        equipmentMap.Add(node.ParentObject);
                    }
                    else
                    {
                        var tubingSection = ws.GetTubingAtDepth(node.MD);

                        if (tubingSection != null)
                        {
                            equipmentMap.Add(tubingSection);
                        }
                    }
                }

                return equipmentMap;
            }
        }

        public override void UpdateFlowDirection(SysPerformanceBranchCollection branches)
        {
            // Each early return leaves FlowDirection and both endpoints unchanged.
            if (!WellStringTopBottomHelper.IsWithinLongAndShort(Node1.MD) || !WellStringTopBottomHelper.IsWithinLongAndShort(Node2.MD))
            {
                return;
            }

            if (Node1.ParentString == null || Node2.ParentString == null)
            {
                return;
            }

            if (Node1.ParentString.TubingSectionsType != TubingSectionsType.Casing ||
                Node2.ParentString.TubingSectionsType != TubingSectionsType.Casing)
            {
                return;
            }

            // Statuses involving the secondary tubing without casing, or casing with both tubings,
            // follow the second tubing's direction. Casing plus main tubing follows the casing's
            // direction. Casing plus secondary tubing and every other status change nothing.
            switch (branches.FlowStatus)
            {
                case WellHead.FlowStatus.SecondaryTubingOnly:
                case WellHead.FlowStatus.MainAndSecondaryTubingOnly:
                case WellHead.FlowStatus.CasingAndBothTubings:
                    FlowDirection = WellStringTopBottomHelper.SecondTubing.FlowDirectionType;
                    break;
                case WellHead.FlowStatus.CasingAndMainTubingOnly:
                    FlowDirection = WellStringTopBottomHelper.Casing.FlowDirectionType;
                    break;
                case WellHead.FlowStatus.CasingAndSecondaryTubingOnly:
                    return;
                default:
                    return;
            }

            var from = (FromLabel, FromMd);
            var to = (ToLabel, ToMd);

            // Example: From at 1800 and To at 1200 give high = (ToLabel, 1200) and low =
            // (FromLabel, 1800). Production then sets From to the 1800 end and To to the 1200 end,
            // and injection does the reverse. OrderBy is stable, so on equal MDs the from end
            // counts as high.
            var temp = new[] { from, to }.OrderBy(n => n.Item2);

            var high = temp.First();
            var low = temp.Last();

            if (FlowDirection == FlowDirectionType.Production)
            {
                SetFromNode(low.Item1, low.Item2);
                SetToNode(high.Item1, high.Item2);
            }
            else
            {
                SetFromNode(high.Item1, high.Item2);
                SetToNode(low.Item1, low.Item2);
            }
        }
    }
}
