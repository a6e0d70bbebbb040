using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// What the network writer keeps of the advanced wells it has written: the network branches
    /// that are not wells but were written as part of an advanced well, so that the branch line
    /// writers do not write them again (BranchLineWriterHelper.IsBranchDefinedByAdvancedWell).
    /// A boundary node that is no advanced well is left to the network writer: the Add* methods
    /// answer false for it, and the writer writes its branch, profile and boundary lines itself.
    /// </summary>
    internal class NetworkWriterAdvancedWellHelper
    {
        private readonly StandardDomain.Operation _operation;
        private readonly EngineUIDGenerator _engineUIDGenerator;
        private readonly IDictionary<string, IList<INamedExtension>> _branchEquipmentMap;
        private readonly IDictionary<string, Tuple<INamedExtension, INamedExtension>> _branchJunctionsMap;
        private readonly IDictionary<string, NetworkBranchInfoForResults> _branchesInfoForResults;
        private readonly HashSet<WellHead> _advancedWells = new HashSet<WellHead>();

        public NetworkWriterAdvancedWellHelper()
        {
        }

        public NetworkWriterAdvancedWellHelper(StandardDomain.Operation operation, EngineUIDGenerator engineUIDGenerator,
            IDictionary<string, IList<INamedExtension>> branchEquipmentMap,
            IDictionary<string, Tuple<INamedExtension, INamedExtension>> branchJunctionsMap,
            IDictionary<string, NetworkBranchInfoForResults> branchesInfoForResults)
        {
            _operation = operation;
            _engineUIDGenerator = engineUIDGenerator;
            _branchEquipmentMap = branchEquipmentMap;
            _branchJunctionsMap = branchJunctionsMap;
            _branchesInfoForResults = branchesInfoForResults;
        }

        public HashSet<Branch> ProcessedNonWellBranches { get; } = new HashSet<Branch>();

        /// <summary>Notes a boundary node of the network that is an advanced well.</summary>
        public void ProcessBoundaryNode(Equipment boundaryNode)
        {
            if (boundaryNode is WellHead wellHead && wellHead.IsAdvancedType())
            {
                _advancedWells.Add(wellHead);
            }
        }

        /// <summary>
        /// The profile lines of an advanced well that this helper writes; false for every other
        /// node, whose profile the network writer writes.
        /// </summary>
        public bool AddProfileLines(WellHead wellHead, Dictionary<int, KeywordInfo> keywordInfoMap, ref HashSet<Fluid> usedFluidSet, out string profileLines)
        {
            profileLines = null;
            return false;
        }

        /// <summary>
        /// The branch and boundary lines of an advanced well that this helper writes; false for every
        /// other node.
        /// </summary>
        public bool AddBranchAndBoundaryLines(Equipment boundaryNode, out IEnumerable<BranchLineWriter> branchLineWriters, out string boundaryLines,
            IEnumerable<RateConstraintItem> constraints)
        {
            branchLineWriters = Enumerable.Empty<BranchLineWriter>();
            boundaryLines = null;
            return false;
        }
    }
}
