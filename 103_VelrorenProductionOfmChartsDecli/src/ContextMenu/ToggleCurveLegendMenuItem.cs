/*
 * Context-menu entry that flips the curve legend's IsLegendVisible on the chart's parent
 * DcaViewModel, so each click reverses the one before.
 */
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class ToggleCurveLegendMenuItem : MenuItemViewModel
    {
        public ToggleCurveLegendMenuItem(MultiChartViewModel chartViewModel)
            : base(chartViewModel)
        {
            Command = new RelayCommand(x =>
                                       {
                                           var viewModel = this.ChartViewModel.Parent as DcaViewModel;
                                           // A chart whose Parent is not a DcaViewModel ignores
                                           // the command.
                                           if (viewModel == null)
                                               return;
                                           // This is LegendViewModel, separate from the
                                           // DcaLegendViewModel toggled by the forecast-legend
                                           // item.
                                           viewModel.LegendViewModel.IsLegendVisible
                                               = !viewModel.LegendViewModel.IsLegendVisible;
                                       });
        }

        public override string Title => "Toggle Curve Legend";
    }
}
