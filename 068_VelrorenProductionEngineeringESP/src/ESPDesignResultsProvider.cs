/*
 * Builds the results workspace for a finished ESP design task: it resolves the ESP design
 * operation from the task's configuration reference and wraps it in a single results view model,
 * returning null when the operation has no context.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Common;


namespace Velroren.Production.Engineering.ESPDesign
{
    internal class ESPDesignResultsProvider : IResultViewProvider
    {
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            var espDesignOperation =
                FacadeAccessor.Resolve<ESPDesignOperation>(new DurableId(taskExecution.ConfigurationReference));
            // Without a context there is nothing to show, so the caller gets null rather than an
            // empty list.
            if (espDesignOperation.Context == null)
            {
                return null;
            }


            var workspaceModels = new List<ViewModel>
            {
                new ESPDesignResultsViewModel(CoreStrings.Results, espDesignOperation, taskExecution)
            };

            return workspaceModels;
        }
    }
}
