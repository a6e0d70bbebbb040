using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    /// <summary>
    /// Class that retrieves the different gas lift result items view models
    /// </summary>
    public class GLDesignResultsViewProvider : IResultViewProvider
    {
        /// <summary>
        /// Returns the view models for the result type specified
        /// </summary>
        ///
        /// <param name="taskExecution">The task execution for which to obtain the view models</param>
        /// <param name="extraInfo">Additional information to pass to the results view models</param>
        /// <returns>
        /// Collection of result view models.
        /// There will be as many items as results of type specified were found.
        /// </returns>
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            var settingsService = ServiceDirectory.GetService<ISettingsService>();
            bool showSimulationOutputFile;
            // A missing settings service, a missing value or any text bool.TryParse rejects all
            // leave the output file views hidden; only "true" (any case) shows them.
            if (settingsService == null || !bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out showSimulationOutputFile))
                showSimulationOutputFile = false;

            // The design results view is always present and always first, so the collection is
            // never empty.
            var viewModels = new Collection<ViewModel> { new GLDesignResultsViewModel(taskExecution, new GLDesignResultsProvider(taskExecution), CoreStrings.Header_TaskDesignResults) };

            if (showSimulationOutputFile)
            {
                // The view built with false is created first but added last, so the view built
                // with true comes before it in the returned order.
                var outputFileResultsViewModel = new GasliftResultsOutputFileViewModel(taskExecution, false);
                viewModels.Add(new GasliftResultsOutputFileViewModel(taskExecution, true));
                viewModels.Add(outputFileResultsViewModel);
            }

            return viewModels;
        }
    }
}
