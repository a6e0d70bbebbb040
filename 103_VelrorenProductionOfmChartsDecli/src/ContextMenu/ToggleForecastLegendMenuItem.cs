/*
 * Context-menu entry that flips DcaLegendViewModel.IsLegendVisible on the chart's parent
 * DcaViewModel, each run reversing the last.
 */
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class ToggleForecastLegendMenuItem : MenuItemViewModel
    {
        public ToggleForecastLegendMenuItem(MultiChartViewModel chartViewModel)
            : base(chartViewModel)
        {
            Command = new RelayCommand(x =>
                                       {
                                           var viewModel = this.ChartViewModel.Parent as DcaViewModel;
                                           // Returns silently when the chart's Parent is not a
                                           // DcaViewModel, so the legend state does not change.
                                           if (viewModel == null)
                                               return;
                                           // This is the forecast legend; the curve legend is the
                                           // separate LegendViewModel, toggled by another menu
                                           // item.
                                           viewModel.DcaLegendViewModel.IsLegendVisible
                                               = !viewModel.DcaLegendViewModel.IsLegendVisible;
                                       });
        }

        public override string Title => "Toggle Forecast Legend";
    }
}
