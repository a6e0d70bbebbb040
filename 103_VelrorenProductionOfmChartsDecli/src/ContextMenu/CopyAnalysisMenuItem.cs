/*
 * Context-menu entry that only sets IsCopyAnalysisSelected on the View of the chart's parent
 * DcaViewModel; it copies nothing itself.
 */
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class CopyAnalysisMenuItem : MenuItemViewModel
    {
        public CopyAnalysisMenuItem(MultiChartViewModel chartViewModel)
            : base(chartViewModel)
        {
            Command = new RelayCommand(x =>
                                       {
                                           var viewModel = ChartViewModel.Parent as DcaViewModel;
                                           // A chart whose Parent is not a DcaViewModel turns the
                                           // command into a silent no-op, and the flag stays as it
                                           // was.
                                           if (viewModel == null)
                                               return;
                                          
                                           viewModel.View.IsCopyAnalysisSelected = true;
                                       });
        }

        public override string Title => "Copy Analysis";
    }
}
