/*
 * Models the stretch between two gas lift valves as a branch, sometimes on a different string from
 * the valves. The constructor picks the well string used for result lookup. Nodes() gathers the
 * filtered flow path nodes plus a GroundLevel node for each valve, then sorts them by measured
 * depth according to flow direction. That list feeds both the exported flow path and the result
 * equipment map. UpdateFlowDirection re-orders the From and To ends by depth, with a guard that
 * records circular dependencies. IsBranchValid rejects, in a dual-string GLV system, a tubing
 * branch whose depth span contains a valve of the other tubing string.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BoundaryLine;

using System;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    internal partial class GasLiftValveToGasLiftValveBranch : SystemPerformanceBranch
    {
        private readonly GasLiftInjectionValvePathNode firstGlvNode; 
        private readonly GasLiftInjectionValvePathNode secondGlvNode; 
        private readonly WellString targetWellString; 
        internal GasLiftInjectionValvePathNode FirstGlvNode { get { return firstGlvNode; } }
        internal GasLiftInjectionValvePathNode SecondGlvNode { get { return secondGlvNode; } }
        private WellString TargetWellString { get { return targetWellString; } }

        /// <summary>
        /// The target string is chosen in order. An explicit ws wins. Next comes the first valve's
        /// string when both valves sit on strings of the same tubing sections type. Otherwise the
        /// branch uses the casing for a Tubing branch, or the first valve's equipment string.
        /// </summary>
        public GasLiftValveToGasLiftValveBranch(FlowPath flowPath, FlowDirectionType flowDirection, GasLiftInjectionValvePathNode node1, GasLiftInjectionValvePathNode node2, SystemPerformanceBranchCollection branches, WellString ws = null)
            : base(flowPath, flowDirection, branches)
        {
            SystemBranchType = SystemBranchKind.GasLiftValveToGasLiftValve;
            firstGlvNode = node1;
            secondGlvNode = node2;
            targetWellString = ws;

            if (TargetWellString != null)
            {
                return;
            }

            if (FirstGlvNode.ParentString != null && SecondGlvNode.ParentString != null && FirstGlvNode.ParentString.TubingSectionsType == SecondGlvNode.ParentString.TubingSectionsType)
            {
                targetWellString = FirstGlvNode.ParentString;
                return;
            }

            targetWellString = this.TubingSectionsType == TubingSectionsType.Tubing ? flowPath.WellStringTopBottomHelper.Casing : FirstGlvNode.EquipmentWellString;
        }

        public override FlowPath GetFlowPath(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var fp = flowPath.Clone();
            fp.Clear();

            var t = Nodes().ToList();

            // Only nodes on the first valve's parent string are kept, so nodes from the other
            // string are dropped from the exported path.
            fp.AddRange(t.Where(n => n.ParentString == FirstGlvNode.ParentString));
            return fp;
        }

        public override bool IsBranchValid(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Outside a valid dual GLV system, and for branches whose first valve is not on a
            // Tubing string, no overlap check applies.
            if (!sysPerformanceBranchCollection.DualStringGlvInfo.IsValidDualGlvSystem)
            {
                return true;
            }

            if (FirstGlvNode.ParentString == null || FirstGlvNode.ParentString.TubingSectionsType != TubingSectionsType.Tubing)
            {
                return true;
            }

            // Construct a range based on both GLV's MD's
            var range = new DoubleRange(FirstGlvNode.MD, SecondGlvNode.MD);

            var injection = FirstGlvNode.ParentObject as GasLiftInjection;

            // If no injection object or no parent well string, return false (branch invalid)
            if (injection == null || injection.WellString == null)
            {
                return false;
            }

            // Compares against the valves of the opposite tubing: an injection on SecondTubing
            // checks FirstTubing valves, and every other string checks SecondTubing valves.
            var dualGlvStringsGLVs = injection.WellString.TubingSectionsType == TubingSectionsType.SecondTubing
                ? sysPerformanceBranchCollection.DualStringGlvInfo.FirstTubingGlvFlowPathNodes
                : sysPerformanceBranchCollection.DualStringGlvInfo.SecondTubingGlvFlowPathNodes;

            // Is any other valve within our constructed range
            var isAnyValveInRange = dualGlvStringsGLVs.Any(g => range.IsWithin(g.MD));
            return !isAnyValveInRange;
        }

        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                // A HashSet is used so that several nodes resolving to the same equipment or
                // tubing section are reported once.
                var result = new HashSet<INamedExtension>();
                var nodes = Nodes().ToList();
                foreach (var node in nodes)
                {
                    // Nodes with a parent object map to it directly. Valve nodes, and nodes
                    // without a parent, map to the tubing section found at their depth.
                    if (node.ParentObject != null && node.FlowPathNodeType != FlowPathNodeType.GasLiftValve)
                    {
                        result.Add(node.ParentObject);
                    }
                    else
                    {
                        WellString ws = TargetWellString;
                        // In concentric strings without outer-tubing injection the tubing is
                        // looked up on the first valve's own string when it has one.
                        if (flowPath.WellStringTopBottomHelper.IsConcentricString && !flowPath.WellStringTopBottomHelper.Well.IsInjectionThroughOuterTubing)
                        {
                            ws = FirstGlvNode.ParentString ?? TargetWellString;
                        }

                        // A depth with no tubing section yields null and the node adds nothing to
                        // the map.
                        var tubingSection = ws.GetTubingAtDepth(node.MD, true, false);
                        if (tubingSection != null)
                        {
                            result.Add(tubingSection);
                        }
                    }
                }
                return result;
            }
        }

        private IEnumerable<FlowPathNode> Nodes()
        {
            var t = FilterBranchNodes(flowPath, NotAcceptedForFlowPath).ToList();

            t.Add(new GroundLevel(FirstGlvNode, Branches));
            t.Add(new GroundLevel(SecondGlvNode, Branches));

            // Production sorts from the From end toward the To end: FromMd 2000 and ToMd 1000 give
            // descending order. Injection sorts the other way, so the same depths give ascending
            // order, starting at the To end.
            t = this.FlowDirection == FlowDirectionType.Production
                ? (FromMd > ToMd ? t.OrderByDescending(n => n.MD).ToList() : t.OrderBy(n => n.MD).ToList())
                : (FromMd > ToMd ? t.OrderBy(n => n.MD).ToList() : t.OrderByDescending(n => n.MD).ToList());
            return t;
        }

        /// <summary>
        /// Returning true makes this branch's direction depend on UpdateFlowDirection being run
        /// against the collection.
        /// </summary>
        public override bool FlowDirectionDependsOnOtherBranches
        {
            get { return true; }
        }

        public override void UpdateFlowDirection(SystemPerformanceBranchCollection branches)
        {
            // A re-entrant call means the direction update has looped back to this branch; it is
            // flagged as circular instead of recursing.
            if (IsUpdatingFlowDirection)
            {
                HasCircularDependencyOnOtherBranches = true;
                return;
            }

            using (UpdatingFlowDirection)
            {
                var p1 = new Tuple<string, double>(FromLabel, FromMd);
                var p2 = new Tuple<string, double>(ToLabel, ToMd);

                // Example: From "A" at 1500 and To "B" at 900. Production keeps From = A (1500,
                // deeper) and To = B. Injection sets From = B (900) and To = A (1500).
                var items = new List<Tuple<string, double>> { p1, p2 }.OrderBy(n => n.Item2);
                var start = items.First();
                var end = items.Last();

                if (FlowDirection == FlowDirectionType.Production)
                {
                    SetFromNode(end.Item1, end.Item2);
                    SetToNode(start.Item1, start.Item2);
                }
                else
                {
                    SetFromNode(start.Item1, start.Item2);
                    SetToNode(end.Item1, end.Item2);
                }
            }
        }
    }
}
