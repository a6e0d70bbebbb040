/*
 * Adds a command to the shared command strip that removes the selected dock control, leaving both
 * the removal and the check for whether it is allowed to the annotation manager view model.
 */
using System;
using System.Windows.Input;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.AnnotationManager.ViewModels
{
    public class AnnotationManagerCommandStripViewModel : Charts.Common.ViewModels.AnnotationManagerCommandStripViewModel
    {
        public ICommand DeleteSelectedDockControlCommand { get; private set; }

        public AnnotationManagerCommandStripViewModel(AnnotationManagerViewModel annotationManagerViewModel)
            : base(annotationManagerViewModel)
        {
            // The command parameter goes unchanged to both the execute and the can-execute
            // delegates.
            this.DeleteSelectedDockControlCommand = new RelayCommand(x => annotationManagerViewModel.RemoveSelectedDockControl(x), new Predicate<object>(x => annotationManagerViewModel.CanRemoveSelectedDockControl(x)));
        }
    }
}
