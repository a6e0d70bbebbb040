/*
 * Works out where fluid enters or leaves a distributed-completion perforation on a dual or
 * concentric flow path, and in which direction it moves. The constructor resolves the tubing
 * string, the casing string, the tubing-only length and the perforation's boundary pair once, and
 * keeps them for later use. CheckBranch then classifies the perforation's position: in the
 * annulus, in the gap, below the tail pipe or inside the tail pipe. For that position it hands off
 * to one of the static direction helpers, which other branches can also call. On success it
 * publishes the chosen depth in FlowingNodeDepth and the direction in IsFlowUp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    internal class DualFlowBranchHelper
    {
        /// <summary>
        /// Set to whichever of the two constructor nodes has a distributed-completion original
        /// node.
        /// </summary>
        private readonly SysPerformanceNode _flowPathNode;
        /// <summary>
        /// Set to whichever of the two constructor nodes does not have a distributed-completion
        /// original node; CheckBranch reads its IsTailTopNode flag.
        /// </summary>
        private readonly SysPerformanceNode _flowPathOtherNode;
        private readonly TubingBottomBranch _tubingBottomBranch;
        private readonly ISysPerformanceDataProvider _dataProvider;
        private readonly PerforationFlowPathNode _perforationFlowPathNode;
        private FlowDirectionType _flowDirectionType;
        private readonly FlowPath _currentFlowPath;
        /// <summary>
        /// The tubing string that bounds the perforation from below; CalcTotalLengthTubingOnly and
        /// the static shut-annulus helper use it.
        /// </summary>
        private readonly WellString _tubingLowerBounds;
        /// <summary>
        /// Set from the well head's default borehole, not from the flow path, so every helper
        /// shares the same casing string.
        /// </summary>
        private readonly WellString _casingLowerBounds;
        /// <summary>
        /// Tubing-only length of TubingLowerBounds, compared against the perforation interval in
        /// CheckBranch.
        /// </summary>
        private readonly double _perforationMd;
        private readonly bool _hasTailPipeString;
        private readonly TubingSection _tailPipeString;
        private readonly double _tailPipeTalLength;
        private readonly double _tailPipeBottomDepth;
        /// <summary>
        /// Resolved once in the constructor; CheckBranch returns false early when it is null.
        /// </summary>
        private readonly BoundaryPair _boundaryPair;

        private SysPerformanceNode PrimaryNode => _flowPathNode;
        private SysPerformanceNode SecondaryNode => _flowPathOtherNode;
        private TubingBottomBranch TubingBottomBranch => _tubingBottomBranch;
        private ISysPerformanceDataProvider DataProvider => _dataProvider;
        private PerforationFlowPathNode PerforationNode => _perforationFlowPathNode;
        private FlowDirectionType FlowDirectionType { get => _flowDirectionType; set => _flowDirectionType = value; }
        private FlowPath CurrentFlowPath => _currentFlowPath;
        private WellString TubingLowerBounds => _tubingLowerBounds;
        private WellString CasingLowerBounds => _casingLowerBounds;
        private double PerforationMd => _perforationMd;
        private bool HasTailPipeString => _hasTailPipeString;
        private TubingSection TailPipeString => _tailPipeString;
        private double TailPipeTalLength => _tailPipeTalLength;
        private double TailPipeBottomDepth => _tailPipeBottomDepth;
        private BoundaryPair BoundaryPair => _boundaryPair;

        /// <summary>
        /// Stays NaN until CheckBranch succeeds, so callers can tell that no depth has been
        /// resolved yet.
        /// </summary>
        private double _flowingNodeDepth = double.NaN;

        /// <summary>
        /// Initializes a new instance of the <see cref="DualFlowBranchHelper"/> class.
        /// </summary>
        /// <param name="tubingBottomBranch">The tubing bottom branch.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="perfNode">The perforation node.</param>
        /// <param name="path">The flow path.</param>
        /// <param name="first">The first node.</param>
        /// <param name="second">The second node.</param>
        public DualFlowBranchHelper(TubingBottomBranch tubingBottomBranch, ISysPerformanceDataProvider dataProvider, PerforationFlowPathNode perfNode, FlowPath path,
            SysPerformanceNode first, SysPerformanceNode second)
        {
            _dataProvider = dataProvider;

            // If both nodes are distributed-completion nodes the first one wins here and
            // SecondaryNode ends up null; if neither is, this is null.
            _flowPathNode = new[]{first, second}.FirstOrDefault(f => f.OriginalNode.IsDistributedCompletionNode);

            _flowPathOtherNode = new[] { first, second }.FirstOrDefault(f => !f.OriginalNode.IsDistributedCompletionNode);

            _tubingBottomBranch = tubingBottomBranch;
            _perforationFlowPathNode = perfNode;

            _currentFlowPath = path;

            // Prefers the first node on the path whose equipment string is of tubing type,
            // searching in path order.
            var tubingLowerBounds = CurrentFlowPath.Find(n => n.EquipmentWellString != null && n.EquipmentWellString.TubingSectionsType == TubingSectionsType.Tubing);

            if (tubingLowerBounds != null)
            {
                _tubingLowerBounds = tubingLowerBounds.EquipmentWellString;
            }
            else
            {
                // Fallback order: the first tubing node whose parent string is a tubing string,
                // then the helper's FirstTubing.
                var tubing = CurrentFlowPath.OfType<TubingFlowPathNode>().FirstOrDefault(f => f.ParentString.IsTubingString);
                _tubingLowerBounds = (tubing != null) ? tubing.ParentString : CurrentFlowPath.WellStringTopBottomHelper.FirstTubing;
            }

            _casingLowerBounds = DataProvider.WellHead.DefaultBorehole.CasingWellString;

            // Must run after TubingLowerBounds is resolved, because the length is taken from that
            // string.
            _perforationMd = TubingLowerBounds.CalcTotalLengthTubingOnly();

            // Relies on _dataProvider and _perforationFlowPathNode already being assigned above.
            _boundaryPair = CalculateBoundaryPair();

            _tailPipeString = TubingLowerBounds.FirstTailPipe;
            if (TailPipeString == null)
            {
                // Without a tail pipe, HasTailPipeString stays false and both tail-pipe doubles
                // stay 0.
                return;
            }
            _hasTailPipeString = true;
            // Set from the tail pipe's TopMeasuredDepth.
            _tailPipeBottomDepth = TailPipeString.TopMeasuredDepth;

            _tailPipeTalLength = TubingLowerBounds.CalcTotalLengthTailPipeString();
        }

        /// <summary>
        /// Gets or sets the depth of the flowing node.
        /// </summary>
        /// <value>
        /// The depth of the flowing node.
        /// </value>
        public double FlowingNodeDepth
        {
            get => _flowingNodeDepth;

            private set => _flowingNodeDepth = value;
        }

        /// <summary>
        /// Gets a value indicating whether [flow up].
        /// </summary>
        /// <value>
        /// <c>true</c> if [flow up]; otherwise, <c>false</c>.
        /// </value>
        public bool IsFlowUp { get => _isFlowUp; private set => _isFlowUp = value; }

        private bool _isFlowUp;

        /// <summary>
        /// Checks the branch.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the flowing node depth and direction were determined, otherwise <c>false</c>.
        /// </returns>
        public bool CheckBranch()
        {
            // Order of guards: tail-top secondary node, then a missing or non-distributed
            // perforation, then a missing boundary pair; any of them leaves FlowingNodeDepth and
            // IsFlowUp untouched.
            if (SecondaryNode.IsTailTopNode)
            {
                return false;
            }

            if (PerforationNode == null || !PerforationNode.IsDistributedCompletionNode)
            {
                return false;
            }

            if (_boundaryPair == null)
            {
                return false;
            }

            // The bounds are excluded, so a tubing length equal to TopPerf or BottomPerf does not
            // trigger the error below.
            var testRange = new DoubleRange(PerforationNode.TopPerf, PerforationNode.BottomPerf);

            // Example: TopPerf 2000, BottomPerf 2050 and a tubing-only length of 2020 on a path
            // that is neither dual nor concentric throws; on a dual or concentric path it
            // continues.
            if (testRange.IsWithinExcludingStartEnd(PerforationMd) && !CurrentFlowPath.IsDualOrConcentric)
            {
                throw new ArgumentException(Language.AdaptiveNetwork_CreateHint_NextStepNR23_OperationError_DataError_PerforationInPacker_DualCompletionMessage);
            }

            // just for analysis
            FlowDirectionType = _boundaryPair.FlowDirectionType;

            // Dual-string paths measure the position against the resolved tubing string; other
            // paths use the node's stored PositionType.
            var vt = (CurrentFlowPath.IsDualString) ? PerforationNode.GetPosition(TubingLowerBounds) : PerforationNode.PositionType;

            Tuple<double,FlowDirectionEnum> tuple;
            // In the annulus, an open path to the annulus top uses the casing-based rule,
            // otherwise the shut rule. Gap and below-tail-pipe share the gap rule, and inside the
            // tail pipe uses the shut rule.
            switch (vt)
            {
                case PerforationFlowPathNode.PerforationPositionType.InAnnulus:
                    tuple = IsFlowBetweenPerfAndAnnulusTop(CurrentFlowPath, PerforationNode)
                        ? GetFlowDirectionForOpenAnnulusForUsedInDualFlowType()
                        : GetFlowDirectionForShutAnnulusForDualFlowType();
                    break;

                case PerforationFlowPathNode.PerforationPositionType.InGap:
                case PerforationFlowPathNode.PerforationPositionType.BelowTailPipe:
                    tuple = GetDbirectionForGapOrBelowAnnulusForDualFlowType();
                    break;

                case PerforationFlowPathNode.PerforationPositionType.InTailPipe:
                    tuple = GetFlowDirectionForShutAnnulusForDualFlowType();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // A null result reports failure without changing the published depth or direction.
            if (tuple == null) return false;
            FlowingNodeDepth = tuple.Item1;

            // Only BottomToTop counts as upward; TopToBottom gives false.
            IsFlowUp = tuple.Item2 == FlowDirectionEnum.BottomToTop;

            return true;
        }

        /// <summary>
        /// 查找 当前射孔节点与套管 之间的流路
        /// </summary>
        /// <param name="currentFlowPath">当前流路</param>
        /// <param name="perforationFlowPathNode">射孔节点</param>
        /// <returns>找到的流路, 否则 null</returns>
        private static FlowPath FindFlowPathForOpenAnnulusForUsedInDualFlowType(FlowPath currentFlowPath, PerforationFlowPathNode perforationFlowPathNode)
        {
            var keyNode = perforationFlowPathNode;
            var flowPaths = new List<FlowPath>();
            // Only non-empty flow paths of the same borehole are scanned, in the borehole's own
            // order.
            foreach (var flowPath in currentFlowPath.ParentString.Borehole.FlowPaths.Where(f => f.Any()))
            {
                // Paths that do not start at a perforation node are ignored entirely.
                if (!(flowPath.First() is PerforationFlowPathNode node)) continue;
                // A path that starts at this very perforation is returned immediately, even if an
                // earlier path was already collected as a candidate.
                if (node.PerforationName == keyNode.PerforationName)
                {
                    return flowPath;
                }

                // Otherwise the perforation must appear somewhere on the path, matched by
                // PerforationName; if it does not, the path is skipped.
                if (!(flowPath.FirstOrDefault(f => f is PerforationFlowPathNode flowNode && flowNode.PerforationName == keyNode.PerforationName) is PerforationFlowPathNode flowPathNode))
                {
                    continue;
                }

                var tubingFlowPathNode = flowPath.Last();

                // First candidate kind: the path ends on a casing tubing node shallower than the
                // perforation top, with almost-less-than tolerance.
                if (tubingFlowPathNode.FlowPathNodeType == FlowPathNodeType.Tubing && tubingFlowPathNode.ParentString.TubingSectionsType == TubingSectionsType.Casing && DataHelper.AlmostLessThan(tubingFlowPathNode.MD, flowPathNode.TopPerf))
                {
                    flowPaths.Add(flowPath);
                }
                else
                {
                    // Second candidate kind: the node right after the perforation is real (neither
                    // virtual nor virtual-calculation) and belongs to a sliding sleeve or a flow
                    // control valve.
                    var pos = flowPath.GetNodePosition(flowPathNode);
                    if (pos >=0 && pos + 1 < flowPath.Count &&
                        !flowPath[pos + 1].IsVirtualNode && !flowPath[pos + 1].IsVirtualCalculationNode)
                    {
                        var temp = flowPath[pos + 1].ParentObject;

                        if (temp is SlidingSleeve || temp is FlowControlValve)
                        {
                            flowPaths.Add(flowPath);
                        }
                    }
                }
            }

            // With no direct match, the first collected candidate is returned, or null when none
            // were found.
            return flowPaths.Any() ? flowPaths.First() : null;
        }

        /// <summary>
        /// 判断 当前射孔节点与套管 流路之间是否使用公式
        /// </summary>
        /// <param name="currentFlowPath">当前流路</param>
        /// <param name="perforationFlowPathNode">射孔节点</param>
        public static bool IsFlowBetweenPerfAndAnnulusTop(FlowPath currentFlowPath, PerforationFlowPathNode perforationFlowPathNode)
        {
            //射孔衰竭径和 衰竭径应该是一样的
            if (perforationFlowPathNode.PositionType == PerforationFlowPathNode.PerforationPositionType.InTailPipe ||
                perforationFlowPathNode.PositionType == PerforationFlowPathNode.PerforationPositionType.BelowTailPipe)
            {
                // Tail-pipe positions never count as open to the annulus top.
                return false;
            }

            // Without a path linking the perforation to the casing there is no open annulus.
            var flowPath = FindFlowPathForOpenAnnulusForUsedInDualFlowType(currentFlowPath, perforationFlowPathNode);
            if (flowPath == null)
            {
                return false;
            }

            // Active packers on the casing string of the found path's borehole, sorted from
            // shallow to deep.
            var packers = flowPath.ParentString.Borehole.CasingWellString.DownholeEquipment.OfType<Packer>().Where(p => p.IsActive).OrderBy(p => p.Location.Depth);

            // Picks the deepest packer at or above TopPerf. Example: packers at 1500, 1900 and
            // 2100 with TopPerf 2000 pick the one at 1900.
            var packer = packers.LastOrDefault(p => DataHelper.AlmostLessThanOrEqualTo(p.Location.Depth, perforationFlowPathNode.TopPerf));

            // No packer above the perforation means nothing seals the annulus, so flow reaches the
            // top.
            if (packer == null)
            {
                return true;
            }

            // With a packer present, the perforation must still be found on the path by name
            // before its next node can be tested.
            var flowPathNode = flowPath.FirstOrDefault(f => f is PerforationFlowPathNode flowNode && flowNode.PerforationName == perforationFlowPathNode.PerforationName) as PerforationFlowPathNode;
            if (flowPathNode == null)
            {
                return false;
            }

            // The perforation must have a following node; a perforation at the end of the path
            // gives false.
            var pos = flowPath.GetNodePosition(flowPathNode);
            if (pos < 0 || pos + 1 >= flowPath.Count)
            {
                return false;
            }
            var flw = flowPath[pos + 1];
            // The following node must be real and lie on a casing string; virtual nodes or
            // non-casing strings give false.
            if (flw.IsVirtualNode || flw.IsVirtualCalculationNode || flw.ParentString.TubingSectionsType != TubingSectionsType.Casing)
            {
                return false;
            }

            var temp = flowPath[pos + 1].ParentObject;

            // Only a sliding sleeve or a flow control valve in that next position opens a route
            // past the packer.
            if (temp is SlidingSleeve || temp is FlowControlValve)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断是否使用公式
        /// </summary>
        public static bool IsFlowBetweenPerfAndShortTubingTop(FlowPath currentFlowPath, PerforationFlowPathNode perforationFlowPathNode, SysPerformanceBranchCollection sysPerformanceBranchCollection)
        {
            // Only dual-string paths can flow through the short tubing.
            if (!currentFlowPath.IsDualString)
            {
                return false;
            }

            //射孔衰竭径和 衰竭径应该是一样的
            if (perforationFlowPathNode.PositionType == PerforationFlowPathNode.PerforationPositionType.InTailPipe ||
                perforationFlowPathNode.PositionType == PerforationFlowPathNode.PerforationPositionType.BelowTailPipe)
            {
                // As for the annulus top, tail-pipe positions are excluded.
                return false;
            }

            // Active packers on the helper's casing string, sorted by depth.
            var packers = currentFlowPath.WellStringTopBottomHelper.Casing.DownholeEquipment.OfType<Packer>().Where(p => p.IsActive).OrderBy(p => p.Location.Depth);

            // Any packer between the second tubing's bottom and the perforation top isolates the
            // perforation from the short tubing. Example: second tubing bottom 1800, TopPerf 2000
            // and a packer at 1900 give false.
            var doubleRange = new DoubleRange(currentFlowPath.WellStringTopBottomHelper.BottomSecondTubing, perforationFlowPathNode.TopPerf);
            var b = packers.Any(p => doubleRange.IsWithin(p.Location.Depth));

            if (b)
            {
                return false;
            }

            // With no isolating packer, the result depends on the branch collection's flow status:
            // only the three statuses that include the secondary tubing return true.
            switch (sysPerformanceBranchCollection.FlowStatus)
            {
                case WellHead.FlowStatus.MainAndSecondaryTubingOnly:
                case WellHead.FlowStatus.SecondaryTubingOnly:
                case WellHead.FlowStatus.CasingAndSecondaryTubingOnly:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// 判断是否使用公式
        /// </summary>
        public static bool IsFlowBetweenPerfAndAnnulusBottom(FlowPath flowPath, PerforationFlowPathNode perforationFlowPathNode)
        {
            // An empty path cannot reach the annulus bottom.
            if (!flowPath.Any())
            {
                return false;
            }

            // Gap and below-tail-pipe positions never use this rule.
            if (perforationFlowPathNode.PositionType == PerforationFlowPathNode.PerforationPositionType.InGap || perforationFlowPathNode.PositionType == PerforationFlowPathNode.PerforationPositionType.BelowTailPipe)
            {
                return false;
            }

            // In the annulus the tubing-only length is the reference; any other position uses the
            // total tail-pipe length.
            var tubingBottom = (perforationFlowPathNode.PositionType == PerforationFlowPathNode.PerforationPositionType.InAnnulus)
                ? flowPath.TubingOneString.CalcTotalLengthTubingOnly()
                : flowPath.TubingOneString.CalcTotalLengthTailPipeString();

            // True when some tubing node, or a virtual-calculation sliding-sleeve node, sits at
            // that length measured as MD, within AlmostEqual tolerance.
            return flowPath.Any(n =>
                ((n.FlowPathNodeType == FlowPathNodeType.SlidingSleeve && n.IsVirtualCalculationNode) || n.FlowPathNodeType == FlowPathNodeType.Tubing) &&
                DataHelper.AlmostEqual(n.MD, tubingBottom));
        }

        private BoundaryPair CalculateBoundaryPair()
        {
            // The perforation node's parent object is passed as a Perforation; a parent of any
            // other type reaches the provider as null.
            return DataProvider.GetBoundaryPairFromPerf(PerforationNode.ParentObject as Perforation);
        }

        private Tuple<double, FlowDirectionEnum> GetFlowDirectionForOpenAnnulusForUsedInDualFlowType()
        {
            // The instance wrappers below only feed the constructor-resolved strings, perforation
            // and provider into the static helpers.
            return GetFlowDirectionForOpenAnnulus(CasingLowerBounds, PerforationNode, DataProvider);
        }

        private Tuple<double,FlowDirectionEnum> GetDbirectionForGapOrBelowAnnulusForDualFlowType()
        {
            return GetFlowDirectionForGapOrBelowAnnulus(PerforationNode, DataProvider);
        }

        private Tuple<double,FlowDirectionEnum> GetFlowDirectionForShutAnnulusForDualFlowType()
        {
            return GetFlowDirectionForShutAnnulus(TubingLowerBounds, PerforationNode, DataProvider, CurrentFlowPath);
        }

        //------------------------------------------------------------------------------------------
        // STATIC FUNCTION AND CALL IN OTHER BRANCH
        //------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets the flow direction tubing annulus for gap or below annulus.
        /// </summary>
        /// <param name="perforationFlowPathNode">The perforation node.</param>
        /// <param name="dataProvider">The data provider.</param>
        public static Tuple<double, FlowDirectionEnum> GetFlowDirectionForGapOrBelowAnnulus(PerforationFlowPathNode perforationFlowPathNode, ISysPerformanceDataProvider dataProvider)
        {
            // Looks up the boundary pair itself instead of using a cached one, so it works for
            // callers outside this class.
            var bd = dataProvider.GetBoundaryPairFromPerf(perforationFlowPathNode.ParentObject as Perforation);

            // A missing boundary pair is treated as a data error with a localized message.
            if (bd == null)
            {
                throw new NullReferenceException(Language.DualFlow_BoundaryPairIsNull_DataError);
            }
            

            // The depth is always TopPerf; only an Injection boundary gives TopToBottom, and every
            // other type gives BottomToTop.
            if (bd.FlowDirectionType != FlowDirectionType.Injection)
            {
                return new Tuple<double, FlowDirectionEnum>(perforationFlowPathNode.TopPerf, FlowDirectionEnum.BottomToTop);
            }

            return new Tuple<double, FlowDirectionEnum>(perforationFlowPathNode.TopPerf, FlowDirectionEnum.TopToBottom);
        }

        /// <summary>
        /// Gets the flow direction tubing annulus for shut annulus.
        /// </summary>
        /// <param name="tubing">The tubing.</param>
        /// <param name="perforationFlowPathNode">The perforation node.</param>
        /// <param name="dataProvider">The data provider.</param>
        /// <param name="flowPath">The flow path.</param>
        public static Tuple<double,FlowDirectionEnum> GetFlowDirectionForShutAnnulus(WellString tubing, PerforationFlowPathNode perforationFlowPathNode, ISysPerformanceDataProvider dataProvider, FlowPath flowPath)
        {
            // The boundary pair is requested before the cast is checked, so the provider may
            // receive null here.
            var perf = perforationFlowPathNode.ParentObject as Perforation;

            var boundaryPair = dataProvider.GetBoundaryPairFromPerf(perf);

            // Both the perforation and its boundary pair are required; either missing throws.
            if (boundaryPair == null || perf == null)
            {
                throw new ArgumentNullException();
            }

            // For a split perforation, direction comes from the boundary pair: Production gives
            // TopToBottom, and any other type gives BottomToTop.
            if (perforationFlowPathNode.IsSplit)   //拆分射孔 取定义流入的射孔 深度
            {
                // Starts from the node's calculated MD, then moves to BottomPerf in the cases
                // below.
                var depth = perforationFlowPathNode.CalculatedMd();
                
                /**
                 * 分段射开的处理
                 * 如果射孔顶部的拆分设备是封隔器
                 * 则使用射孔底部深度 为MD
                 */
                if (perforationFlowPathNode.TopSplitEquipment is Packer)
                {
                    // A packer as the top split equipment moves the depth to the bottom of this
                    // split segment.
                    depth = perforationFlowPathNode.BottomPerf;
                }

                var enumerable = perf.GetOrderedSplitPerforationFlowPathNodes();
                // Without a tail pipe or a known tail-pipe range, the depth chosen so far is used
                // as is.
                if (!flowPath.WellStringTopBottomHelper.HasTailPipe || flowPath.WellStringTopBottomHelper.TailPipeRange == null)
                {
                    return boundaryPair.FlowDirectionType != FlowDirectionType.Production ? new Tuple<double,FlowDirectionEnum>(depth, FlowDirectionEnum.BottomToTop) : new Tuple<double,FlowDirectionEnum>(depth,FlowDirectionEnum.TopToBottom);
                }

                //后加入的二开管柱 可能会让原主射孔管柱计算跟随二开管柱

                var testRange = flowPath.WellStringTopBottomHelper.TailPipeRange;

                // A perforation whose top lies outside the tail-pipe range also keeps the depth
                // chosen so far.
                if (!testRange.IsWithin(perforationFlowPathNode.TopPerf))
                {
                    return boundaryPair.FlowDirectionType != FlowDirectionType.Production ? new Tuple<double, FlowDirectionEnum>(depth, FlowDirectionEnum.BottomToTop) : new Tuple<double, FlowDirectionEnum>(depth,FlowDirectionEnum.TopToBottom);
                }

                // Keeps only the split segments whose top lies inside the tail-pipe range; the
                // filter runs lazily, when Count is called.
                enumerable = enumerable.Where(n => testRange.IsWithin(n.TopPerf));

                // Example: tail-pipe range 1950 to 2100 with segment tops at 1980 and 2200 leaves
                // one segment, so the depth becomes BottomPerf; two segments in range keep the
                // earlier depth.
                if (enumerable.Count() == 1)
                {
                    depth = perforationFlowPathNode.BottomPerf;
                }

                return boundaryPair.FlowDirectionType != FlowDirectionType.Production ? new Tuple<double, FlowDirectionEnum>(depth, FlowDirectionEnum.BottomToTop) : new Tuple<double, FlowDirectionEnum>(depth,FlowDirectionEnum.TopToBottom);
            }

            // An unsplit perforation always uses BottomPerf, and the direction follows the tubing
            // string's own flow type rather than the boundary pair.
            return tubing.FlowDirectionType != FlowDirectionType.Production ? new Tuple<double, FlowDirectionEnum>(perforationFlowPathNode.BottomPerf, FlowDirectionEnum.BottomToTop) : new Tuple<double, FlowDirectionEnum>(perforationFlowPathNode.BottomPerf, FlowDirectionEnum.TopToBottom);
        }

        /// <summary>
        /// Gets the flow direction tubing annulus for open annulus.
        /// </summary>
        /// <param name="casing">The casing.</param>
        /// <param name="perforationFlowPathNode">The perforation node.</param>
        /// <param name="dataProvider">The data provider.</param>
        public static Tuple<double,FlowDirectionEnum> GetFlowDirectionForOpenAnnulus(WellString casing, PerforationFlowPathNode perforationFlowPathNode, ISysPerformanceDataProvider dataProvider)
        {
            // Same boundary-pair lookup and null handling as the gap helper.
            var bd = dataProvider.GetBoundaryPairFromPerf(perforationFlowPathNode.ParentObject as Perforation);

            if (bd == null)
            {
                throw new NullReferenceException(Language.DualFlow_BoundaryPairIsNull_DataError);
            }

            // The casing's flow type fixes the direction: Production gives BottomToTop and
            // Injection gives TopToBottom. The boundary pair then picks the depth.
            var flowDirectionType = casing.FlowDirectionType;

            // The depth is TopPerf when the casing and boundary types match and BottomPerf when
            // they differ. Example: a producing casing with an injecting boundary gives BottomPerf
            // and BottomToTop.
            switch (flowDirectionType)
            {
                case FlowDirectionType.Production:
                    switch (bd.FlowDirectionType)
                    {
                        case FlowDirectionType.Injection:
                            return new Tuple<double, FlowDirectionEnum>(perforationFlowPathNode.BottomPerf, FlowDirectionEnum.BottomToTop);
                        case FlowDirectionType.Production:
                            return new Tuple<double, FlowDirectionEnum>(perforationFlowPathNode.TopPerf, FlowDirectionEnum.BottomToTop);
                    }

                    break;

                case FlowDirectionType.Injection:
                    switch (bd.FlowDirectionType)
                    {
                        case FlowDirectionType.Injection:
                            return new Tuple<double, FlowDirectionEnum>(perforationFlowPathNode.TopPerf, FlowDirectionEnum.TopToBottom);
                        case FlowDirectionType.Production:
                            return new Tuple<double, FlowDirectionEnum>(perforationFlowPathNode.BottomPerf, FlowDirectionEnum.TopToBottom);
                    }

                    break;
            }

            // Any other combination of casing and boundary flow types, including types other than
            // Production and Injection, throws.
            throw new ArgumentOutOfRangeException();
        }
    }
}
