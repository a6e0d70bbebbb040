/*
 * Context-menu entry that flips IsInEditMode on the chart's parent DcaViewModel and unlocks that
 * view model.
 */
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class ToggleEditModeMenuItem : MenuItemViewModel
    {
        public ToggleEditModeMenuItem(MultiChartViewModel chartViewModel)
            : base(chartViewModel)
        {
            Command = new RelayCommand(x =>
                                       {
                                           var viewModel = this.ChartViewModel.Parent as DcaViewModel;
                                           // Without a DcaViewModel parent, neither the edit mode
                                           // nor the lock changes.
                                           if (viewModel == null)
                                               return;
                                           viewModel.IsInEditMode = !viewModel.IsInEditMode;
                                           // IsLocked is cleared on every toggle, whether edit
                                           // mode has just been switched on or off.
                                           viewModel.IsLocked = false;
                                       });
        }

        public override string Title => "Toggle Edit Mode";
    }
}
