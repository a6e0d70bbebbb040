/*
 * Supplies the result views for a gas-lift response task. A response chart view is always
 * returned. Two simulation output file views follow it when the ShowSimulationOutput setting
 * parses as true.
 */
using Velroren.Production.Engineering.Common;using Velroren.Production.Engineering.Common.Services;using Velroren.Production.Engineering.Model.Infrastructure.Basics;using Velroren.Production.Engineering.Model.StandardDomain;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public class GLResponseResultsViewProvider : IResultViewProvider 
    {
        public ICollection<ViewModel> GetResultViewModels(TaskExecution taskExecution, object extraInfo = null)
        {
            var settingsService = ServiceDirectory.GetService<ISettingsService>();
            bool showSimulationOutput;
            // A missing settings service and a value that bool.TryParse rejects both leave the
            // output file views off.
            if (settingsService == null || !bool.TryParse(settingsService.GetValue("ShowSimulationOutput"), out showSimulationOutput))
            {
                showSimulationOutput = false;
            }

            var viewModels = new Collection<ViewModel> { new GLResponseResultsViewModel(taskExecution, new GLResponseResultsProvider(taskExecution), CoreStrings.PTProfile, CoreStrings.Header_TaskResponseResults) };

            if (showSimulationOutput)
            {
                var ModelINFileViewModel = new GasliftResultsOutputFileViewModel(taskExecution, false);
                var ModelOUTFileViewModel = new GasliftResultsOutputFileViewModel(taskExecution, true);
                // The view built with true is added before the one built with false, so it comes
                // right after the response view.
                viewModels.Add(ModelOUTFileViewModel);
                viewModels.Add(ModelINFileViewModel);
            }

            return viewModels;
        }
    }
}
