/*
 * Builds the branch-line writers for one operation by running a prediction vector writer with no
 * output variables over the operation's boundary conditions. It keeps only the writers that run
 * yields and drops the text parts and fluid set that come back with them. Each writer's constraint
 * properties are initialized, and a filtered view then exposes the writers that report IsValid.
 */
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    [UsedImplicitly]
    public class BranchLinesProvider
    {
        private readonly IEnumerable<BranchLineWriter> _branchLineWriters;
        private readonly IEnumerable<BranchLineWriter> _validBranchLineWriters;
        public BranchLinesProvider(StandardDomain.Operation operation)
        {
            HashSet<Fluid> usedFluidSet = new HashSet<Fluid>();
            var writer = new PredictionVectorWriter(operation, Enumerable.Empty<IOutputVariable>(), operation.BoundaryConditions, false);

            try
            {
                string part1, part2, part3;
                _branchLineWriters = writer.GenerateNetworkSimulationInputLines(out part1, out part2, ref usedFluidSet, out part3).ToList();
            }
            catch (Exception e)
            {
                // If generation throws, the error is logged and an empty list is used, so callers
                // get no writers instead of an exception.
                NuLogger.Error(ErrorStrings.Error, e);
                _branchLineWriters = Enumerable.Empty<BranchLineWriter>().ToList();
            }

            foreach (var branchLineWriter in BranchLineWriters)
            {
                branchLineWriter.InitializeConstraintProperties();
            }
            // Where is deferred, so IsValid is read again on each enumeration of
            // ValidBranchLineWriters, always after the initialization loop above.
            _validBranchLineWriters = BranchLineWriters.Where(b => b.IsValid);
        }

        public IEnumerable<BranchLineWriter> BranchLineWriters => _branchLineWriters;

        public IEnumerable<BranchLineWriter> ValidBranchLineWriters => _validBranchLineWriters;
    }
}
