/*
 * Read-only view of the settings a simulation is started with: output variables, boundary
 * conditions, sensitivities, parallelism and flags for restart and output generation.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Model.StandardDomain;
    using Stingray.Variables;

    public interface ISimulationInputParameters
    {
        IEnumerable<VariableInfo> OutputVariables { get; }

        IEnumerable<IBoundaryPairExtension> BoundaryConditions { get; }

        IEnumerable<ISensitivityVariableExtension> Sensitivities { get; }

        /// <summary>
        /// A plain int; the interface sets no range.
        /// </summary>
        int Parallelism { get; }

        bool Restart { get; }

        bool GenerateOutputFile { get; }

        bool GenerateDynamicResults { get; }

        string DupString { get; }
    }
}
