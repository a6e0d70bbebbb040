using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using VariableType = Velroren.Production.Engineering.WebApi.Stingray.Variables.VariableType;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    /// <summary>
    /// The results of a nodal analysis: one case per result group (a sensitivity case), and for
    /// each selected system variable the curve of its values over the group's points, in the
    /// group's case order. The operating lines (drawdown, erosional velocity, ...) are not drawn:
    /// PlotSimulationResults and PlotCaseResources stay empty.
    /// </summary>
    public class PopulateNodalResults : PopulateResults
    {
        private readonly List<ISimulationResult> _simulationResults = new List<ISimulationResult>();

        public PopulateNodalResults(TaskExecution taskExecution, IEnumerable<VariableInfo> variables, Dictionary<string, object> involvedEntity,
            SystemAnalysisResultSync analysisResult, IRunOperation runOperation, IStatus status, IUnitsMeasurements unitsMeasurements)
            : base(taskExecution, null)
        {
            if (analysisResult == null)
            {
                status.SignalWarning("No nodal analysis results");
                CaseNamesMap = Enumerable.Empty<CaseNameAndNumber>();
                return;
            }

            var groups = analysisResult.GroupMap.ToList();
            CaseNamesMap = groups.Select(group => new CaseNameAndNumber(group.Value.Name, group.Key)).ToList();
            PopulateCaseIds(runOperation.OperationId.ToString(), CaseNamesMap);

            var systemVariables = variables.Where(v => v.VariableType == VariableType.System && _primitiveCaseTypeToValue.ContainsKey(v.DataType)).ToList();
            foreach (var group in groups)
            {
                var caseEntity = GetCaseEntity(group.Value.Name);
                var points = group.Value.SelectCases(group.Value.SortedCaseIds).ToList();
                foreach (var variable in systemVariables)
                {
                    var values = points.Select(point => _primitiveCaseTypeToValue[variable.DataType](point, variable.EngineName))
                        .Where(value => value.IsSome)
                        .Select(value => value.Value)
                        .ToList();
                    if (values.Any())
                    {
                        _simulationResults.Add(new SimulationResult(values, true, involvedEntity, caseEntity, variable));
                    }
                }
            }
        }

        public IEnumerable<ISimulationResult> SimulationResults => _simulationResults;

        public Dictionary<string, Dictionary<string, object>> CasesMap => _casesMap;

        public IEnumerable<CaseNameAndNumber> CaseNamesMap { get; }
    }
}
