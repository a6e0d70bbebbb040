/*
 * Uses the same case grouping and profile handling as SystemAnalysisResult, passing every argument
 * through to its constructor. The only change is that calculatePrimaryAxisVariable is turned on.
 */
using JetBrains.Annotations;
using Newtonsoft.Json;
using System.Collections.Immutable;
using System.Windows.Forms;

using Velroren.Production.Engineering.Model.Infrastructure;

using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    public class WellCurvesResult : SystemAnalysisResult
    {
        public WellCurvesResult(TaskExecution task
            , IResultService resultService
            , IOutputVariableCatalogService outputVariableCatalogService
            , int maxStreams
            , DefaultProfilePlot plotType = DefaultProfilePlot.Default
            , ESPSubOperationType subOperationType = ESPSubOperationType.None
            ) : base(task, resultService, outputVariableCatalogService, maxStreams, plotType, subOperationType)
        {
            // This is set after the base constructor has finished, so code that runs during the
            // base constructor sees the field's earlier value.
            this.calculatePrimaryAxisVariable = true;
        }
       


    }
}
