// Written for this build: the first commit's type well manager hands its toolbar this view model
// but no part holds it. Only what a type well manager's toolbar offers: the lock and the commands
// of the view model.
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.TypeWellManager.ViewModels
{
    /// <summary>
    /// The toolbar of a type well manager: locks it against workspace changes, imports type wells.
    /// </summary>
    public class TypeWellManagerCommandStripViewModel : CommandStrip
    {
        private readonly TypeWellManagerViewModel viewModel;

        public TypeWellManagerCommandStripViewModel(TypeWellManagerViewModel viewModel)
        {
            this.viewModel = viewModel;
            ToggleInteractionLockCommand = CreateCommand(x =>
            {
                viewModel.IsLocked = !viewModel.IsLocked;
                OnPropertyChanged(nameof(IsLocked));
            });
        }

        public ICommand ToggleInteractionLockCommand { get; }

        public ICommand ImportTypeWellsCommand => viewModel.ImportTypeWellsCommand;

        public bool IsLocked => viewModel.IsLocked;
    }
}
