/*
 * Builds the system-performance branches for one flow path of a well head and adds them to a
 * shared branch collection. The constructor reads two reference measured depths from the borehole
 * strings, splits the path's tubing nodes by their parent string type (casing, tubing, second
 * tubing) and looks up a boundary pair for each string. It then calls CheckFlowPathFlags, which
 * sets the branch flags from the string types of the path's first and last nodes. CreateBranches
 * acts on those flags and adds stream branches and concentric branches. The public
 * CreateLongShortBranch overload decides on a concentric branch by searching every flow path of
 * the well head.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.BranchCreators
{
    /// <summary>
    /// One instance serves one flow path; every decision flag is fixed in the constructor, so a
    /// changed path needs a new instance.
    /// </summary>
    internal class BranchCreatorsHelper
    {
        /// <summary>
        /// The flow path whose nodes decide which branches are built; branch constructors receive
        /// it as their owning path.
        /// </summary>
        private readonly FlowPath _flowPath;
        /// <summary>
        /// Receives every branch created here and is passed to junction nodes and branches so they
        /// can resolve names against it.
        /// </summary>
        private readonly SystemPerformanceBranchCollection _collection;
        private readonly ISysPerformanceDataProvider _dataProvider;

        /// <summary>
        /// Read through the data provider on each access, so boundary conditions are never cached
        /// here.
        /// </summary>
        private IEnumerable<BoundaryPair> _boundaryPairs { get { return DataProvider.BoundaryConditions; } }
        private WellHead _wellHead { get { return DataProvider.WellHead; } }

        private ISysPerformanceDataProvider DataProvider
        {
            get { return this._dataProvider; }
        }

        // Indicates to create a branch from tubing to casing bottom
        private bool _createTubing2CasingBranch;
        // Indicates to create a sand screen branch from tubing to casing bottom
        private bool _createSandScreenLongShortBranch;
        // Indicates to create a branch from tubing to sand screen bottom before tubing to casing
        private bool _createTubing2SandScreenBranch;

        /// <summary>
        /// True when any tubing-type node of this path lies at _casingWellStringMD within
        /// AlmostEqual tolerance; it depends on that depth, so it is meaningful only after the
        /// constructor has set it.
        /// </summary>
        private bool DownholeInjectionFullString
        {
            get
            {
                return _flowPath.Exists(b => b.FlowPathNodeType == FlowPathNodeType.Tubing &&
                                             DataHelper.AlmostEqual(b.MD, _casingWellStringMD));
            }
        }

        /// <summary>
        /// The same test as DownholeInjectionFullString, but against _sandScreenWellStringMD.
        /// </summary>
        private bool DownholeInjectionSandScreenString
        {
            get
            {
                return _flowPath.Exists(l => l.FlowPathNodeType == FlowPathNodeType.Tubing &&
                                             DataHelper.AlmostEqual(l.MD, _sandScreenWellStringMD));
            }
        }

        /// <summary>
        /// Requires tubing nodes at both reference depths on this same path; CreateBranches then
        /// adds a concentric branch for it.
        /// </summary>
        private bool IsDownholeNonConcentric
        {
            get { return DownholeInjectionFullString && DownholeInjectionSandScreenString; }
        }

        /// <summary>
        /// Set by CheckFlowPathFlags from the direction of the path's own parent string.
        /// </summary>
        private bool _isInjectionFlowPath;

        /// <summary>
        /// Set in the constructor from the tubing-only total length of the borehole's secondary
        /// tubing string; used to match tubing nodes and as a branch end depth.
        /// </summary>
        private double _casingWellStringMD;
        /// <summary>
        /// Set in the constructor from the tubing-only total length of the borehole's main tubing
        /// string.
        /// </summary>
        private double _sandScreenWellStringMD;
        /// <summary>
        /// The three string properties resolve through DefaultBorehole on each access rather than
        /// being stored.
        /// </summary>
        private WellString _tubingWellString { get { return _wellHead.DefaultBorehole.TubingWellString; } }
        private WellString _sandScreenWellString { get { return _wellHead.DefaultBorehole.SecondaryTubingWellString; } }
        private WellString _casingWellString { get { return _wellHead.DefaultBorehole.CasingWellString; } }

        /// <summary>
        /// The three node sets are deferred queries over one list sorted by MD, so First() on any
        /// of them yields that string's shallowest node.
        /// </summary>
        private IEnumerable<TubingFlowPathNode> _casingNodes;

        private IEnumerable<TubingFlowPathNode> _tubingNodes;

        private IEnumerable<TubingFlowPathNode> _sandScreenNodes;

        /// <summary>
        /// Boundary pair of the casing string, or null when no well-stream boundary condition maps
        /// to it.
        /// </summary>
        private BoundaryPair _tubingInjectionBoundaryPair;

        /// <summary>
        /// Boundary pair of the main tubing string, or null when none maps to it.
        /// </summary>
        private BoundaryPair _tubingProductionBoundaryPair;

        // there will be no boundary conditions for the downhole sand screen case only
        private BoundaryPair _sandScreenProductionBoundaryPair;

        /// <summary>
        /// Chosen by CheckFlowPathFlags for each first-node case and handed to every concentric
        /// branch.
        /// </summary>
        private FlowDirectionType _flowDirection;

        /// <summary>
        /// String type recorded on concentric branches; CheckFlowPathFlags sets it together with
        /// _flowDirection.
        /// </summary>
        private TubingSectionsType _mainString;

        /// <summary>
        /// True only when the path is a concentric string whose inner tubing is shorter than the
        /// outer one.
        /// </summary>
        private readonly bool _isConcentric;

        /// <summary>
        /// The data provider must be stored first because the well head, boundary pairs and strings
        /// used below all read through it.
        /// </summary>
        public BranchCreatorsHelper(FlowPath path, SystemPerformanceBranchCollection collection,
            ISysPerformanceDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
            _flowPath = path;
            _collection = collection;

            _casingWellStringMD = _wellHead.DefaultBorehole.SecondaryTubingWellString.CalcTotalLengthTubingOnly();

            _sandScreenWellStringMD = _wellHead.DefaultBorehole.TubingWellString.CalcTotalLengthTubingOnly();

            // Nodes without a parent string are dropped and the rest are sorted by MD once, so the
            // filtered views below all share one fixed order.
            var nodes = _flowPath.OfType<TubingFlowPathNode>().Where(n => n.ParentString != null).OrderBy(n => n.MD).ToList();
            _casingNodes = nodes.Where(n => n.ParentString.TubingSectionsType == TubingSectionsType.Casing);
            _tubingNodes = nodes.Where(n => n.ParentString.TubingSectionsType == TubingSectionsType.Tubing);
            _sandScreenNodes = nodes.Where(n => n.ParentString.TubingSectionsType == TubingSectionsType.SecondTubing);

            // Each lookup returns the first well-stream boundary pair whose source string is the
            // given one, or null.
            _tubingInjectionBoundaryPair = GetBoundaryPairFor(_casingWellString);
            _tubingProductionBoundaryPair = GetBoundaryPairFor(_tubingWellString);
            _sandScreenProductionBoundaryPair = GetBoundaryPairFor(_sandScreenWellString);

            // This stricter concentric test later decides the end junction of outer-string
            // branches and the end depth of the second-tubing branch.
            _isConcentric = _flowPath.WellStringTopBottomHelper.IsConcentricString
                            && _flowPath.WellStringTopBottomHelper.InnerIsShorterThanOuter;
            // Must run last, since the flags read the depths, node sets and strings assigned
            // above.
            CheckFlowPathFlags();
        }

        /// <summary>
        /// Makes up to four independent checks, and each passing check adds one branch; a
        /// casing-first path that ends on tubing, for example, may get both a tubing branch and a
        /// casing branch.
        /// </summary>
        public void CreateBranches()
        {
            if (_createTubing2CasingBranch && _tubingNodes.Any())
            {
                // A string without a boundary pair gets a branch only in a network simulation, and
                // CreateLongShortBranch then also requires a source or sink on it.
                if (_tubingProductionBoundaryPair != null || _collection.IsNetworkSimulation)
                {
                    CreateLongShortBranch(_tubingWellString, _tubingNodes, _tubingProductionBoundaryPair,
                        _sandScreenWellStringMD);
                }
            }

            if (_createTubing2SandScreenBranch && _sandScreenNodes.Any())
            {
                if (_sandScreenProductionBoundaryPair != null || _collection.IsNetworkSimulation)
                {
                    // The second-tubing branch normally ends at _casingWellStringMD, but for a
                    // concentric pair with a shorter inner string it ends at the inner tubing's
                    // bottom.
                    double tmpMD = _casingWellStringMD;
                    if (_isConcentric)
                    {
                        tmpMD = _flowPath.WellStringTopBottomHelper.BottomInnerTubing;
                    }
                    CreateLongShortBranch(_sandScreenWellString, _sandScreenNodes, _sandScreenProductionBoundaryPair, tmpMD);
                }
            }

            // Unlike the two checks above, this one has no network-simulation exception: without a
            // casing boundary pair, no branch is added.
            if (_createSandScreenLongShortBranch && _casingNodes.Any() && _tubingInjectionBoundaryPair != null)
            {
                CreateSandScreenLongShortBranch(_tubingInjectionBoundaryPair, _casingWellStringMD);
            }

            // Builds the concentric branch directly on this path; the branch may still be rejected
            // as invalid.
            if (IsDownholeNonConcentric)
            {
                CreateConcentricLongShortBranch(_flowPath);
            }
        }

        /// <summary>
        /// Returns null when the path is not concentric and packers or perforations lie in the
        /// range between the two reference depths. Otherwise it builds a concentric branch only if
        /// some flow path reaches both depths.
        /// </summary>
        public ConcentricBranch CreateLongShortBranch()
        {
            var wellStringRange = new DoubleRange(_casingWellStringMD, _sandScreenWellStringMD);

            IEnumerable<Packer> packers = _collection.Packers;

            // Perforations are gathered from every flow path of the well head by their top
            // perforation depth, not only from this path.
            IEnumerable<PerforationFlowPathNode> perforationNodes = _wellHead.FlowPaths.SelectMany(
                f => f.OfType<PerforationFlowPathNode>()
                    .Where(p => wellStringRange.IsWithin(p.TopPerf)));

            bool packersExist = packers.Any(p => wellStringRange.IsWithin(p.Location.Depth));
            bool perforationsExist = perforationNodes.Any();

            // Unlike _isConcentric, this test compares the inner and outer bottoms with
            // AlmostLessThan.
            bool isConcentric = _flowPath.WellStringTopBottomHelper.IsConcentricString
                                && DataHelper.AlmostLessThan(
                                    _flowPath.WellStringTopBottomHelper.BottomInnerTubing,
                                    _flowPath.WellStringTopBottomHelper.BottomOuterTubing);
            if (!isConcentric && (packersExist || perforationsExist))
            {
                return null;
            }

            // get flow path for tubing and casing and sand screen
            bool hasTubingFlow = false;
            bool hasOtherFlowPaths = false;
            FlowPath flowPath = this._flowPath;
            // Both flags accumulate across paths, so once either becomes true it stays true for
            // the rest of the loop.
            foreach (FlowPath path in _wellHead.FlowPaths)
            {
                if (!hasTubingFlow)
                {
                    hasTubingFlow = path.Exists(n => n.FlowPathNodeType == FlowPathNodeType.Tubing &&
                                                     DataHelper.AlmostEqual(n.MD, _casingWellStringMD));
                    // A sliding-sleeve virtual node of type TubingBottom at the same depth also
                    // counts as tubing flow.
                    if (!hasTubingFlow)
                        hasTubingFlow =
                            path.OfType<SlidingSleevePathNode>()
                                .Any(n => n.VirtualNodeType ==
                                          SlidingSleevePathNode.SlidingSleeveVirtualNodeTypes.TubingBottom &&
                                          DataHelper.AlmostEqual(n.MD, _casingWellStringMD));
                }

                if (!hasOtherFlowPaths)
                {
                    hasOtherFlowPaths = path.Exists(n => n.FlowPathNodeType == FlowPathNodeType.Tubing &&
                                                         DataHelper.AlmostEqual(n.MD, _sandScreenWellStringMD));
                }

                // A concentric path with a shorter inner string sets hasOtherFlowPaths on every
                // pass, whatever nodes the paths hold.
                if (this._flowPath.WellStringTopBottomHelper.IsConcentricString
                    && this._flowPath.WellStringTopBottomHelper.InnerIsShorterThanOuter)
                {
                    hasOtherFlowPaths = true;
                }

                // The loop switches to the matching path and stops only when this path is itself
                // concentric; otherwise the branch is built on _flowPath.
                if (this._flowPath.IsConcentricString && hasTubingFlow && hasOtherFlowPaths)
                {
                    flowPath = path;
                    break;
                }
            }

            // for both tubing and sand screen
            ConcentricBranch newBranch = null;
            // Stays null when either flag is false or when CreateConcentricLongShortBranch rejects
            // the branch.
            if (hasTubingFlow && hasOtherFlowPaths)
            {
                newBranch = CreateConcentricLongShortBranch(flowPath);
            }
            return newBranch;
        }

        /// <summary>
        /// Both bottom junctions are built on the path's casing string, or on its outer tubing when
        /// the path is concentric. The branch is added to the collection only if it passes
        /// IsBranchValid, and null is returned otherwise.
        /// </summary>
        private ConcentricBranch CreateConcentricLongShortBranch(FlowPath flowPath)
        {
            WellString wellString = flowPath.CasingString;
            if (flowPath.WellStringTopBottomHelper.IsConcentricString)
            {
                wellString = flowPath.WellStringTopBottomHelper.OuterTubing;
            }

            var sandScreenBottomJunctioNode = JunctionNodeHelper.CreateSecondaryBottomJunctionNode(_collection,
                wellString);

            var tubingBottomJunctioNode = JunctionNodeHelper.CreateMainBottomJunctionNode(_collection, wellString);

            var newBranch = new ConcentricBranch(flowPath, _flowDirection, sandScreenBottomJunctioNode,
                tubingBottomJunctioNode, _collection)
            {
                TubingSectionsType = _mainString
            };

            if (!newBranch.IsBranchValid(_collection))
            {
                return null;
            }
            _collection.Add(newBranch);
            return newBranch;
        }

        /// <summary>
        /// Builds one stream branch that starts at the shallowest node of the given string and ends
        /// at a tubing junction at fromMd. Callers must pass a non-empty node set, because
        /// nodes.First() is used unguarded.
        /// </summary>
        private void CreateLongShortBranch(WellString ws, IEnumerable<TubingFlowPathNode> nodes, BoundaryPair pair, double fromMd)
        {
            // Reached with a null pair only in a network simulation; the string then gets a branch
            // only if its branch nodes include a source or sink.
            if (pair == null && IsNetworkSimulation)
            {
                // case of comp downhole beyond VDF nodes:
                // 1. Produced from the formation to the leftover tubing and there is not any bc
                // 2. Injected from wellhead to leftover tubing
                // Assumption: in this case there will be at least one source or sink
                // Solution: create branches ([1] & [2] above) from WellHead to sand screen or casing even there is not any BC
                var wsEquipments = GetBranchNodes(ws).ToList();
                if(!wsEquipments.Any(equipment => equipment is Source || equipment is Sink))
                {
                    return;
                }
            }

            bool isDownHoleInjection = ws.FlowDirectionType == FlowDirectionType.Injection;
            bool isDownHoleProduction = !isDownHoleInjection;

            // For example, an injection string gets "<stream name><delimiter><Stream_Outlet>", and
            // any other direction uses Stream_Inlet.
            string downholeNodeName = ws.FlowDirectionType == FlowDirectionType.Injection
                ? CoreStrings.Stream_Outlet
                : CoreStrings.Stream_Inlet;
            string branchName = ws.StreamNameForKeywordWriter + SPConstants.NodeNameDelimiter + downholeNodeName;

            // The branch is constructed with the name before it is adjusted for network
            // simulation, and the adjusted name is applied afterwards.
            var newBranch = new StreamBranch(_flowPath,
                ws.FlowDirectionType,
                pair,
                branchName,
                ws,
                new JunctionNode(nodes.First(), _collection),
                _collection);

            branchName = DataProvider.FixNodeNameForNetworkSimulation(ws, branchName);
            // The from node sits at the shallowest MD of the string's nodes because the node list
            // is sorted by MD.
            newBranch.SetFromNode(branchName, nodes.First().MD);

            string tubingNodeName = JunctionNodeHelper.GetTubingJunctionName(_collection, ws);
            // For a concentric pair, the outer string's branch ends at the inner tubing's junction
            // instead of its own.
            if (_isConcentric && ws.IsOuterString)
            {
                tubingNodeName = JunctionNodeHelper.GetTubingJunctionName(_collection,
                    _flowPath.WellStringTopBottomHelper.InnerTubing);
            }
            newBranch.SetToNode(tubingNodeName, fromMd);

            // Branch nodes are laid out in the injection direction, so any non-injection string
            // has its from and to nodes reversed.
            if (isDownHoleProduction)
            {
                newBranch.ReverseNodes();
            }
            newBranch.BranchName = branchName;
            // Unlike CreateSandScreenLongShortBranch, this method also calls FixBranchName after
            // setting the name.
            newBranch.FixBranchName();
            _collection.Add(newBranch);
        }

        /// <summary>
        /// Follows the same naming, reversal and collection steps as CreateLongShortBranch, but
        /// always on the casing string. It starts at the shallowest casing node and ends at the
        /// second-tubing junction at toMd; the caller guarantees casing nodes exist.
        /// </summary>
        private void CreateSandScreenLongShortBranch(BoundaryPair pair, double toMd)
        {
            bool isDownHoleInjection = _casingWellString.FlowDirectionType == FlowDirectionType.Injection;
            bool isDownHoleProduction = !isDownHoleInjection;

            string downholeNodeName = _casingWellString.FlowDirectionType == FlowDirectionType.Injection
                ? CoreStrings.Stream_Outlet
                : CoreStrings.Stream_Inlet;
            string branchName = _casingWellString.StreamNameForKeywordWriter + SPConstants.NodeNameDelimiter + downholeNodeName;

            var newBranch = new StreamBranch(_flowPath,
                _casingWellString.FlowDirectionType,
                pair,
                branchName,
                _casingWellString,
                new JunctionNode(_casingNodes.First(), _collection),
                _collection);

            branchName = DataProvider.FixNodeNameForNetworkSimulation(_casingWellString, branchName);
            newBranch.SetFromNode(branchName, _casingNodes.First().MD);

            string sandScreenNodeName = JunctionNodeHelper.GetTubingJunctionName(_collection, _sandScreenWellString);
            newBranch.SetToNode(sandScreenNodeName, toMd);

            if (isDownHoleProduction)
            {
                newBranch.ReverseNodes();
            }
            newBranch.BranchName = branchName;
            _collection.Add(newBranch);
        }

        /// <summary>
        /// Equipment on the given string as reported by the data provider; used only for the
        /// source-or-sink check.
        /// </summary>
        private IEnumerable<Equipment> GetBranchNodes(WellString tb)
        {
            return DataProvider.BranchNodes(tb);
        }

        private bool IsNetworkSimulation
        {
            get { return DataProvider.IsNetworkSimulation; }
        }

        /// <summary> Finds and returns the boundary condition of a well stream node on a certain wellString </summary>
        private BoundaryPair GetBoundaryPairFor(WellString ws)
        {
            // Only pairs flagged as well-stream nodes are considered; the first whose source
            // resolves to the same string reference wins, and null means none matched.
            IEnumerable<BoundaryPair> wellStreamNodesBcPairs =
                _boundaryPairs.Where(b => b.IsWellStreamNode);
            foreach (BoundaryPair pair in wellStreamNodesBcPairs)
            {
                WellString w = _wellHead.DefaultBorehole.GetWellStringFromSource(pair.WellStreamNode);
                if (w == ws)
                {
                    return pair;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the parent strings of the path's first and last nodes and sets the three branch
        /// flags, the main string type and the flow direction. A first-node string type outside the
        /// three handled cases throws ArgumentOutOfRangeException.
        /// </summary>
        private void CheckFlowPathFlags()
        {
            WellString firstStringObj = _flowPath[0].ParentString;
            WellString lastStringObj = _flowPath[_flowPath.Count - 1].ParentString;

            _isInjectionFlowPath = _flowPath.ParentString.FlowDirectionType == FlowDirectionType.Injection;

            switch (firstStringObj.TubingSectionsType)
            {
                case TubingSectionsType.Casing:
                    // A casing-first path gets a tubing branch only when it ends on tubing.
                    _createTubing2CasingBranch = lastStringObj.TubingSectionsType == TubingSectionsType.Tubing;
                    _createTubing2SandScreenBranch = DownholeInjectionFullString &&
                                                     lastStringObj.TubingSectionsType ==
                                                     TubingSectionsType.SecondTubing;
                    // The sand-screen branch is flagged when any tubing node lies at
                    // _casingWellStringMD.
                    _createSandScreenLongShortBranch = _flowPath.Exists(CheckCasingBeforeOrAfterTubing);

                    _mainString = _casingWellString.TubingSectionsType;
                    _flowDirection = _casingWellString.FlowDirectionType;
                    break;

                case TubingSectionsType.Tubing:
                    // A tubing-first path gets a tubing branch when a tubing node lies at
                    // _sandScreenWellStringMD.
                    _createTubing2CasingBranch = DownholeInjectionSandScreenString;
                    _createTubing2SandScreenBranch = DownholeInjectionFullString &&
                                                     lastStringObj.TubingSectionsType ==
                                                     TubingSectionsType.SecondTubing;
                    // The sand-screen flag is set only for a tubing-first path that ends on
                    // casing, and otherwise keeps its default of false.
                    if (lastStringObj.TubingSectionsType == TubingSectionsType.Casing)
                    {
                        _createSandScreenLongShortBranch = _flowPath.Exists(CheckLengthBeforeOrAfterTubing);
                    }
                    _mainString = lastStringObj.TubingSectionsType;
                    _flowDirection = lastStringObj.FlowDirectionType;
                    break;

                case TubingSectionsType.SecondTubing:
                    // A second-tubing-first path gets a tubing branch only when it also ends on
                    // tubing and has a tubing node at _sandScreenWellStringMD.
                    _createTubing2CasingBranch = DownholeInjectionSandScreenString && lastStringObj.TubingSectionsType ==
                                                 TubingSectionsType.Tubing;
                    _createTubing2SandScreenBranch = DownholeInjectionFullString;
                    if (lastStringObj.TubingSectionsType == TubingSectionsType.Casing)
                    {
                        _createSandScreenLongShortBranch = _flowPath.Exists(CheckLengthNotBeforeOrAfterTubing);
                    }
                    // The main string is Casing when the path ends on casing, and otherwise the
                    // type of the secondary tubing string.
                    _mainString = lastStringObj.TubingSectionsType == TubingSectionsType.Casing
                        ? TubingSectionsType.Casing
                        : _sandScreenWellString.TubingSectionsType;

                    _flowDirection = _sandScreenWellString.FlowDirectionType;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// The three predicates below apply the same test: a tubing-type node lying at
        /// _casingWellStringMD within AlmostEqual tolerance.
        /// </summary>
        private bool CheckCasingBeforeOrAfterTubing(FlowPathNode b)
        {
            return b.FlowPathNodeType == FlowPathNodeType.Tubing
                   && DataHelper.AlmostEqual(b.MD, _casingWellStringMD);
        }

        private bool CheckLengthNotBeforeOrAfterTubing(FlowPathNode l)
        {
            return l.FlowPathNodeType == FlowPathNodeType.Tubing && DataHelper.AlmostEqual(l.MD, _casingWellStringMD);
        }

        private bool CheckLengthBeforeOrAfterTubing(FlowPathNode f)
        {
            return f.FlowPathNodeType == FlowPathNodeType.Tubing && DataHelper.AlmostEqual(f.MD, _casingWellStringMD);
        }
    }
}
