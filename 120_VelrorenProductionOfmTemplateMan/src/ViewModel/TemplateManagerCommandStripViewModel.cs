/*
 * Gives the template manager's command strip a delete command that works on the selected dock
 * control of the view model it is given.
 */
using System;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.TemplateManager.ViewModel
{
    public class TemplateManagerCommandStripViewModel : CommandStrip
    {
        public TemplateManagerCommandStripViewModel(TemplateManagerViewModel templateManagerViewModel)
        {
            // The view model is required because both the command's action and its enable check
            // are taken from it.
            if (templateManagerViewModel == null) { throw new ArgumentNullException("templateManagerViewModel"); }
            // The command runs RemoveSelectedDockControl and asks CanRemoveSelectedDockControl
            // whether it can run.
            DeleteSelectedDockControlCommand = new RelayCommand(templateManagerViewModel.RemoveSelectedDockControl, templateManagerViewModel.CanRemoveSelectedDockControl);
        }

        public ICommand DeleteSelectedDockControlCommand { get; private set; }
    }
}
