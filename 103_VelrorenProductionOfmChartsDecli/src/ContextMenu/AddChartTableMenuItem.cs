/*
 * Context-menu entry that adds a table. The command looks at the chart's parent and, only when it
 * is a DcaViewModel, runs the add command of its chart-table collection with a null parameter.
 */
using System.Windows;
using Microsoft.Win32;
using Diag = System.Diagnostics;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Charts.Report;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class AddChartTableMenuItem : MenuItemViewModel
    {
        public AddChartTableMenuItem(MultiChartViewModel chartViewModel) : base(chartViewModel)
        {
            this.Command = new RelayCommand(x =>
            {
                // A chart hosted outside a DCA view has no table collection, so the click is
                // ignored without any message.
                if (!(this.ChartViewModel.Parent is DcaViewModel dcaViewModel))
                {
                    return;
                }
                dcaViewModel.ChartTableCollectionViewModel.AddCommand.Execute(null);
            });
        }

        public override string Title => "Add Table";
    }
}
