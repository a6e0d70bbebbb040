/*
 * Turns the stored result objects of one perforation analysis task execution into a typed results
 * object, and supplies the view models that show those results. RetrieveResults asks the result
 * service for every result object of the execution, wraps the first summary-typed one, and wraps
 * all gun-typed ones sorted by the id of their first involved entity. GetResultViewModels builds a
 * results view and a reports view, each given the execution and this provider.
 */
#region Using Directives

using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

#endregion

namespace Velroren.Production.Engineering.PerforationAnalysis
{
    /// <summary>
    /// Constitutes a Result Provider for the Perforation Analysis operation
    /// </summary>
    public class PerforationAnalysisResultsProvider : IResultViewProvider
    {
        /// <summary>
        /// Retrieve and convert the result object back into the actual results of the simulation
        /// </summary>
        /// <param name="taskExecution">Task execution</param>
        /// <returns>results object</returns>
        public static PerforationAnalysisResults RetrieveResults(TaskExecution taskExecution)
        {
            // A null execution returns this empty object instead of null, so callers can read the
            // results object without a null check.
            var results = new PerforationAnalysisResults();
            if (taskExecution == null)
                return results;

            var resultService = ServiceDirectory.GetService<IResultService>();
            var resultObjects = resultService.GetResults(taskExecution);
            // Only the first summary-typed object is used; when none exists, SummaryResult is left
            // unset while the gun list is still built.
            var summaryResult = resultObjects.FirstOrDefault(x => x.ResultType == "PerforationAnalysisSummaryResult");
            if (summaryResult != null)
            {
                results.SummaryResult = new PerforationAnalysisSummaryResult(summaryResult);
            }

            {
                //Gun
                results.GunResults = resultObjects
                                            .Where(x => x.ResultType == "PerforationAnalysisGunResult").OrderBy(x => x.InvolvedEntities.First().EntityId)
                                            .Select(r => new PerforationAnalysisGunResult(r)).ToList();
            }

            return results;
        }

        /// <summary>
        /// Gets the result view models.
        /// </summary>
        /// <param name="taskExecution">The task execution.</param>
        /// <returns></returns>
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            // The results view comes first in the list, followed by the reports view; both share
            // the same execution and provider.
            var result = new List<ViewModel>
            {
                new PerforationAnalysisResultsViewModel(CoreStrings.Results, taskExecution, this),
                new PerforationAnalysisReportsViewModel(CoreStrings.Reports, taskExecution, this)
            };
            
            return result;
        }
    }
}
