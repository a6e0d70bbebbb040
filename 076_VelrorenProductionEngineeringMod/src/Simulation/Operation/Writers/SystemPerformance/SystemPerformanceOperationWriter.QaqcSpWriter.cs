/*
 * Writes network simulation branch and boundary lines for a system-performance operation by
 * delegating to a SystemPerformanceBranchInfoProvider. The constructor builds a
 * SysPerformanceDataProvider from the operation's well head and boundary conditions with three
 * empty lookup dictionaries, then wraps it in the branch info provider together with a new
 * EngineUIDGenerator. GenerateNetworkSimulationInputLines asks that provider for the lines without
 * any rate constraints and joins the branch lines into one text.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.StandardDomain.Extension.FlowPathNodes;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Branches;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance.Helpers;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.SystemPerformance
{
    class QaqcSpOperationWriter : SpOperationWriter
    {
        private readonly SysPerformanceDataProvider _spDataProvider;
        private readonly SystemPerformanceBranchInfoProvider _spInfoProvider;

        private SysPerformanceDataProvider SpDataProvider => _spDataProvider;
        public SystemPerformanceBranchInfoProvider SystemPerformanceBranchInfoProvider => _spInfoProvider;

        public QaqcSpOperationWriter(global::Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IEnumerable<IOutputVariable> outputVariables, IEnumerable<IBoundaryPairExtension> boundaries, bool ignoreInactive)
            : base(operation, outputVariables, boundaries, ignoreInactive)
        {
            // The base constructor has already run by the time this check throws for any operation
            // that is not a SystemPerformanceOperation.
            var spOperation = operation as SystemPerformanceOperation;
            if (spOperation == null)
            {
                throw new ArgumentException(@"QaqcSpOperationWriter expects SystemPerformanceOperation");
            }

            _spDataProvider = new SysPerformanceDataProvider(operation,
                spOperation.WellHead,
                spOperation.BoundaryConditions,
                new Dictionary<string, IList<INamedExtension>>(),
                new Dictionary<string, Tuple<INamedExtension, INamedExtension>>(),
                new Dictionary<string, NetworkBranchInfoForResults>());

            _spInfoProvider = new SystemPerformanceBranchInfoProvider(SpDataProvider, new EngineUIDGenerator());
        }

        /// <summary>
        /// Each call appends the generated writers to the inherited allBranchLineWriters list.
        /// branchLines holds one BranchLine per writer, in the order the provider returned them,
        /// each followed by a newline.
        /// </summary>
        public override IEnumerable<BranchLineWriter> GenerateNetworkSimulationInputLines(out string branchLines, out string boundaryLines,
            ref HashSet<Fluid> usedFluidSet, out string branchProfileLines)
        {
            StringBuilder sb = new StringBuilder();
            //as there are no rate constraints, need to send in empty list
            List<BranchLineWriter> spBranchLines;
            SystemPerformanceBranchInfoProvider.GenerateNetworkSimulationInputLines(KeywordInfoMap, out spBranchLines, out boundaryLines, ref usedFluidSet, out branchProfileLines,
                Enumerable.Empty<RateConstraintItem>());

            allBranchLineWriters.AddRange(spBranchLines);
            spBranchLines.ForEach(i => sb.AppendLine(i.BranchLine));

            branchLines = sb.ToString();

            return spBranchLines;
        }
    }
}
