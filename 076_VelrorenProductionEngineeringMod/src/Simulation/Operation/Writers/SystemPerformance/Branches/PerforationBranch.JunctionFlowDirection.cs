/*
 * Models a two-node branch between a tubing or tail-pipe junction and a perforation, and decides
 * the order in which those two nodes are listed. The constructor fixes the branch type, open-ended
 * state and initial order, and UpdateFlowDirection later recomputes order and from/to from well
 * strings, flow status, packers, gas-lift valves and perforation boundary conditions. Each path
 * records its choice in the mutable MyOrder and MyFromTo, then InitPerfBranch reverses the base
 * node pair if needed and BranchName is rebuilt from the labels. GetNodes, GetFlowPath and
 * EquipmentMapForResults then expose the two nodes in the chosen MD order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Model;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    /// <summary>
    /// Branch whose ends are the junction at a tubing or tail-pipe bottom and a junction wrapping a
    /// perforation node; the flow sense is carried by MyOrder and MyFromTo rather than by a node
    /// list of its own.
    /// </summary>
    class PerforationBranch : BranchTypeBase
    {
        /// <summary>
        /// Junction on the tubing or tail-pipe side, stored from the otherNode constructor argument
        /// and exposed as JunctionNode.
        /// </summary>
        private readonly JunctionNode _otherNode;
        /// <summary>
        /// Junction that wraps the perforation, stored from the flowingJunctionNode argument and
        /// exposed as OtherNode; its OriginalNode supplies MyPerfNode.
        /// </summary>
        private readonly JunctionNode _flowingJunctionNode;

        /// <summary>
        /// Whether GetNodes lists the two nodes by increasing or decreasing MD; set by CalcOrder in
        /// the constructor and overwritten by the flow-direction methods.
        /// </summary>
        private Order _order;
        /// <summary>
        /// Starts as FromTo.None, the enum default, so the first InitPerfBranch call places nodes
        /// by MD only until a flow-direction method chooses a fixed end.
        /// </summary>
        private FromTo _fromTo;

        /// <summary>
        /// Computed once in the constructor, so later wellhead or packer changes do not alter it
        /// for this instance.
        /// </summary>
        private readonly bool _isOpenEnded;
        /// <summary>
        /// Perforation behind OtherNode; nearly every decision below reads it without a null check,
        /// so OtherNode must wrap a PerforationFlowPathNode.
        /// </summary>
        private readonly PerforationFlowPathNode _perfNode;

        /// <summary>
        /// Returns the tubing or tail-side junction (_otherNode); its flags such as
        /// IsTailBottomNode, IsShortTubingBottomNode and IsOuterTubingBottomNode drive most of the
        /// branching below.
        /// </summary>
        internal JunctionNode JunctionNode { get { return _otherNode; } }

        /// <summary>
        /// Returns the perforation-side junction (_flowingJunctionNode).
        /// </summary>
        internal JunctionNode OtherNode { get { return _flowingJunctionNode; } }

        private Order MyOrder { get { return _order; } set { _order = value; } }

        private FromTo MyFromTo { get { return _fromTo; } set { _fromTo = value; } }

        private bool MyIsOpenEnded { get { return _isOpenEnded; } }

        private PerforationFlowPathNode MyPerfNode { get { return _perfNode; } }

        /// <summary>
        /// Rejects the branch when the short string cannot reach the perforation, or in the
        /// concentric case described inside, and otherwise defers to the base checks.
        /// </summary>
        public override bool IsBranchValid(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            if (!IsConnectedToValidNode(MyPerfNode, JunctionNode))
            {
                return false;
            }

            var wellTubingInfo = sysPerformanceBranchCollection.WellTubingInfo;
            if (wellTubingInfo.IsConcentricString && JunctionNode.IsInnerTubingBottomNode && wellTubingInfo.InnerIsShorterThanOuter)
            {
                // In dual completion with inner and outer tubing with the inner tubing shorter than the outer
                return false;
            }

            return base.IsBranchValid(sysPerformanceBranchCollection);
        }

        /// <summary>
        /// Only dual-string boreholes with the junction at the short tubing bottom are checked;
        /// every other case returns true. For example, with short string 1000 and long string 1500,
        /// a top perf at 1200 lies in the range and returns true, one at 1600 is at or beyond the
        /// outer length and returns false, and one at 800 falls through to true.
        /// </summary>
        public static bool IsConnectedToValidNode(PerforationFlowPathNode perfNode, JunctionNode junctionNode)
        {
            if (perfNode.ParentString.Borehole.TubingConfig != TubingConfigType.DualString)
            {
                return true;
            }

            if (!junctionNode.IsShortTubingBottomNode) // only deal with the short string and its perfs/gaslifts/junction nodes
            {
                return true;
            }

            var inner = perfNode.ParentString.Borehole.SecondaryTubingWellString;
            var outer = perfNode.ParentString.Borehole.TubingWellString;

            // Both lengths are tubing-only totals and are compared directly with the perforation's
            // top depth.
            var innerLength = inner.CalcTotalLengthTubingOnly();
            var outerLength = outer.CalcTotalLengthTubingOnly();

            var range = new DoubleRange(innerLength, outerLength);
            if (range.IsWithin(perfNode.TopPerf))
            {
                return true;
            }

            // Reached only when the top perf is outside the inner-to-outer range, so this rejects
            // a perforation deeper than the outer string.
            if (DataHelper.AlmostGreaterThanOrEqualTo(perfNode.TopPerf, outerLength))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Order of steps matters: MyPerfNode must be set before CalcIsOpenEnded reads its tubing,
        /// and the from/to nodes must be set before CalcOrder and InitPerfBranch compare their MDs.
        /// </summary>
        public PerforationBranch(FlowPath flowPath, FlowDirectionType flowDirection, JunctionNode otherNode, JunctionNode flowingJunctionNode, SystemPerformanceBranchCollection branches) : base(flowPath, flowDirection, branches)
        {
            // The branch is treated as a casing section, which matches the casing parent string
            // given to the nodes in GetNodes.
            TubingSectionsType = TubingSectionsType.Casing;
            _otherNode = otherNode;
            _flowingJunctionNode = flowingJunctionNode;
            // A tail-pipe bottom junction makes this a perf-to-tail-pipe-top branch; CalcOrder
            // handles that type differently.
            SystemBranchType = JunctionNode.IsTailBottomNode ? SystemBranchType.JunctionPerfToTailPipeTop : SystemBranchType.JunctionPerfToTubingTop;
            _perfNode = OtherNode.OriginalNode as PerforationFlowPathNode;
            _isOpenEnded = CalcIsOpenEnded();

            // Initially the junction is the from end and the perforation the to end;
            // InitPerfBranch may swap them.
            SetFromNode(JunctionNode.Name, JunctionNode.MD);
            SetToNode(OtherNode.Name, OtherNode.MD);

            MyOrder = CalcOrder();
            InitPerfBranch();
            // The name is built after InitPerfBranch so it reflects any reversal; every path that
            // changes order or from/to rebuilds it the same way.
            BranchName = FromLabel + GlobalConstants.BranchConnectionCharacter + ToLabel;
        }

        /// <summary>
        /// Clones the branch's flow path, empties it and fills it with the two junction nodes from
        /// GetNodes, so the returned path holds exactly those nodes in MyOrder.
        /// </summary>
        public override FlowPath GetFlowPath(SystemPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var path = flowPath.Clone();
            path.Clear();
            path.AddRange(GetNodes());
            return path;
        }

        /// <summary>
        /// Builds a set of equipment for the branch nodes so the branch pressure response can be
        /// mapped to hardware; the HashSet keeps one entry when both nodes resolve to the same
        /// section.
        /// </summary>
        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                var equipment = new HashSet<INamedExtension>();
                IEnumerable<FlowPathNode> nodes = GetNodes();
                var casingString = flowPath.ParentString.Borehole.CasingWellString;
                foreach (var node in nodes)
                {
                    if (node.ParentObject != null)
                    {
                        equipment.Add(node.ParentObject);
                    }
                    else // for perfs, tubing bottom/top nodes, there is no parent object, they are not part of the part but we still need them in branch pressure response data so use the casingstring (ex. tubing top node)
                    {
                        // The casing section is looked up at the node's MD counting a section's
                        // top node but not its bottom one; depths without a section add nothing.
                        var section = casingString.GetTubingAtDepth(node.MD, includeTopNode: true, includeBottomNode: false);
                        if (section != null)
                        {
                            equipment.Add(section);
                        }
                    }
                }

                return equipment;
            }
        }

        /// <summary>
        /// Leaves the path as is; node order for this branch comes from MyOrder in GetNodes.
        /// </summary>
        public override void SortNodesIfRequired(FlowPath path)
        {
        }

        /// <summary>
        /// Always true here, so UpdateFlowDirection always runs after the branch collection is
        /// built.
        /// </summary>
        public override bool FlowDirectionDependsOnOtherBranches
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Dispatches on the junction: a tail-pipe top takes its order from the connected branch,
        /// and all others go through the tubing-top rules.
        /// </summary>
        public override void UpdateFlowDirection(SystemPerformanceBranchCollection branches)
        {
            if (!FlowDirectionDependsOnOtherBranches)
            {
                return;
            }

            if (JunctionNode.IsTailTopNode)
            {
                GetFlowDirectionForTailTopBranch(branches);
                return;
            }

            GetFlowDirectionForTubingTopBranch(branches);
        }

        /// <summary>
        /// Despite the name, this only tests whether any node of the given position type exists in
        /// all flow paths; it does not check an active flag.
        /// </summary>
        private bool IsAnyPerforationActive(PerforationFlowPathNode.PerforationPositionType positionType)
        {
            var perforations = AllNodesInAllFlowPaths.OfType<PerforationFlowPathNode>().Where(p => p.PositionType == positionType);
            return perforations.Any();
        }

        /// <summary>
        /// Chooses order and from/to in priority order: deep-set gas lift in the tubing, then the
        /// dual-string short-string gas-lift case, then a switch on the perforation's position.
        /// Every path ends in InitPerfBranch and a rebuilt name. FlowDirection is reset to
        /// Production here and only ProcessPerfInAnnulus may change it.
        /// </summary>
        private void GetFlowDirectionForTubingTopBranch(SystemPerformanceBranchCollection branches)
        {
            FlowDirection = FlowDirectionType.Production;
            var boundaryCondition = branches.GetPerforationBoundaryCondition(MyPerfNode);

            // Any gas-lift valve on a tubing string in this path means the perforation boundary
            // condition alone decides the direction.
            if (flowPath.Any(f => f.FlowPathNodeType == FlowPathNodeType.GasLiftValve && (f.ParentString.IsTubingString)))
            {
                // if we are in a deep set gas lift operation
                // Override fromTo and order and branch names
                if (boundaryCondition.FlowDirectionType == FlowDirectionType.Injection)
                {
                    MyFromTo = FromTo.FromTubingOrTailBottomToPerf;
                    // Injection runs from the junction to the perf, so the list is increasing when
                    // the junction is shallower. For example, junction 2000 and perf 2100 give
                    // Increasing: 2000, then 2100.
                    MyOrder = DataHelper.AlmostLessThan(JunctionNode.MD, OtherNode.MD) ? Order.Increasing : Order.Decreasing;
                }
                else // production
                {
                    MyFromTo = FromTo.FromPerfToTubingOrTailBottom;
                    // Production runs from the perf to the junction, so the list is increasing
                    // when the perf is shallower.
                    MyOrder = DataHelper.AlmostLessThan(OtherNode.MD, JunctionNode.MD) ? Order.Increasing : Order.Decreasing;
                }
                InitPerfBranch();
                BranchName = FromLabel + GlobalConstants.BranchConnectionCharacter + ToLabel;
                return;
            }

            // A true result means that method has already set the nodes, order and name, so
            // nothing further is applied.
            if (UpdateFlowDirectionForShortStringInGasliftOpt(branches))
            {
                return;
            }

            // True when no other perforation is hydraulically connected to this one without a
            // packer or tail-pipe top in between.
            bool isPackerToPerfFlow = IsAllOtherPerfsAbovenGasLiftValves();
            var perforationPositionType = MyPerfNode.PositionType;

            // In a dual-string wellhead, a perforation attached to a different string is
            // reclassified relative to the junction's own valid tubing, which can move it to
            // another case below.
            if (branches.DataProvider.WellHead.IsDualString() && MyPerfNode.Tubing != JunctionNode.ParentString && JunctionNode.ParentString.IsValidTubing)
            {
                perforationPositionType = MyPerfNode.GetPosition(JunctionNode.ParentString);
            }

            var wellTubingInfo = branches.WellTubingInfo;
            switch (perforationPositionType)
            {
                case PerforationFlowPathNode.PerforationPositionType.InGap:
                case PerforationFlowPathNode.PerforationPositionType.BelowTailPipe:
                    // Open-ended, with both annulus and tubing open and no packer, the perf's
                    // tubing and the casing decide when they flow the same way; otherwise the
                    // boundary condition decides.
                    if (MyIsOpenEnded)
                    {
                        var orderSet = false;
                        switch (MyPerfNode.Tubing.FlowDirectionType)
                        {
                            case FlowDirectionType.Production:
                                if (flowPath.CasingString.FlowDirectionType == FlowDirectionType.Production)
                                {
                                    // Both producing: list from deepest to shallowest, from the
                                    // perf to the tubing or tail bottom.
                                    MyOrder = Order.Decreasing;
                                    MyFromTo = FromTo.FromPerfToTubingOrTailBottom;

                                    // Edge case where there is an inner short system, an outer long injection system and a perf in the gap below the inner shorter tubing
                                    if (perforationPositionType == PerforationFlowPathNode.PerforationPositionType.InGap &&
                                        wellTubingInfo.IsConcentricString &&
                                        wellTubingInfo.InnerIsShorterThanOuter &&
                                        wellTubingInfo.OuterTubing.FlowDirectionType == FlowDirectionType.Injection)
                                    {
                                        // In this edge case the injecting outer tubing drives flow
                                        // down from the tubing bottom to the perf instead.
                                        MyFromTo = FromTo.FromTubingOrTailBottomToPerf;
                                        MyOrder = Order.Increasing;
                                    }
                                    orderSet = true;
                                }
                                break;
                            case FlowDirectionType.Injection:
                                if (flowPath.CasingString.FlowDirectionType == FlowDirectionType.Injection)
                                {
                                    // Both injecting: list shallow to deep, from the tubing or
                                    // tail bottom to the perf.
                                    MyOrder = Order.Increasing;
                                    MyFromTo = FromTo.FromTubingOrTailBottomToPerf;
                                    // Edge case where there are concentric strings with a producing outer tubing and a perf in the gap
                                    if (perforationPositionType == PerforationFlowPathNode.PerforationPositionType.InGap &&
                                        wellTubingInfo.IsConcentricString)
                                    {
                                        var innerIsShorterThanOuter = wellTubingInfo.InnerIsShorterThanOuter && wellTubingInfo.OuterTubing.FlowDirectionType == FlowDirectionType.Production;
                                        var innerIsLongerThanOuter = wellTubingInfo.InnerIsLongerThanOuter && wellTubingInfo.OuterTubing.FlowDirectionType == FlowDirectionType.Production;
                                        if ((innerIsShorterThanOuter || innerIsLongerThanOuter) && branches.WellHasSecondaryFlow)
                                        {
                                            // With a producing outer tubing and secondary flow,
                                            // the gap perf produces into the tubing bottom despite
                                            // the injecting casing.
                                            MyFromTo = FromTo.FromPerfToTubingOrTailBottom;
                                            MyOrder = Order.Decreasing;
                                        }
                                    }
                                    orderSet = true;
                                }
                                break;
                        }

                        // Reached when the tubing and casing directions differ, or neither is
                        // Production or Injection.
                        if (!orderSet)
                        {
                            MyOrder = boundaryCondition.FlowDirectionType == FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;
                            MyFromTo = boundaryCondition.FlowDirectionType == FlowDirectionType.Injection ? FromTo.FromTubingOrTailBottomToPerf : FromTo.FromPerfToTubingOrTailBottom;
                        }
                        // Leaves the position switch, so the packer-to-perf rules below never
                        // apply to open-ended branches.
                        break;
                    }

                    // Isolated perforations follow the direction of the string chosen for the
                    // wellhead flow status. In these non-open-ended paths MyFromTo is left
                    // unchanged, so InitPerfBranch keeps its current setting.
                    if (isPackerToPerfFlow)
                    {
                        var wellString = GetWellStringForDualStringPackerCase(branches);

                        if (wellTubingInfo.IsConcentricString && branches.WellHasSecondaryFlow && wellTubingInfo.InnerIsLongerThanOuter)
                        {
                            MyOrder = boundaryCondition.FlowDirectionType == FlowDirectionType.Production ? Order.Decreasing : Order.Increasing;
                        }
                        else
                        {
                            // Injection lists shallow to deep, and anything else deep to shallow.
                            MyOrder = wellString.FlowDirectionType == FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;

                            if (wellTubingInfo.IsConcentricString && 
                                wellTubingInfo.InnerIsShorterThanOuter &&
                                branches.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly &&
                                JunctionNode.IsOuterTubingBottomNode)
                            {
                                var perfNode = OtherNode.OriginalNode as PerforationFlowPathNode;
                                // A perforation that is not split follows its own boundary
                                // condition instead of the chosen string.
                                if (perfNode != null && !perfNode.IsSplit)
                                {
                                    MyOrder = boundaryCondition.FlowDirectionType == FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;
                                }
                            }
                        }
                    }
                    else
                    {
                        MyOrder = boundaryCondition.FlowDirectionType == FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;
                    }
                    break;
                // Annulus and tail-pipe positions share one handler; the type passed is the
                // position whose existence it tests in open-ended wells.
                case PerforationFlowPathNode.PerforationPositionType.InAnnulus:
                    ProcessPerfInAnnulus(PerforationFlowPathNode.PerforationPositionType.InGap, isPackerToPerfFlow, boundaryCondition, branches);
                    break;
                case PerforationFlowPathNode.PerforationPositionType.InTailPipe:
                    ProcessPerfInAnnulus(PerforationFlowPathNode.PerforationPositionType.BelowTailPipe, isPackerToPerfFlow, boundaryCondition, branches);
                    break;
            }
            // Position types not matched by the switch leave order and from/to unchanged, but the
            // nodes are still re-seated and renamed.
            InitPerfBranch();
            BranchName = FromLabel + GlobalConstants.BranchConnectionCharacter + ToLabel;
        }

        /// <summary>
        /// Picks the string whose flow direction sets the order for an isolated perforation. It
        /// starts from the parent string of the path's last node (tail pipe or casing), so flowPath
        /// must not be empty. Flow status is checked before tubing geometry.
        /// </summary>
        private WellString GetWellStringForDualStringPackerCase(SystemPerformanceBranchCollection branches)
        {
            var tailpipeOrCasing = flowPath.Last().ParentString;
            var tubing = branches.WellTubingInfo;

            if (branches.FlowStatus == WellHead.FlowStatus.CasingOnly)
            {
                return tubing.Casing;
            }

            if (branches.FlowStatus == WellHead.FlowStatus.SecondaryTubingOnly || branches.FlowStatus == WellHead.FlowStatus.CasingAndSecondaryTubingOnly)
            {
                return tubing.SecondTubing;
            }

            // Non-concentric wells keep the last node's string unless an earlier status already
            // chose one.
            if (!tubing.IsConcentricString)
            {
                return tailpipeOrCasing;
            }

            if (JunctionNode.IsOuterTubingBottomNode)  // Outer tubing bottom: prefer the outer tubing if it flows, then the inner tubing, then the casing
            {
                if (branches.WellHasSecondaryFlow)
                {
                    tailpipeOrCasing = tubing.OuterTubing;
                }
                else if (branches.WellHasMainFlow)
                {
                    tailpipeOrCasing = tubing.InnerTubing;
                }
                else if (branches.WellHasCasingFlow)
                {
                    tailpipeOrCasing = tubing.Casing;
                }
            }
            else if (JunctionNode.IsInnerTubingBottomNode) // Inner tubing bottom: prefer the inner tubing if it flows, then the outer tubing, then the casing
            {
                if (branches.WellHasMainFlow)
                {
                    tailpipeOrCasing = tubing.InnerTubing;
                }
                else if (branches.WellHasSecondaryFlow)
                {
                    tailpipeOrCasing = tubing.OuterTubing;
                }
                else if (branches.WellHasCasingFlow)
                {
                    tailpipeOrCasing = tubing.Casing;
                }
            }

            // This override runs after the junction-based choice and replaces any valid tubing
            // picked above.
            if (tailpipeOrCasing.IsValidTubing && branches.WellTubingInfo.InnerIsShorterThanOuter && branches.WellHasSecondaryFlow)
            {
                tailpipeOrCasing = branches.WellTubingInfo.OuterTubing;  // Always use the outer tubing if it is flowing with the short inner
            }

            return tailpipeOrCasing;
        }

        /// <summary>
        /// Sets order and from/to for annulus or tail-pipe perforations. Open-ended wells use the
        /// tubing and casing directions, or the boundary condition for tail-pipe perforations;
        /// closed wells use packer-aware rules or the boundary condition.
        /// </summary>
        private void ProcessPerfInAnnulus(PerforationFlowPathNode.PerforationPositionType positionType, bool isPackerToPerfFlow, BoundaryPair boundaryCondition, SystemPerformanceBranchCollection branches)
        {
            var perfIsInTubingOrTailPipePath = MyPerfNode.PositionType == PerforationFlowPathNode.PerforationPositionType.InGap || MyPerfNode.PositionType == PerforationFlowPathNode.PerforationPositionType.InTailPipe;
            // A gap or tail-pipe perf seen from a tubing or tail bottom junction is one whose flow
            // other nodes can change.
            var perfCanBeImpactedByOtherNodes = perfIsInTubingOrTailPipePath && (JunctionNode.IsTubingBottomNode || JunctionNode.IsTailBottomNode);

            if (!perfCanBeImpactedByOtherNodes && flowPath.IsDualString)
            {
                // In dual strings, a perf between the two tubing bottoms counts as affected as
                // well.
                DoubleRange tailpipeRange = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomFirstTubing, flowPath.WellStringTopBottomHelper.BottomSecondTubing);

                perfCanBeImpactedByOtherNodes = tailpipeRange.IsWithin(MyPerfNode.TopPerf);
            }

            if (MyIsOpenEnded)
            {
                // Only when a perforation of the passed position type exists do the tubing and
                // casing directions decide.
                if (IsAnyPerforationActive(positionType))
                {
                    switch (MyPerfNode.Tubing.FlowDirectionType)
                    {
                        case FlowDirectionType.Production:
                            if (flowPath.CasingString.FlowDirectionType == FlowDirectionType.Production)
                            {
                                MyOrder = Order.Decreasing;
                                // This from/to is the reverse of the gap case in the tubing-top
                                // method for the same producing pair.
                                MyFromTo = FromTo.FromTubingOrTailBottomToPerf;
                                if (JunctionNode.IsShortTubingBottomNode && DataHelper.AlmostGreaterThan(MyPerfNode.TopPerf, flowPath.WellStringTopBottomHelper.BottomSecondTubing))
                                {
                                    // A short-string junction with a perf deeper than the second
                                    // tubing bottom drops the fixed end, so InitPerfBranch places
                                    // the nodes by MD alone.
                                    MyFromTo = FromTo.None;
                                }
                                return;
                            }
                            break;
                        case FlowDirectionType.Injection:
                            if (flowPath.CasingString.FlowDirectionType == FlowDirectionType.Injection)
                            {
                                MyOrder = Order.Increasing;
                                MyFromTo = FromTo.FromPerfToTubingOrTailBottom;
                                if (JunctionNode.IsShortTubingBottomNode && DataHelper.AlmostGreaterThan(MyPerfNode.TopPerf, flowPath.WellStringTopBottomHelper.BottomSecondTubing))
                                {
                                    MyFromTo = FromTo.None;
                                }
                                return;
                            }
                            break;
                    }

                    // Reached when the tubing and casing directions differ: non-injecting tubing
                    // lists shallow to deep and runs from the perf to the tubing bottom.
                    MyOrder = MyPerfNode.Tubing.FlowDirectionType != FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;
                    MyFromTo = MyPerfNode.Tubing.FlowDirectionType == FlowDirectionType.Injection ? FromTo.FromTubingOrTailBottomToPerf : FromTo.FromPerfToTubingOrTailBottom;
                    return;
                }

                // The caller passes InGap or BelowTailPipe, so this reassignment is what can make
                // the tail-pipe check below true.
                if (flowPath.CasingString.IsDualString && MyPerfNode.PositionType == PerforationFlowPathNode.PerforationPositionType.InTailPipe)
                {
                    positionType = MyPerfNode.PositionType;
                }

                if (positionType == PerforationFlowPathNode.PerforationPositionType.InTailPipe)
                {
                    FlowDirectionType perfToCasingOrTailpipeFlowDirection = boundaryCondition.FlowDirectionType;
                    MyOrder = perfToCasingOrTailpipeFlowDirection == FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;
                    MyFromTo = perfToCasingOrTailpipeFlowDirection == FlowDirectionType.Injection ? FromTo.FromTubingOrTailBottomToPerf : FromTo.FromPerfToTubingOrTailBottom;

                    // Set the direction of flow
                    FlowDirection = MyOrder != Order.Decreasing ? FlowDirectionType.Production : FlowDirectionType.Injection;
                    return;
                }

                MyOrder = MyPerfNode.Tubing.FlowDirectionType != FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;
                MyFromTo = MyPerfNode.Tubing.FlowDirectionType == FlowDirectionType.Injection ? FromTo.FromTubingOrTailBottomToPerf : FromTo.FromPerfToTubingOrTailBottom;
                return;
            }

            // Closed wells with an isolated or affected perforation use the active tubing;
            // otherwise only the order follows the boundary condition and from/to is kept.
            if (isPackerToPerfFlow || perfCanBeImpactedByOtherNodes)
            {
                CalculateOrderAndFromToUsingActiveTubingStringForPackerToPerfBranches(boundaryCondition, branches, perfCanBeImpactedByOtherNodes);
                return;
            }

            MyOrder = boundaryCondition.FlowDirectionType == FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;
        }

        /// <summary>
        /// Handles a perforation between the short and long string bottoms in a dual-string well.
        /// It returns false to let the caller continue whenever the case does not apply: tail
        /// bottom junction, perf outside the range, a packer inside it, or no valid connected
        /// branch. When it returns true, it has set the from/to nodes directly, set the order to
        /// match their MDs, and renamed the branch.
        /// </summary>
        private bool UpdateFlowDirectionForShortStringInGasliftOpt(SystemPerformanceBranchCollection branches)
        {
            if (!flowPath.IsDualString)
            {
                return false;
            }

            if (JunctionNode.IsTailBottomNode)
            {
                return false;
            }

            if (branches.DualStringGlvInfo.IsValidDualGlvSystem)
            {
                // A valid dual gas-lift system always runs from the perf to the junction.
                SetFromTo(OtherNode, JunctionNode);
                MyOrder = DataHelper.AlmostGreaterThan(FromMd, ToMd) ? Order.Decreasing : Order.Increasing;
                MyFromTo = FromTo.None;
                BranchName = FromLabel + GlobalConstants.BranchConnectionCharacter + ToLabel;
                return true;
            }

            DoubleRange shortLongRange = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomFirstTubing, flowPath.WellStringTopBottomHelper.BottomSecondTubing);
            if (!shortLongRange.IsWithin(MyPerfNode.TopPerf))
            {
                return false;
            }

            // An active packer between the two bottoms isolates the perforation, so the general
            // rules apply instead.
            var packerDepths = flowPath.CasingString.ActivePackers.Select(p => p.Location.Depth).ToList();
            var packerExists = packerDepths.Exists(d => shortLongRange.IsWithin(d));
            if (packerExists)
            {
                return false;
            }

            var otherBranchInfo = branches.GetConnectedBranchesInfo(this, JunctionNode.Name);
            if (otherBranchInfo.IsInvalid)
            {
                return false;
            }

            bool isFlowBetweenPerfAndCasingStringThatIsGasliftOptEnabled = FlowPathUtility.IsFlowBetweenPerfAndAnnulusTop(flowPath, MyPerfNode);
            WellString casingString = flowPath.CasingString;
            var ringTubing = flowPath.TubingOneString;
            var flowStatus = branches.FlowStatus;
            // These flow statuses force the open-annulus boundary through the casing; other
            // statuses keep the value from IsFlowBetweenPerfAndAnnulusTop.
            switch (flowStatus)
            {
                case WellHead.FlowStatus.MainAndSecondaryTubingOnly:
                case WellHead.FlowStatus.CasingAndSecondaryTubingOnly:            // the perf in the casing is open, and between the short and long strings with one or both flowing, use the casing as boundary condition
                case WellHead.FlowStatus.CasingAndBothTubings:
                    isFlowBetweenPerfAndCasingStringThatIsGasliftOptEnabled = true;
                    break;
                case WellHead.FlowStatus.SecondaryTubingOnly:              // the perf in the casing is open, and between the short and long strings with one or both flowing, use the casing as boundary condition
                    isFlowBetweenPerfAndCasingStringThatIsGasliftOptEnabled = true;
                    ringTubing = flowPath.WellStringTopBottomHelper.SecondTubing;
                    break;
            }
            // The open case takes the boundary from the casing, and the shut case from the ring
            // tubing and this path.
            var boundaryCondition = isFlowBetweenPerfAndCasingStringThatIsGasliftOptEnabled ? FlowPathUtility.GetFlowDirectionForOpenAnnulus(casingString, MyPerfNode, branches.DataProvider) :
                                                                                              FlowPathUtility.GetFlowDirectionForShutAnnulus(ringTubing, MyPerfNode, branches.DataProvider, flowPath);
            bool isBetweenShortAndLongString = flowPath.IsDualString && MyPerfNode.IsBetweenShortAndLongStringsWithoutPacker();

            if (IsCaseBelowPerfoOfLongString(isFlowBetweenPerfAndCasingStringThatIsGasliftOptEnabled, isBetweenShortAndLongString, flowStatus))
            {
                // Keeps the boundary value (Item1) but takes the direction from the first tubing
                // in that case.
                boundaryCondition = new Tuple<double, FlowDirectionEnum>(boundaryCondition.Item1, flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType == FlowDirectionType.Injection ? FlowDirectionEnum.Injection : FlowDirectionEnum.Production);
            }
            
            if (boundaryCondition.Item2 == FlowDirectionEnum.Production)
            {
                // For production, the short-string bottom junction is the from end, and any other
                // junction receives flow from the perf; injection reverses both.
                if (SystemPerformanceBranchHelper.IsShortBottomTubingJunction(branches, JunctionNode.Name))
                {
                    SetFromTo(JunctionNode, OtherNode);
                }
                else
                {
                    SetFromTo(OtherNode, JunctionNode);
                }
            }
            else
            {
                if (SystemPerformanceBranchHelper.IsShortBottomTubingJunction(branches, JunctionNode.Name))
                {
                    SetFromTo(OtherNode, JunctionNode);
                }
                else
                {
                    SetFromTo(JunctionNode, OtherNode);
                }
            }
            // Order follows the chosen ends. For example, from 2100 to 2000 gives Decreasing, so
            // GetNodes lists 2100 first, matching From to To.
            MyOrder = DataHelper.AlmostGreaterThan(FromMd, ToMd) ? Order.Decreasing : Order.Increasing;
            MyFromTo = FromTo.None;
            BranchName = FromLabel + GlobalConstants.BranchConnectionCharacter + ToLabel;
            return true;
        }

        /// <summary>
        /// True only for a dual string whose tubings flow the same way, with at least two active
        /// located perforations between the two tubing bottoms, the open-annulus flag, a perf
        /// between the strings without a packer, and a status with both tubings open.
        /// </summary>
        private bool IsCaseBelowPerfoOfLongString(bool isFlowBetweenPerfAndCasingStringThatIsGasliftOptEnabled, bool isBetweenShortAndLongString, WellHead.FlowStatus flowStatus)
        {
            if (!flowPath.WellStringTopBottomHelper.IsDualString)
            {
                return false;
            }

            if (flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType != flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType)
            {
                return false;
            }

            // Case is a dual string with the same flow direction for each string
            DoubleRange range = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomSecondTubing, flowPath.WellStringTopBottomHelper.BottomFirstTubing);
            var perfs = flowPath.WellStringTopBottomHelper.Well.Perforations.Where(p => p.IsActive && p.Location != null && range.IsWithin(p.Location.Depth)).ToList();
            // Case needs at least two active perfs between the bottoms of the two strings
            if (perfs.Count < 2)
            {
                return false;
            }

            return (isFlowBetweenPerfAndCasingStringThatIsGasliftOptEnabled && isBetweenShortAndLongString &&
                    (flowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly || flowStatus == WellHead.FlowStatus.CasingAndBothTubings));
        }

        /// <summary>
        /// Chooses the string whose direction sets the order for packer-to-perf flow.
        /// Non-concentric wells and FlowStatus.None use the perforation's own tubing, and a flow
        /// status not listed throws.
        /// </summary>
        private WellString GetTubingUsedForBoundaryConditionWhenPackerToPerfFlowOccurs(SystemPerformanceBranchCollection branches)
        {
            var wellString = MyPerfNode.Tubing;
            if (!WellStringTopBottomHelper.IsConcentricString)
            {
                return wellString;
            }

            var status = branches.FlowStatus;
            switch (status)
            {
                case WellHead.FlowStatus.CasingOnly:    // use casing
                    wellString = WellStringTopBottomHelper.Casing;
                    break;
                case WellHead.FlowStatus.MainTubingOnly:  // use inner tubing
                case WellHead.FlowStatus.CasingAndMainTubingOnly:
                    wellString = WellStringTopBottomHelper.InnerTubing;
                    break;
                case WellHead.FlowStatus.SecondaryTubingOnly:  // use outter tubing
                case WellHead.FlowStatus.CasingAndSecondaryTubingOnly:
                    wellString = WellStringTopBottomHelper.OuterTubing;
                    break;
                case WellHead.FlowStatus.MainAndSecondaryTubingOnly:  // use longer tubing
                case WellHead.FlowStatus.CasingAndBothTubings:
                    wellString = WellStringTopBottomHelper.LongerTubing;
                    break;
                case WellHead.FlowStatus.None:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return wellString;
        }

        /// <summary>
        /// The first order uses the active string (injection lists shallow to deep) and is flipped
        /// when the junction is at or below the perf top. If the perf connects to neither the
        /// annulus top nor the short tubing top, that order and the current from/to are final.
        /// Otherwise the method refines the string, and the final assignment uses the opposite
        /// mapping, with injection running from the tubing bottom to the perf.
        /// </summary>
        private void CalculateOrderAndFromToUsingActiveTubingStringForPackerToPerfBranches(BoundaryPair boundaryCondition, SystemPerformanceBranchCollection branches, bool perfCanBeImpactedByOtherNodes)
        {
            var orderWellString = GetTubingUsedForBoundaryConditionWhenPackerToPerfFlowOccurs(branches);
            MyOrder = orderWellString.FlowDirectionType == FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;

            if (perfCanBeImpactedByOtherNodes && DataHelper.AlmostGreaterThanOrEqualTo(JunctionNode.MD, MyPerfNode.TopPerf))
            {
                MyOrder = orderWellString.FlowDirectionType == FlowDirectionType.Injection ? Order.Decreasing : Order.Increasing;
            }

            var isFlowBetweenPerfAndCasingStringThatIsGasLiftOptEnabled = FlowPathUtility.IsFlowBetweenPerfAndAnnulusTop(flowPath, MyPerfNode);
            if (!isFlowBetweenPerfAndCasingStringThatIsGasLiftOptEnabled && perfCanBeImpactedByOtherNodes)
            {
                isFlowBetweenPerfAndCasingStringThatIsGasLiftOptEnabled = FlowPathUtility.IsFlowBetweenPerfAndShortTubingTop(flowPath, MyPerfNode, branches);
            }

            if (!isFlowBetweenPerfAndCasingStringThatIsGasLiftOptEnabled)
            {
                return;
            }

            WellString wellString = MyPerfNode.Tubing;
            if (wellString.IsDualString)
            {
                var packerDepths = flowPath.CasingString.ActivePackers.Select(p => p.Location.Depth).ToList();
                // Looks for an active packer between the long string bottom and the perf bottom.
                DoubleRange longToPerfRange = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomFirstTubing, MyPerfNode.BottomPerf);

                if (packerDepths.Exists(d => longToPerfRange.IsWithin(d)))
                {
                    // CasingAndBothTubings satisfies both flags, so the first branch takes it; the
                    // second only adds CasingAndMainTubingOnly.
                    bool mainTubingIsBothTubings = branches.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings || branches.FlowStatus == WellHead.FlowStatus.CasingAndSecondaryTubingOnly;
                    bool mainTubingIsMainTubingOnly = branches.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings || branches.FlowStatus == WellHead.FlowStatus.CasingAndMainTubingOnly;
                    if (mainTubingIsBothTubings)
                    {
                        // The second tubing is used only when it flows the same way as the
                        // boundary; otherwise the casing is used.
                        wellString = flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType != boundaryCondition.FlowDirectionType ? flowPath.CasingString : flowPath.WellStringTopBottomHelper.SecondTubing;
                    }
                    else if (mainTubingIsMainTubingOnly)
                    {
                        wellString = flowPath.CasingString;
                    }

                    MyOrder = wellString.FlowDirectionType == FlowDirectionType.Injection ? Order.Increasing : Order.Decreasing;
                    MyFromTo = FromTo.None;
                    if (!branches.WellHasSecondaryFlow)
                    {
                        return;
                    }

                    DoubleRange shortStringRange = new DoubleRange(flowPath.WellStringTopBottomHelper.BottomSecondTubing, flowPath.WellStringTopBottomHelper.TopSecondTubing);
                    // A packer on the short string with the perf top in the same span flips the
                    // order back.
                    if (packerDepths.Exists(d => shortStringRange.IsWithin(d)) && shortStringRange.IsWithin(MyPerfNode.TopPerf))
                    {
                        MyOrder = wellString.FlowDirectionType == FlowDirectionType.Injection ? Order.Decreasing : Order.Increasing;
                    }
                    return;
                }

                // The junction's tubing replaces the perf's tubing only when it differs by Id and
                // the flow status has that tubing open.
                var junctionTubing = SystemPerformanceBranchHelper.IsShortBottomTubingJunction(branches, JunctionNode.Name) ? flowPath.TubingTwoString : flowPath.TubingOneString;
                if (junctionTubing.Id != wellString.Id)
                {
                    switch (junctionTubing.TubingSectionsType)
                    {
                        case TubingSectionsType.Tubing:
                            if (branches.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings ||
                                branches.FlowStatus == WellHead.FlowStatus.CasingAndMainTubingOnly ||
                                branches.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly ||
                                branches.FlowStatus == WellHead.FlowStatus.MainTubingOnly)
                            {
                                wellString = junctionTubing;
                            }
                            break;
                        case TubingSectionsType.SecondTubing:
                            if (branches.FlowStatus == WellHead.FlowStatus.CasingAndBothTubings ||
                                branches.FlowStatus == WellHead.FlowStatus.CasingAndSecondaryTubingOnly ||
                                branches.FlowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly ||
                                branches.FlowStatus == WellHead.FlowStatus.SecondaryTubingOnly)
                            {
                                wellString = junctionTubing;
                            }
                            break;
                    }
                }
            }

            MyOrder = wellString.FlowDirectionType == FlowDirectionType.Injection ? Order.Decreasing : Order.Increasing;
            MyFromTo = wellString.FlowDirectionType == FlowDirectionType.Injection ? FromTo.FromTubingOrTailBottomToPerf : FromTo.FromPerfToTubingOrTailBottom;
        }

        /// <summary>
        /// Returns true when this perforation is isolated: there are no other perforations, or a
        /// packer or tail-pipe top lies between it and every other one. For example, with this perf
        /// at 3000, another at 2500 and a packer at 2800, the check continues; without that packer
        /// it returns false.
        /// </summary>
        private bool IsAllOtherPerfsAbovenGasLiftValves()
        {
            var borehole = flowPath.ParentString.Borehole;
            var allFlowPaths = borehole.FlowPaths;
            // Perforations sharing this one's name, including this node, are excluded, so split
            // parts of one perforation do not count as others.
            var allPerfoNodes = allFlowPaths.SelectMany(n => (IEnumerable<FlowPathNode>)n).OfType<PerforationFlowPathNode>().Where(HavingDifferentPerfoName);

            if (!allPerfoNodes.Any())
            {
                return true;
            }

            var allPackerDepths = flowPath.CasingString.DownholeEquipment.OfType<Packer>().Where(p => p.IsActive).Select(p => p.Location.Depth).ToList();
            if (flowPath.WellStringTopBottomHelper.HasTailPipe)
            {
                // The top of the first tail pipe acts as a barrier like a packer.
                allPackerDepths.Add(flowPath.WellStringTopBottomHelper.FirstTailPipe.TopMeasuredDepth);
            }
            foreach (var perfoNode in allPerfoNodes)
            {
                DoubleRange perfRange = new DoubleRange(MyPerfNode.MD, perfoNode.MD);
                // A single other perforation with no barrier in its depth range is enough to
                // return false.
                bool noPackersBelowTheHigherPerfo = allPackerDepths.All(depth => !perfRange.IsWithin(depth));
                if (noPackersBelowTheHigherPerfo)
                {
                    return false;
                }
            }
            return true;
        }

        private bool HavingDifferentPerfoName(PerforationFlowPathNode o)
        {
            return o.PerforationName != MyPerfNode.PerforationName;
        }
        
        /// <summary>
        /// Open-ended means the wellhead has both the annulus and the perf's tubing path open, and
        /// no active packer lies between the casing top and the tubing bottom depth. A perforation
        /// without tubing is never open-ended.
        /// </summary>
        private bool CalcIsOpenEnded()
        {
            if (MyPerfNode.Tubing == null)
            {
                return false;
            }

            var flowPathVanillaFlowAndOpen = flowPath.CasingString.Borehole.WellHead.FlowPathOpenClosedType;
            var annulusIsOpen = flowPathVanillaFlowAndOpen.HasFlag(WellHead.FlowPathOpenTypes.Annulus);
            // The tubing flag depends on the section type: Tubing maps to the main tubing flag,
            // and any other type maps to TubingTwo.
            var vanillaTubingTypeFlowIsOpen = flowPathVanillaFlowAndOpen.HasFlag(MyPerfNode.Tubing.TubingSectionsType == TubingSectionsType.Tubing ? WellHead.FlowPathOpenTypes.Tubing : WellHead.FlowPathOpenTypes.TubingTwo);
            bool isOpen = annulusIsOpen && vanillaTubingTypeFlowIsOpen;
            if (!isOpen)
            {
                return false;
            }

            // The tubing's total length stands in for its bottom depth. ValidOrderedSections must
            // hold at least one section for First().
            var tubingLength = MyPerfNode.Tubing.CalcTotalLengthTubingOnly();
            var casingTop = flowPath.CasingString.ValidOrderedSections.First().TopMeasuredDepth;
            var casingTopToTubingBottom = new DoubleRange(casingTop, tubingLength);
            var packers = flowPath.CasingString.DownholeEquipment.OfType<Packer>().Where(p => p.IsActive && casingTopToTubingBottom.IsWithin(p.Location.Depth));
            isOpen = !packers.Any();
            return isOpen;
        }

        /// <summary>
        /// Copies direction from the branch paired at this junction: if that branch starts here,
        /// this one lists shallow to deep. An invalid pair leaves order, from/to and name as they
        /// were.
        /// </summary>
        private void GetFlowDirectionForTailTopBranch(SystemPerformanceBranchCollection branches)
        {
            var pairInfo = branches.GetConnectedBranchesInfo(this, JunctionNode.Name);
            if (pairInfo.IsInvalid)
            {
                return;
            }
            var pair = pairInfo.OtherBranch;
            MyOrder = pair.FromLabel == JunctionNode.Name ? Order.Increasing : Order.Decreasing;
            InitPerfBranch();
            BranchName = FromLabel + GlobalConstants.BranchConnectionCharacter + ToLabel;
        }

        /// <summary>
        /// Brings the base node pair into line with MyOrder and MyFromTo by reversing it when
        /// needed. None means the ends follow MD: Increasing requires FromMd to be at most ToMd.
        /// Any other FromTo value throws.
        /// </summary>
        private void InitPerfBranch()
        {
            switch (MyFromTo)
            {
                case FromTo.None: // flexible fromTo
                    if (MyOrder == Order.Increasing)
                    {
                        if (DataHelper.AlmostGreaterThan(FromMd, ToMd))
                        {
                            ReverseNodes();
                        }
                    }
                    else if (DataHelper.AlmostLessThan(FromMd, ToMd))
                    {
                        ReverseNodes();
                    }
                    break;
                // The junction must be the from end; the perf side must be the from end in the
                // next case.
                case FromTo.FromTubingOrTailBottomToPerf:
                    if (FromLabel != JunctionNode.Name)
                    {
                        ReverseNodes();
                    }
                    break;
                case FromTo.FromPerfToTubingOrTailBottom:
                    if (ToLabel != JunctionNode.Name)
                    {
                        ReverseNodes();
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The tubing's direction and the perf's position relative to the junction set the order.
        /// Production lists the perf first: junction 2000 with perf 2100 gives Decreasing (2100,
        /// 2000), and a perf at 1900 gives Increasing (1900, 2000). Tail-pipe branches and deeper
        /// perfs use the same mapping, and equal MDs count as the perf being shallower.
        /// </summary>
        private Order CalcOrder()
        {
            var path = flowPath.TubingWellString;
            if (SystemBranchType == SystemBranchType.JunctionPerfToTailPipeTop)
            {
                if (path.FlowDirectionType != FlowDirectionType.Production)
                {
                    return Order.Increasing;
                }
                return Order.Decreasing;
            }
            if (DataHelper.AlmostLessThanOrEqualTo(OtherNode.MD, JunctionNode.MD))
            {
                if (path.FlowDirectionType != FlowDirectionType.Production)
                {
                    return Order.Decreasing;
                }
                return Order.Increasing;
            }
            if (path.FlowDirectionType != FlowDirectionType.Production)
            {
                return Order.Increasing;
            }
            else
            {
                return Order.Decreasing;
            }
        }

        private IEnumerable<FlowPathNode> GetNodes()
        {
            // I need to override the parent casing string for these to prevent stuff like the tubing top node from being excluded from the branch map
            var casingString = flowPath.ParentString.Borehole.CasingWellString;
            // Fresh copies of both junctions are made, so the casing parent string does not touch
            // the stored nodes.
            var nodes = new List<FlowPathNode>
            {
                new JunctionNode(OtherNode, this.Branches){ParentString=casingString},
                new JunctionNode(JunctionNode, this.Branches){ParentString = casingString} 
            };

            // OrderBy is stable, so with equal MDs the perforation junction stays first.
            nodes = MyOrder == Order.Increasing ? nodes.OrderBy(n => n.MD).ToList() : nodes.OrderByDescending(n => n.MD).ToList();
            return nodes;
        }

        /// <summary>
        /// Direction of the MD sort in GetNodes.
        /// </summary>
        private enum Order
        {
            Decreasing=0,
            Increasing=1
        }

        /// <summary>
        /// Which end must be the junction after InitPerfBranch; None leaves the ends to follow MD
        /// and MyOrder.
        /// </summary>
        private enum FromTo
        {
            None=0,
            FromTubingOrTailBottomToPerf=1,
            FromPerfToTubingOrTailBottom=2,
        }
    }
}
