using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.MemoryResidentEngine
{
    /// <summary>
    /// An operation handed to the memory-resident engine with what its operation lines are
    /// generated from: its sensitivities and the extra parameters of the run.
    /// </summary>
    internal class OperationHandler
    {
        public OperationHandler(StandardDomain.Operation operation, IEnumerable<ISensitivityVariableExtension> sensitivities,
            IDictionary<string, string> extraParams)
        {
            Operation = operation;
            Sensitivities = sensitivities;
            ExtraParams = extraParams;
        }

        public StandardDomain.Operation Operation { get; }

        public IEnumerable<ISensitivityVariableExtension> Sensitivities { get; }

        public IDictionary<string, string> ExtraParams { get; }
    }
}
