/*
 * Bundles the inputs for one simulation run: output variables, boundary conditions, sensitivities
 * and run settings. Callers fill in a SimulationRunOptions and pass it to the
 * SimulationInputParameters constructor. That constructor is the only place any value is set, so
 * the parameters object cannot change after it is built.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public class SimulationRunOptions
    {
        public int Parallelism { get; set; }
        public bool Restart { get; set; }
        public bool GenerateOutputFile { get; set; }
        public bool GenerateDynamicResults { get; set; }
        public string DupString { get; set; }
    }

    internal class SimulationInputParameters : ISimulationInputParameters
    {
        public SimulationInputParameters(IEnumerable<VariableInfo> variables, IEnumerable<IBoundaryPairExtension> boundaryConditions, IEnumerable<ISensitivityVariableExtension> sensitivities, SimulationRunOptions runOptions = null)
        {
            // A null runOptions gives defaults: all flags false, Parallelism 1 and an empty
            // DupString.
            var opt = runOptions ?? new SimulationRunOptions();
            BoundaryConditions = boundaryConditions;
            OutputVariables = variables;
            Sensitivities = sensitivities;

            // Zero or negative values fall back to 1, so Parallelism 0 or -3 becomes 1, while 4
            // stays 4.
            Parallelism = opt.Parallelism > 0 ? opt.Parallelism : 1;
            Restart = opt.Restart;
            GenerateOutputFile = opt.GenerateOutputFile;
            GenerateDynamicResults = opt.GenerateDynamicResults;
            // A null DupString is stored as string.Empty, so consumers never see null here.
            DupString = opt.DupString ?? string.Empty;
        }

        public IEnumerable<VariableInfo> OutputVariables { get; private set; }
        public IEnumerable<IBoundaryPairExtension> BoundaryConditions { get; private set; }
        public IEnumerable<ISensitivityVariableExtension> Sensitivities { get; private set; }
        public int Parallelism { get; private set; }
        public bool Restart { get; private set; }
        public bool GenerateOutputFile { get; private set; }
        public bool GenerateDynamicResults { get; }
        public string DupString { get; private set; }
    }
}
