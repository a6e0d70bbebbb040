/*
 * Prepares one PAT per active advanced well head in a network simulation, then hands out each
 * well's profile lines and its branch and boundary lines at most once. ProcessBoundaryNode must
 * run for a well head before the other two methods. Without it they find no PAT and return false.
 * Two id sets record what has already been emitted, so repeat calls return true with empty output.
 * Non-well branches reported by each well's data provider are collected and exposed through
 * ProcessedNonWellBranches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    using Operation = Velroren.Production.Engineering.Model.StandardDomain.Operation;

    internal class SystemPerformanceWriter
    {
        #region Fields
        private readonly Operation _operation;
        private readonly EngineUIDGenerator _engineUidGenerator;
        /// <summary>
        /// These three maps are passed to each data provider.
        /// </summary>
        private readonly Dictionary<string, System.Collections.Generic.IList<INamedExtension>> _branchEquipmentMap;
        private readonly Dictionary<string, Tuple<INamedExtension, INamedExtension>> _branchTopologyMap;
        private readonly Dictionary<string, NetworkBranchInfoForResults> _branchInfoForResults;
        #endregion

        #region Properties
        private Operation Operation { get { return _operation; } }
        private EngineUIDGenerator EngineUidGenerator { get { return _engineUidGenerator; } }
        private Dictionary<string, System.Collections.Generic.IList<INamedExtension>> BranchEquipmentMap { get { return _branchEquipmentMap; } }
        private Dictionary<string, Tuple<INamedExtension, INamedExtension>> BranchTopologyMap { get { return _branchTopologyMap; } }
        private Dictionary<string, NetworkBranchInfoForResults> BranchInfoForResults { get { return _branchInfoForResults; } }
        #endregion

        #region Special properties used to define which branches are already used
        /// <summary>
        /// Holds the ids of well heads whose branch and boundary lines were already returned.
        /// </summary>
        private HashSet<int> ProcessedBoundaryNodes { get; } = new HashSet<int>();
        /// <summary>
        /// Holds the ids of well heads whose profile lines were already returned; it is kept
        /// separate so that each kind of output is given once.
        /// </summary>
        private HashSet<int> ProcessedWell = new HashSet<int>();
        /// <summary>
        /// This is the union of branches from every data provider so far; the HashSet collapses
        /// duplicates.
        /// </summary>
        public IEnumerable<Branch> ProcessedNonWellBranches { get { return _processedNonWellBranches; } }
        private readonly HashSet<Branch> _processedNonWellBranches = new HashSet<Branch>();

        /// <summary>
        /// Dictionary between each advanced well head and the corresponding PAT for it.
        /// </summary>
        private readonly Dictionary<int, PAT> _wellHeadPats = new Dictionary<int, PAT>();

        #endregion

        #region Initializers
        public SystemPerformanceWriter(Operation operation, EngineUIDGenerator engineUidGenerator,
            Dictionary<string, System.Collections.Generic.IList<INamedExtension>> branchEquipmentMap,
            Dictionary<string, Tuple<INamedExtension, INamedExtension>> branchTopologyMap,
            Dictionary<string, NetworkBranchInfoForResults> branchInfoForResults)
        {
            _operation = operation;
            _engineUidGenerator = engineUidGenerator;
            _branchEquipmentMap = branchEquipmentMap;
            _branchTopologyMap = branchTopologyMap;
            _branchInfoForResults = branchInfoForResults;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates a PAT for the boundary node if it is an active advanced well head.
        /// </summary>
        /// <param name="boundaryNode">Boundary node to be processed.</param>
        public void ProcessBoundaryNode(Equipment boundaryNode)
        {
            // Other equipment, and well heads that are not of the advanced type, are ignored.
            if (!(boundaryNode is WellHead wellHead) || !wellHead.IsAdvancedType())
                return;

            // A well head that already has a PAT is skipped, so each one is built at most once.
            if (_wellHeadPats.TryGetValue(wellHead.Id, out PAT _))
                return;

            if (!wellHead.IsActive)
                return;

            // The default borehole's flow path is recalculated before the boundary pairs and data
            // provider are created for this well.
            wellHead.DefaultBorehole.ForceRecalculateFlowPath();
            // Finding the boundary pair corresponding to the boundary node being passed
            var boundaryPairs = FindRelevantBoundaryPairs(wellHead);
            var dataProvider = new SysPerformanceDataProvider(Operation, wellHead, boundaryPairs,
                BranchEquipmentMap, BranchTopologyMap, BranchInfoForResults)
            { IsNetworkSimulation = true };
            var singleWellPat = new PAT(dataProvider, EngineUidGenerator);

            // Branches are accumulated across wells.
            foreach (var processBranch in dataProvider.ProcessedNoneWellBranches)
                _processedNonWellBranches.Add(processBranch);

            _wellHeadPats[wellHead.Id] = singleWellPat;
        }

        /// <summary>
        /// Returns false for a null well head or one without a PAT. If the lines were already
        /// emitted, it returns true with empty lines. Otherwise it fills profileLines, marks the
        /// well as done and returns true. usedFluidSet is passed through by ref to the PAT.
        /// </summary>
        public bool AddProfileLines(WellHead wellHead, Dictionary<int, KeywordInfo> KeywordInfoMap,
            ref HashSet<Fluid> usedFluidSet, out string profileLines)
        {
            profileLines = string.Empty;

            if (wellHead == null)
                return false;

            if (!_wellHeadPats.TryGetValue(wellHead.Id, out PAT singleWellPat))
                return false;

            // A repeat call succeeds but leaves profileLines empty.
            if (ProcessedWell.Contains(wellHead.Id))
                return true;

            profileLines = singleWellPat.GetProfileLines(KeywordInfoMap, ref usedFluidSet);

            ProcessedWell.Add(wellHead.Id);
            return true;
        }

        public bool AddBranchAndBoundaryLines(
            Equipment boundaryNode,
            out IEnumerable<BranchLineWriter> branchLines,
            out string boundaryLines,
            IEnumerable<RateConstraintItem> validConstraints)
        {
            // The out values are set first so that every return path hands back an empty list and
            // an empty string.
            branchLines = new List<BranchLineWriter>();
            boundaryLines = string.Empty;

            if (!(boundaryNode is WellHead wellHead))
                return false;

            // The processed check runs before the PAT lookup, so a repeat returns true with empty
            // outputs.
            if (ProcessedBoundaryNodes.Contains(wellHead.Id))
                return true;

            if (!_wellHeadPats.TryGetValue(wellHead.Id, out PAT singleWellPat))
                return false;

            // The well head is marked as processed before its lines are generated.
            ProcessedBoundaryNodes.Add(wellHead.Id);

            branchLines = singleWellPat.GetBranchLines(validConstraints);
            boundaryLines = singleWellPat.GetBoundaryLines();

            return true;
        }

        /// <summary>
        /// Returns two kinds of pairs, with perforation pairs first: pairs whose node is a
        /// perforation in this well head's borehole, and well stream pairs whose node is this well
        /// head itself. The LINQ query is deferred, so BoundaryConditions is read each time the
        /// result is enumerated.
        /// </summary>
        private IEnumerable<BoundaryPair> FindRelevantBoundaryPairs(WellHead wellHead)
        {
            var boundaryNodeAsPerforationBoundaryPairs = Operation.BoundaryConditions.Where(
                b =>
                    b.BoundaryNode is Perforation
                    && ((Perforation)b.BoundaryNode).WellString.Borehole.WellHead.Id == wellHead.Id);

            // The "as" cast yields null for nodes that are not well heads, so those nodes never
            // match.
            var boundaryNodeAsWellHeadBoundaryPairs = Operation.BoundaryConditions.Where(
                b => b.IsWellStreamNode && (b.BoundaryNode as WellHead)?.Id == wellHead.Id);

            return boundaryNodeAsPerforationBoundaryPairs.Concat(boundaryNodeAsWellHeadBoundaryPairs);
        }
        #endregion
    }
}
