/*
 * Answers a result-view request for a task execution. It finds the well optimizer operation whose
 * study matches the execution's study and returns one WellOptimizerResultsViewModel built from the
 * execution and that operation.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.WellOptimizer
{
    public class WellOptimizerResultsProvider : Common.Services.IResultViewProvider 
    {
        /// <summary>
        /// Implementation of Get ViewModels.
        /// </summary>
        public System.Collections.Generic.ICollection<Common.ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            var systemAnalysisResult = new SystemAnalysisResult(taskExecution, ServiceDirectory.GetService<IResultService>(), ServiceDirectory.GetService<IOutputVariableCatalogService>(), 0);
            // First throws InvalidOperationException when no WellOptimizerOperation in the current
            // workspace model belongs to this study.
            var operation = WorkspaceDataRoot.Current.Model.Operations.OfType<WellOptimizerOperation>().First(o => o.Study == taskExecution.Study);
            return new Collection<Common.ViewModel> { new WellOptimizerResultsViewModel(taskExecution, operation) };
        }
    }
}
