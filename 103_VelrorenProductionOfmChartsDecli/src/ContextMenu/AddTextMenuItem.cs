/*
 * Context-menu entry whose command asks the chart's parent decline-curve view model to add a chart
 * text, through the Execute of its text collection's add command.
 */
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class AddTextMenuItem : MenuItemViewModel
    {
        public AddTextMenuItem(MultiChartViewModel chartViewModel)
            : base(chartViewModel)
        {
            Command = new RelayCommand(x =>
                                       {
                                           var viewModel = this.ChartViewModel.Parent as DcaViewModel;
                                           // The command does nothing when the chart has no
                                           // parent, or its parent is not a DcaViewModel.
                                           if (viewModel == null)
                                               return;
                                           viewModel.ChartTextCollectionViewModel.AddCommand.Execute(null);
                                       });
        }

        public override string Title => "Add Text";
    }
}
