/*
 * Models one segment of a distributed perforation in the system-performance network. The segment
 * is a branch whose two ends are the perforation's junction node and a tubing bottom junction
 * node. From the well layout, the wellhead flow status and the boundary conditions, it decides
 * which end is From and which is To, the depth at the perforation end, and the flow direction.
 * UpdateFlowDirection picks one of three ways to do this: a concentric helper, a tail-top routine
 * that reads the result of the connected perforation branch, or a traditional routine keyed on the
 * perforation position type. It then pushes both end positions to neighbouring branches.
 * IsZeroLengthBranch, GetFlowPath and EquipmentMapForResults read the FromMd and ToMd set here, so
 * the chosen ends decide whether the branch has length, which path nodes it emits and which tubing
 * sections it reports.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.Concentric;
using System;
using System.Collections.Generic;
using System.Linq;
using static Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.FlowPath;
using static Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes.PerforationFlowPathNode;
using Helper = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers.FlowNodeHelper;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches
{
    using ISystemPerformanceBranch = Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches.Branch;
    internal partial class DistPerfSegmentBranch : SystemPerformanceBranch
    {
        #region Attributes

        /// <summary>
        /// Taken from the junction node's OriginalNode with an `as` cast, so it is null when that
        /// original node is some other node type; IsDistributedPerfBranch tests for null before
        /// use.
        /// </summary>
        [NotNull]
        private readonly PerforationFlowPathNode m_perforationNode;

        /// <summary>
        /// Perforation-side end of the branch: its Name is the label of that end, and its MD places
        /// the result tubing section and the helper junction node.
        /// </summary>
        [NotNull]
        private readonly TubingJunctionFlowPathNode m_junctionPerfFlowPathNode;

        /// <summary>
        /// Tubing-side end of the branch: its Name and MD are always passed together to SetFromNode
        /// or SetToNode, and its MD is the reference depth in the zero-length tests.
        /// </summary>
        [NotNull]
        private readonly TubingJunctionFlowPathNode m_tubingBottomJunctionNode;

        /// <summary>
        /// Taken from the branch collection at construction; supplies the boundary conditions and
        /// the inputs that the UnitSystem flow-direction queries need.
        /// </summary>
        [NotNull]
        private readonly ISysPerformanceDataProvider m_dataProvider;

        /// <summary>
        /// Returned by IsBranchValid whenever the concentric inner-tubing check does not rule the
        /// branch out first.
        /// </summary>
        private bool m_isValid = true;

        #endregion

        /// <summary>
        /// Stores the data provider, both junction nodes and the perforation node unwrapped from
        /// the perforation junction; endpoints and direction are not set here but by
        /// UpdateFlowDirection.
        /// </summary>
        public DistPerfSegmentBranch(FlowPath flowPath, FlowDirectionType flowDirection, TubingJunctionFlowPathNode distributedPerfJunctionNode, TubingJunctionFlowPathNode tubingNode, ISysPerformanceBranchCollection branches)
            : base(flowPath, flowDirection, branches)
        {
            m_dataProvider = branches.DataProvider;
            m_junctionPerfFlowPathNode = distributedPerfJunctionNode;
            m_perforationNode = distributedPerfJunctionNode.OriginalNode as PerforationFlowPathNode;
            m_tubingBottomJunctionNode = tubingNode;
        }

        #region Properties

        /// <summary>
        /// Perforation node.
        /// </summary>
        [NotNull]
        public PerforationFlowPathNode PerforationNode => m_perforationNode;

        /// <summary>
        /// Node at the bottom perforation, linked to the perforation node (zero length branch).
        /// </summary>
        [NotNull]
        public TubingJunctionFlowPathNode JunctionPerfFlowPathNode => m_junctionPerfFlowPathNode;

        /// <summary>
        /// The node at the tubing shoe, linked to the perforation node (zero length branch).
        /// </summary>
        [NotNull]
        public TubingJunctionFlowPathNode TubingBottomJunctionNode => m_tubingBottomJunctionNode;

        [NotNull]
        private ISysPerformanceDataProvider DataProvider => m_dataProvider;

        /// <summary>
        /// True only when a perforation node was found and it is flagged as a distributed
        /// completion node.
        /// </summary>
        public override bool IsDistributedPerfBranch
        {
            get
            {
                return PerforationNode != null && PerforationNode.IsDistributedCompletionNode;
            }
        }

        /// <summary>
        /// In a concentric string whose inner tubing is shorter than the outer one, a branch ending
        /// at the inner tubing's bottom node is reported invalid whatever m_isValid holds.
        /// </summary>
        public override bool IsBranchValid(ISysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            IWellTubingInfo wellTubingInfo = sysPerformanceBranchCollection.WellTubingInfo;
            if (wellTubingInfo.IsConcentricString && (TubingBottomJunctionNode.IsInnerTubingBottomNode && wellTubingInfo.InnerIsShorterThanOuter))
            {
                return false;
            }

            return m_isValid;
        }

        #endregion

        /// <summary>
        /// Unsplit perforations and tail-top branches compare the two endpoint depths directly. For
        /// a split perforation, the tubing bottom MD is compared with a perforation bound chosen by
        /// position type. Example: unsplit with FromMd 2000.0 and ToMd 2000.0 gives true.
        /// </summary>
        internal bool IsZeroLengthBranch()
        {
            if (!PerforationNode.IsSplit)
            {
                return DataHelper.AlmostEqual(FromMd, ToMd);
            }
            if (TubingBottomJunctionNode.IsTailTopNode)
            {
                return DataHelper.AlmostEqual(FromMd, ToMd);
            }
            switch (PerforationNode.PositionType)
            {
                case PerforationPositionType.InAnnulus:
                    // Split segments other than the first are zero length when the tubing bottom
                    // lands on either the top or the bottom of that segment.
                    if (PerforationNode.IndexSplit != 0)
                    {
                        return DataHelper.AlmostEqual(TubingBottomJunctionNode.MD, PerforationNode.TopPerf) || DataHelper.AlmostEqual(TubingBottomJunctionNode.MD, PerforationNode.BottomPerf);
                    }
                    // For the first segment, the casing string is the annulus by default, and only
                    // active packers at or above the perforation top count.
                    WellString annulusString = flowPath.CasingString;
                    IEnumerable<Packer> packersAbovePerf = flowPath.CasingString.DownholeEquipment.OfType<Packer>()
                        .Where(p => p.IsActive && DataHelper.AlmostLessThanOrEqualTo(p.Location.Depth, PerforationNode.TopPerf));
                    // In a dual string with the perforation between the short and long strings and
                    // no packer above it, a wellhead flowing through both tubings makes the second
                    // tubing the annulus, and casing packers no longer apply.
                    if (flowPath.IsDualString)
                    {
                        if (PerforationNode.IsBetweenShortAndLongStringsWithoutPacker() || PerforationNode.IsBetweenShortAndLongStringsWithPackerBelowPerforation())
                        {
                            WellHead.FlowStatus flowStatus = flowPath.CasingString.Borehole.WellHead.FlowStatusType();
                            if (flowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly || flowStatus == WellHead.FlowStatus.CasingAndBothTubings)
                            {
                                annulusString = flowPath.TubingTwoString;
                                packersAbovePerf = Enumerable.Empty<Packer>();
                            }
                        }
                    }
                    // A packer above the perforation closes the annulus upward, so the reference
                    // depth becomes the perforation bottom.
                    if (packersAbovePerf.Any())
                    {
                        return DataHelper.AlmostEqual(TubingBottomJunctionNode.MD, PerforationNode.BottomPerf);
                    }
                    // With an open annulus, the depth returned by the open-annulus query (Item1)
                    // is the one that must coincide with the tubing bottom.
                    Tuple<double, FlowDirectionEnum> openAnnulusInfo = UnitSystem.GetFlowDirectionForOpenAnnulus(annulusString, PerforationNode, DataProvider);
                    return DataHelper.AlmostEqual(openAnnulusInfo.Item1, TubingBottomJunctionNode.MD);
                // Gap and below-tail-pipe perforations are measured from their top, tail-pipe ones
                // from their bottom.
                case PerforationPositionType.InGap:
                case PerforationPositionType.BelowTailPipe:
                    return DataHelper.AlmostEqual(TubingBottomJunctionNode.MD, PerforationNode.TopPerf);
                case PerforationPositionType.InTailPipe:
                    return DataHelper.AlmostEqual(TubingBottomJunctionNode.MD, PerforationNode.BottomPerf);
                // Any position type not listed above throws instead of guessing a length.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Clones and clears the branch's own path, so the result keeps the path's type but starts
        /// with no nodes; a zero-length branch returns that empty path.
        /// </summary>
        public override FlowPath GetFlowPath(ISysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var tmpNetworkCompletion = flowPath.Clone();
            tmpNetworkCompletion.Clear();
            if (IsZeroLengthBranch())
            {
                return tmpNetworkCompletion;
            }
            // Two bare junction nodes on the casing well string, at FromMd and ToMd and carrying
            // the current end labels.
            List<FlowPathNode> nodes = new List<FlowPathNode>
            {
                new TubingJunctionFlowPathNode(null, FromMd, FromLabel, flowPath.ParentString.Borehole.CasingWellString, Branches),
                new TubingJunctionFlowPathNode(null, ToMd, ToLabel, flowPath.ParentString.Borehole.CasingWellString, Branches)
            };
            // Injection always puts the From node first: FromMd 1500 and ToMd 1200 sort descending
            // to [1500, 1200]. Production always puts the To node first: the same depths sort
            // ascending to [1200, 1500].
            if (FlowDirection == FlowDirectionType.Injection)
            {
                nodes = FromMd > ToMd
                    ? nodes.OrderByDescending(n => n.MD).ToList()
                    : nodes.OrderBy(n => n.MD).ToList();
            }
            else
            {
                nodes = FromMd > ToMd
                    ? nodes.OrderBy(n => n.MD).ToList()
                    : nodes.OrderByDescending(n => n.MD).ToList();
            }
            tmpNetworkCompletion.AddRange(nodes);

            return tmpNetworkCompletion;
        }

        /// <summary>
        /// Node at the bottom perforation, represented as a tubing junction.
        /// </summary>
        protected override IEnumerable<TubingJunctionFlowPathNode> PerfNodesToJunctionNodes
        {
             // Yields one new unnamed junction node at the perforation junction's MD on its parent
             // string, or nothing when that junction is missing.
             get
             {
                 if (JunctionPerfFlowPathNode == null)
                 {
                     return Enumerable.Empty<TubingJunctionFlowPathNode>();
                 }

                 var junctionNode = new TubingJunctionFlowPathNode(null, JunctionPerfFlowPathNode.MD, string.Empty, JunctionPerfFlowPathNode.ParentString, Branches);
                 IEnumerable<TubingJunctionFlowPathNode> retVal = new[] { junctionNode };
                 return retVal;
             }
        }

        /// <summary>
        /// Reports the tubing sections the branch runs through, for results; zero-length branches
        /// report none.
        /// </summary>
        public override IEnumerable<INamedExtension> EquipmentMapForResults
        {
            get
            {
                if (IsZeroLengthBranch())
                {
                    return Enumerable.Empty<INamedExtension>();
                }
                HashSet<INamedExtension> assets = new HashSet<INamedExtension>();
                // Each depth is looked up on the casing well string with tail pipe included and
                // bridge plugs excluded.
                WellString wellString = flowPath.ParentString.Borehole.CasingWellString;
                var tubingSectionA = wellString.GetTubingAtDepth(JunctionPerfFlowPathNode.MD, true /* includeTailPipe */, false /* includeBridgePlug */);
                assets.Add(tubingSectionA);
                // The section at the tubing bottom is added only when its Id differs from the
                // section at the perforation junction, so a branch inside one section reports it
                // once.
                var tubingSectionB = wellString.GetTubingAtDepth(TubingBottomJunctionNode.MD, true/* includeTailPipe */, false/* includeBridgePlug */);
                if (tubingSectionB.Id != tubingSectionA.Id)
                {
                    assets.Add(tubingSectionB);
                }
                // Sorted shallowest first by the sections' top measured depth.
                return assets.OrderBy(r => ((TubingSection)r).TopMeasuredDepth);
            }
        }

        /// <summary>
        /// Always true for this type, so the guard at the start of UpdateFlowDirection does not
        /// return early here.
        /// </summary>
        public override bool FlowDirectionDependsOnOtherBranches => true;

        /// <summary>
        /// Tries the concentric helper first. Failing that, it uses the tail-top routine when the
        /// tubing node is a tail top, and otherwise the traditional boundary-condition routine.
        /// </summary>
        public override void UpdateFlowDirection(ISysPerformanceBranchCollection branches) 
        {
            if (!FlowDirectionDependsOnOtherBranches)
            {
                return;
            }
            var concentricFlowDirectionHelper = Concentric_DistPerfSegmentFlowDirectionHelper.Create(this, branches);
            if (concentricFlowDirectionHelper.IsValid)
            {
                concentricFlowDirectionHelper.UpdateFlowDirection();
            }
            else if (TubingBottomJunctionNode.IsTailTopNode)
            {
                UpdateFlowDirection_WhenTailTopNode(branches);
            }
            else
            {
                UpdateFlowDirection_Traditional(branches);
            }

            // Update coordinates/flow direction for this branch and its neighbors
            SimulationBranchNodeHelper.UpdateFlowingNodePosition(branches, this, FromLabel, FromMd);
            SimulationBranchNodeHelper.UpdateFlowingNodePosition(branches, this, ToLabel, ToMd);
        }

        /// <summary>
        /// Gives an effective position type for a perforation near the point where the concentric
        /// inner and outer tubings split. The flag tells whether the perforation is handled as two
        /// branches, outer to inner.
        /// </summary>
        private (bool hasOuterPerfInInnerSplitRange, PerforationPositionType) CheckDistPerfPositionTypeAroundTxTSplit(ISysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Without a concentric string, a short-long range or an annulus/gap position, the
            // node's own position type is returned with the flag false.
            if (!sysPerformanceBranchCollection.WellTubingInfo.IsConcentricString)
            {
                return (false, PerforationNode.PositionType);
            }
            if (sysPerformanceBranchCollection.WellTubingInfo.ShortLongRange == null)
            {
                return (false, PerforationNode.PositionType);
            }
            PerforationPositionType positionType = PerforationNode.PositionType;
            switch (positionType)
            {
                case PerforationPositionType.InTailPipe:
                case PerforationPositionType.BelowTailPipe:
                    return (false, PerforationNode.PositionType);
            }

            // Inner shorter than outer: a perforation whose top is not above the outer bottom
            // counts as InGap, otherwise InAnnulus, with the flag false in both cases. Example:
            // BottomOuterTubing 3000 and TopPerf 3100 give InGap.
            if (sysPerformanceBranchCollection.WellTubingInfo.InnerIsShorterThanOuter)
            {
                if (!DataHelper.AlmostGreaterThan(sysPerformanceBranchCollection.WellTubingInfo.BottomOuterTubing, PerforationNode.TopPerf))
                {
                    //simple distributed perf : inner to inner (and also outer to outer) : 1 branch/perf
                    return (false, PerforationPositionType.InGap);
                }
                else
                {
                    return (false, PerforationPositionType.InAnnulus);
                }
            }
            else
            {
                // if the perforation top md is gte to bottom md of the inner tubing (after the inner/outer split)
                if (DataHelper.AlmostGreaterThanOrEqualTo(PerforationNode.TopPerf, sysPerformanceBranchCollection.WellTubingInfo.BottomInnerTubing))
                {
                    return (true, PerforationPositionType.InGap);
                }
            }

            // handle the distributed perforation as a real one : 2 branches/perf : outer to inner
            return (true, PerforationPositionType.InAnnulus);
        }

        /// <summary>
        /// Sets the flow direction from the boundary condition attached to the perforation's parent
        /// object. The perforation end depth and the From/To orientation then come from the
        /// UnitSystem query that fits the position type.
        /// </summary>
        private void UpdateFlowDirection_Traditional(ISysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            var boundaryPair = DataProvider.BoundaryConditions.FirstOrDefault(c => PerforationNode.ParentObject == c.BoundaryNode);
            // No matching boundary condition throws NullReferenceException with the generic
            // unexpected-error text.
            if (boundaryPair == null)
            {
                throw new NullReferenceException(Language.UNEXPECTED_ERROR);
            }

            FlowDirection = boundaryPair.FlowDirectionType;
            Tuple<double, FlowDirectionEnum> firstNodeInfo;
            var perfType = PerforationNode.PositionType;
            var otherTubingString = flowPath.TubingOneString;
            // A dual or concentric completion with the perforation between the short and long
            // strings, with no packer or a packer below it, is a dual completion.
            bool isDualCompletion = flowPath.IsDualOrConcentric &&
                                    (PerforationNode.IsBetweenShortAndLongStringsWithoutPacker() ||
                                    PerforationNode.IsBetweenShortAndLongStringsWithPackerBelowPerforation());
            WellHead.FlowStatus flowStatus = sysPerformanceBranchCollection.FlowStatus;
            if (isDualCompletion)
            {
                // For a dual completion, any status that opens the casing or the secondary tubing
                // treats the perforation as InAnnulus. None and MainTubingOnly keep its position
                // type, and an unknown status throws.
                switch (flowStatus)
                {
                    case WellHead.FlowStatus.CasingOnly:
                    case WellHead.FlowStatus.SecondaryTubingOnly:
                    case WellHead.FlowStatus.MainAndSecondaryTubingOnly:
                    case WellHead.FlowStatus.CasingAndMainTubingOnly:
                    case WellHead.FlowStatus.CasingAndSecondaryTubingOnly:
                    case WellHead.FlowStatus.CasingAndBothTubings:
                        perfType = PerforationPositionType.InAnnulus;
                        break;
                    case WellHead.FlowStatus.None:
                    case WellHead.FlowStatus.MainTubingOnly:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            switch (perfType)
            {
                // Tail pipe uses the shut-annulus query on tubing one. Example: a result of
                // (2450.0, TopToBottom) sets From to the perforation junction at 2450.0 and To to
                // the tubing bottom at its MD.
                case PerforationPositionType.InTailPipe:
                    firstNodeInfo = UnitSystem.GetFlowDirectionForShutAnnulus(flowPath.TubingOneString, PerforationNode,
                        DataProvider, flowPath);
                    if (firstNodeInfo.Item2 == FlowDirectionEnum.TopToBottom)
                    {
                        SetFromNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                        SetToNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                    }
                    else
                    {
                        SetFromNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                        SetToNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                    }
                    break;
                // Gap and below-tail-pipe map the direction the other way round: TopToBottom runs
                // from the tubing bottom to the perforation junction.
                case PerforationPositionType.InGap:
                case PerforationPositionType.BelowTailPipe:
                    firstNodeInfo = UnitSystem.GetFlowDirectionForGapOrBelowAnnulus(PerforationNode, DataProvider);
                    if (firstNodeInfo.Item2 == FlowDirectionEnum.TopToBottom)
                    {
                        SetFromNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                        SetToNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                    }
                    else
                    {
                        SetFromNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                        SetToNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                    }
                    break;
                // Whether flow reaches the annulus top decides between the open-annulus query on
                // the casing and the shut-annulus query on tubing one.
                case PerforationPositionType.InAnnulus:
                    bool isFlowBetweenPerfAndAnnulusTop =
                        UnitSystem.IsFlowBetweenPerfAndAnnulusTop(flowPath, PerforationNode);
                    var otherString = flowPath.CasingString;
                    // Dual completions use the short/long routine, then may move the perforation
                    // end when a valve lies inside the perforation interval.
                    if (isDualCompletion)
                    {
                        UpdateFlowDirection_InAnnulus_ShortLongTubings(otherTubingString, isFlowBetweenPerfAndAnnulusTop,
                            sysPerformanceBranchCollection);
                        Maybe_AdaptPositionsForSplitDistributedPerfInOuterSegment();
                    }
                    else
                    {
                        firstNodeInfo = isFlowBetweenPerfAndAnnulusTop
                            ? UnitSystem.GetFlowDirectionForOpenAnnulus(otherString, PerforationNode, DataProvider)
                            : UnitSystem.GetFlowDirectionForShutAnnulus(otherTubingString, PerforationNode, DataProvider, flowPath);
                        if (firstNodeInfo.Item2 == FlowDirectionEnum.TopToBottom)
                        {
                            SetFromNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                            SetToNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                        }
                        else
                        {
                            SetFromNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                            SetToNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                        }
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Rebuilt last, so the name reflects the final From and To labels.
            BranchName = FromLabel + Language.BRANCH_NAME_TO_SEPARATOR + ToLabel;
        }

        /// <summary>
        /// Applies only when the tubing node is the long (outer) bottom junction. If an active
        /// valve with a valid depth on the first tubing, tail pipe excluded, lies within the
        /// perforation interval, the perforation end moves to the range start. Example: perforation
        /// 2000–2100 with a valve at 2050 moves the perforation end to 2000.
        /// </summary>
        private void Maybe_AdaptPositionsForSplitDistributedPerfInOuterSegment()
        {
            // detect a branch for the outer tubing
            if (!BranchNodeNameHelper.IsLongBottomTubingJunction(Branches, TubingBottomJunctionNode.Name))
            {
                return;
            }
            var range = new DoubleRange(PerforationNode.TopPerf, PerforationNode.BottomPerf);
            var valveDepths = WellStringTopBottomHelper.FirstTubing.EquipmentsInRangeNotTailPipe().OfType<FlowControlValve>()
                .Where(e => e.IsActive && e.Location != null && e.Location.Depth.IsNotNaN()).Select(f => f.Location.Depth).OrderBy(d => d);
            if (!valveDepths.Any(depth => range.IsWithin(depth)))
            {
                return;
            }
            // Whichever end currently carries the perforation junction label is moved; the tubing
            // end is left alone.
            if (FromLabel == JunctionPerfFlowPathNode.Name)
            {
                SetFromNode(JunctionPerfFlowPathNode.Name, range.Start);
            }
            else
            {
                SetToNode(JunctionPerfFlowPathNode.Name, range.Start);
            }
            return;
        }

        /// <summary>
        /// Orients a perforation lying between the short and long strings. It first takes a depth
        /// and direction from the open or shut annulus query, then may override them for a split
        /// concentric perforation, then assigns ends by short or long bottom node and the tubings'
        /// directions.
        /// </summary>
        private void UpdateFlowDirection_InAnnulus_ShortLongTubings(WellString otherTubingString, bool isFlowBetweenPerfAndAnnulusTop, ISysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            WellHead.FlowStatus flowStatus = sysPerformanceBranchCollection.FlowStatus;
            WellString otherString = flowPath.CasingString;
            bool isDualString = flowPath.WellStringTopBottomHelper.IsDualString;
            // Any status that opens the secondary tubing routes the annulus through tubing two and
            // forces the open-annulus query.
            switch (flowStatus)
            {
                case WellHead.FlowStatus.CasingAndBothTubings:
                case WellHead.FlowStatus.CasingAndSecondaryTubingOnly:
                case WellHead.FlowStatus.MainAndSecondaryTubingOnly:
                    otherString = flowPath.TubingTwoString;
                    isFlowBetweenPerfAndAnnulusTop = true;
                    break;
            }
            var firstNodeInfo = isFlowBetweenPerfAndAnnulusTop
                ? UnitSystem.GetFlowDirectionForOpenAnnulus(otherString, PerforationNode, DataProvider)
                : UnitSystem.GetFlowDirectionForShutAnnulus(otherTubingString, PerforationNode, DataProvider, flowPath);
            // A split perforation that is the only active one in the concentric inner split range
            // gets a fixed orientation. Only the last segment takes BottomPerf as its depth.
            // Example: with 3 segments and IndexSplit 2 under injection, the result is
            // (BottomPerf, BottomToTop).
            if (IsFlowingThroughSplitDistributedPerfInInnerSplitRange(isFlowBetweenPerfAndAnnulusTop, true, flowStatus))
            {
                var segments = PerforationNode.Perforation.GetOrderedSplitPerforationFlowPathNodes().ToList();
                DoubleRange perfRange = flowPath.WellStringTopBottomHelper.ShortLongRange;
                // The short-long range is required here; without it the call throws
                // ArgumentNullException with the missing long/short message.
                if (perfRange == null)
                {
                    throw new ArgumentNullException(Language.MISSING_LONG_SHORT_INFO);
                }
                if (isDualString)
                {
                    // In a dual string only segments whose top lies within the range are counted,
                    // so IndexSplit is compared with that filtered count.
                    segments = segments.Where(p => perfRange.IsWithin(p.TopPerf)).ToList();
                }
                var isLastSegment = PerforationNode.IndexSplit == segments.Count - 1;
                var flowDirection = flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType;
                if (flowDirection == FlowDirectionType.Injection)
                {
                    firstNodeInfo = isLastSegment
                        ? new Tuple<double, FlowDirectionEnum>(PerforationNode.BottomPerf, FlowDirectionEnum.BottomToTop)
                        : new Tuple<double, FlowDirectionEnum>(firstNodeInfo.Item1, FlowDirectionEnum.TopToBottom);
                }
                else
                {
                    firstNodeInfo = isLastSegment
                        ? new Tuple<double, FlowDirectionEnum>(PerforationNode.BottomPerf, FlowDirectionEnum.TopToBottom)
                        : new Tuple<double, FlowDirectionEnum>(firstNodeInfo.Item1, FlowDirectionEnum.BottomToTop);
                }
            }
            // The orientation depends on whether the tubing node is the short or the long bottom
            // junction; a node that is neither takes the non-short path.
            bool isShortBottom = BranchNodeNameHelper.IsShortBottomTubingJunction(Branches, TubingBottomJunctionNode.Name);
            bool isLongBottom = BranchNodeNameHelper.IsLongBottomTubingJunction(Branches, TubingBottomJunctionNode.Name);
            if (firstNodeInfo.Item2 == FlowDirectionEnum.TopToBottom)
            {
                // Downward flow at the short bottom runs from the tubing bottom to the
                // perforation.
                if (isShortBottom)
                {
                    SetFromNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                    SetToNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                }
                else
                {
                    // Default for the other node: from the perforation down to the tubing bottom.
                    // The reverse below is applied only at the long bottom when both tubings
                    // inject and no active valve on the first tubing sits between the long and
                    // short bottoms.
                    SetFromNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                    SetToNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                    if (WellStringTopBottomHelper.FirstTubing.FlowDirectionType != WellStringTopBottomHelper.SecondTubing.FlowDirectionType)
                    {
                        return;
                    }
                    if (!isLongBottom)
                    {
                        return;
                    }
                    if (WellStringTopBottomHelper.FirstTubing.FlowDirectionType != FlowDirectionType.Injection)
                    {
                        return;
                    }
                    IEnumerable<FlowControlValve> activeValvesInTailPipeOuterString =
                        WellStringTopBottomHelper.FirstTubing.EquipmentsInRangeNotTailPipe().OfType<FlowControlValve>()
                            .Where(e => e.IsActive && e.Location != null && e.Location.Depth.IsNotNaN());
                    if (activeValvesInTailPipeOuterString.Any(valve => WellStringTopBottomHelper.IsWithinLongAndShort(valve.Location.Depth)))
                    {
                        return;
                    }

                    var outerDepth = firstNodeInfo.Item1;
                    // When the split segment's bottom matches the first tubing's bottom, that
                    // bottom replaces the queried depth at the perforation end.
                    if (JunctionPerfFlowPathNode is SplitTubingJunctionFlowPathNode splitTubingJunctionNode && splitTubingJunctionNode.PerforationNode.BottomPerf.AlmostEqual(WellStringTopBottomHelper.BottomFirstTubing))
                    {
                        outerDepth = splitTubingJunctionNode.PerforationNode.BottomPerf;
                    }
                    SetFromNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                    SetToNode(JunctionPerfFlowPathNode.Name, outerDepth);
                }
            }
            else
            {
                // Upward flow at the short bottom runs from the perforation to the tubing bottom,
                // and is reversed only when both tubings share a direction and the second tubing
                // injects.
                if (isShortBottom)
                {
                    SetFromNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                    SetToNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                    if (!Concentric)
                    {
                        return;
                    }
                    if (flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType == FlowDirectionType.Injection)
                    {
                        SetFromNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                        SetToNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                    }
                    else
                    {
                        SetFromNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                        SetToNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                    }
                }
                else
                {
                    // Upward flow at the long or other bottom runs from the tubing bottom to the
                    // perforation. When both tubings share a direction and the first one produces,
                    // it is turned to run from the perforation, using the same bottom-depth
                    // adjustment.
                    SetFromNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                    SetToNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                    if (!Concentric)
                    {
                        return;
                    }
                    if (flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType == FlowDirectionType.Injection)
                    {
                        SetFromNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                        SetToNode(JunctionPerfFlowPathNode.Name, firstNodeInfo.Item1);
                    }
                    else
                    {
                        var outerDepth = firstNodeInfo.Item1;
                        if (JunctionPerfFlowPathNode is SplitTubingJunctionFlowPathNode splitTubingJunctionNode && splitTubingJunctionNode.PerforationNode.BottomPerf.AlmostEqual(WellStringTopBottomHelper.BottomFirstTubing))
                        {
                            outerDepth = splitTubingJunctionNode.PerforationNode.BottomPerf;
                        }
                        SetFromNode(JunctionPerfFlowPathNode.Name, outerDepth);
                        SetToNode(TubingBottomJunctionNode.Name, TubingBottomJunctionNode.MD);
                    }
                }
            }
        }

        /// <summary>
        /// True only for a dual or concentric layout in which the first and second tubings have the
        /// same flow direction.
        /// </summary>
        private bool Concentric => flowPath.WellStringTopBottomHelper.IsDualOrConcentric && flowPath.WellStringTopBottomHelper.FirstTubing.FlowDirectionType == flowPath.WellStringTopBottomHelper.SecondTubing.FlowDirectionType;

        /// <summary>
        /// Requires a split perforation, same-direction tubings, a short-long range and exactly one
        /// active located perforation inside that range. Then it is true only with flow to the
        /// annulus top, casing flow at surface and a status with both tubings open. Example: two
        /// active perforations in the range give false.
        /// </summary>
        private bool IsFlowingThroughSplitDistributedPerfInInnerSplitRange(bool isFlowBetweenPerfAndAnnulusTop, bool isFlowInCasingAtSurface, WellHead.FlowStatus flowStatus)
        {
            if (!PerforationNode.IsSplit)
            {
                return false;
            }
            if (!Concentric)
            {
                return false;
            }
            DoubleRange innerSplitRange = flowPath.WellStringTopBottomHelper.ShortLongRange;
            if (innerSplitRange == null)
            {
                return false;
            }
            var innerSplitWellPerfs = flowPath.WellStringTopBottomHelper.Well.Perforations.Where(p => p.IsActive && p.Location != null && innerSplitRange.IsWithin(p.Location.Depth)).ToList();
            if (innerSplitWellPerfs.Count != 1)
            {
                return false;
            }
            return isFlowBetweenPerfAndAnnulusTop && isFlowInCasingAtSurface && (flowStatus == WellHead.FlowStatus.MainAndSecondaryTubingOnly || flowStatus == WellHead.FlowStatus.CasingAndBothTubings);
        }

        // Test case = "Distributed perf between tail pipes with different lengths on Main and Second tubing"
        private void UpdateFlowDirection_WhenTailTopNode(ISysPerformanceBranchCollection branches)
        {
            // The tail-top node is the tubing end; the branch connected at that node decides this
            // branch's direction.
            var tailTopNodeName = TubingBottomJunctionNode.Name;
            var connectionsInfo = branches.GetConnectedBranchesInfo(this, tailTopNodeName);
            // An invalid or empty connection set, or no branch that uses the node as an end label
            // without the well label, leaves the current ends and direction unchanged.
            if (connectionsInfo.IsInvalid)
            {
                //invalid connection, abort
                return;
            }
            List<ISystemPerformanceBranch> connections = connectionsInfo.ConnectedBranches.ToList();
            if (!connections.Any())
            {
                //no connection, abort
                return;
            }
            //connection between the bottom tubing node and the perforation
            var connectedPerfBranch = connections.Find(b =>
                b.FromLabelWithoutWellLabel.Equals(tailTopNodeName) || b.ToLabelWithoutWellLabel.Equals(tailTopNodeName));
            if (connectedPerfBranch == null)
            {
                //not supposed to happen, abort
                return;
            }
            // Starts from perforation top to tail top, so the connected branch is updated against
            // a known orientation before this one is finalised.
            SetFromNode(JunctionPerfFlowPathNode.Name, PerforationNode.TopPerf);
            SetToNode(tailTopNodeName, TubingBottomJunctionNode.MD);

            //recursion to update the flow direction of the connected perforation, FromLabel depends on the flow direction result.
            connectedPerfBranch.UpdateFlowDirection(branches);
            var isBranchFromNodeTailTopTubingBottomJunction = connectedPerfBranch.FromLabel == tailTopNodeName;

            connectedPerfBranch.UpdateFlowDirection(branches);

            // In a dual string, when the connected branch is still updating its direction, its
            // downstream flowing-unit junction overrides the captured label test: a downstream
            // upper boundary means not from the tail top.
            if (connectedPerfBranch.IsUpdatingFlowDirection)
            {
                if (flowPath.IsDualString)
                {
                    bool? isUpperBoundaryDownstream = Does_NegativePressure_ImpactUpperBoundary(connectedPerfBranch);
                    if (isUpperBoundaryDownstream != null)
                    {
                        isBranchFromNodeTailTopTubingBottomJunction = !isUpperBoundaryDownstream.Value;
                    }
                }
            }

            // From the tail top means injection, kept with FromMd not deeper than ToMd. Otherwise
            // it is production, with FromMd not shallower. Example: injection with FromMd 2300 and
            // ToMd 2200 reverses the nodes.
            if (isBranchFromNodeTailTopTubingBottomJunction)
            {
                FlowDirection = FlowDirectionType.Injection;
                if (FromMd.AlmostGreaterThan(ToMd))
                {
                    ReverseNodes();
                }
            }
            else
            {
                FlowDirection = FlowDirectionType.Production;
                if (FromMd.AlmostLessThan(ToMd))
                {
                    ReverseNodes();
                }
            }

            // Rebuilt after any reversal, so the name follows the final ends.
            BranchName = FromLabel + Language.BRANCH_NAME_TO_SEPARATOR + ToLabel;
        }

        /// <summary>
        /// Tells whether the flowing unit junction node of the connected branch is downstream.
        /// </summary>
        /// <param name="connectedPerfBranch"></param>
        /// <returns>null if the connected branch is not updating its flow direction or has no flowing unit junction node.</returns>
        private static bool? Does_NegativePressure_ImpactUpperBoundary(ISystemPerformanceBranch connectedPerfBranch)
        {
            if (!connectedPerfBranch.IsUpdatingFlowDirection)
            {
                return null;
            }
            if (connectedPerfBranch is IUpwardAndDownwardBoundaryConditionsDataProvider forcingBoundaryConditionsDataProvider)
            {
                return BranchNodeNameHelper.IsDownstreamName(forcingBoundaryConditionsDataProvider.FlowingUnitJunctionNode.Name);
            }
            return null;
        }
    }
}
