using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation
{
    /// <summary>
    /// Written for the build: what the operation services of an operation of type T share: the
    /// output variables it asks of the engine, with the variables of the model's spot reports added,
    /// and the directory its input file is written to.
    /// </summary>
    internal static class OperationServiceBase<T> where T : StandardDomain.Operation
    {
        /// <summary>The engine's working directory, created where missing; null, with the reason, where it can't be had.</summary>
        public static string GetOperationFileLocation(string workingDirectory, out string errorMessage)
        {
            errorMessage = null;
            try
            {
                return Directory.CreateDirectory(workingDirectory).FullName;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                errorMessage = ex.Message;
                return null;
            }
        }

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
