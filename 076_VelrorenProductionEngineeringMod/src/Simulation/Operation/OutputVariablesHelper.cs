using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Written for the build: the output variables an operation of type T asks of the engine, with
    /// the variables of the model's spot reports added.
    /// </summary>
    internal static class OutputVariablesHelper<T> where T : StandardDomain.Operation
    {
        /// <summary>The variables that the model's spot reports ask for.</summary>
        public static IEnumerable<IOutputVariable> GetSpotReportOutputVariables()
        {
            return SpotReportResultHelper.GetSpotReportOutputVariables();
        }

        /// <summary>The output variables followed by the spot report variables that they do not hold yet.</summary>
        public static List<IOutputVariable> AppendToOutputVars(IEnumerable<IOutputVariable> spotReportVariables, IEnumerable<IOutputVariable> outputVariables)
        {
            var result = outputVariables.ToList();
            var codes = new HashSet<string>(result.Select(v => v.Code));
            result.AddRange(spotReportVariables.Where(v => codes.Add(v.Code)));
            return result;
        }
    }
}
