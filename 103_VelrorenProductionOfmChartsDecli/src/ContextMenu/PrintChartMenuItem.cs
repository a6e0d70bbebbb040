/*
 * Menu entry whose command passes the chart's parent, cast to DcaViewModel, to DcaView.PrintChart.
 * The cast uses as, so a parent of another type is passed as null.
 */
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.Views;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class PrintChartMenuItem : MenuItemViewModel
    {
        public PrintChartMenuItem(MultiChartViewModel chartViewModel) : base(chartViewModel)
        {
            this.Command = new RelayCommand(x =>
            {
                DcaView.PrintChart(this.ChartViewModel.Parent as DcaViewModel);
            });
        }

        public override string Title => "Print Chart";
    }
}
