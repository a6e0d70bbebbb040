/*
 * Produces the result views for a gas-lift dip task: always the dip plot view, plus two simulation
 * output file views when a setting turns them on.
 */
namespace Velroren.Production.Engineering.Results.Gaslift
{
    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using System.Collections.ObjectModel;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Common;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    public class GLDipResultsViewProvider : IResultViewProvider
    {
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            var settingsService = ServiceDirectory.GetService<ISettingsService>();

            // A missing settings service gives a null value, and TryParse fails on null or
            // non-boolean text, so output views appear only when the setting parses as true.
            if (!bool.TryParse(settingsService?.GetValue("ShowSimulationOutput"), out var showSimOuput))
            {
                showSimOuput = false;
            }

            var viewModels = new Collection<ViewModel>
            {
                new GLDipResultsViewModel(taskExecution, new GLDesignResultsProvider(taskExecution), CoreStrings.PTProfile, CoreStrings.Header_TaskDipResults)
            };

            if (showSimOuput)
            {
                // The view built with true is added before the one built with false, so it comes
                // first in the returned collection.
                var ptResultsAbstractSimOutputFileViewModel = new GasliftResultsOutputFileViewModel(taskExecution, false);
                var ptResultsOutputSimOutputFieViewModel = new GasliftResultsOutputFileViewModel(taskExecution, true);
                viewModels.Add(ptResultsOutputSimOutputFieViewModel);
                viewModels.Add(ptResultsAbstractSimOutputFileViewModel);
            }

            return viewModels;
        }
    }
}
