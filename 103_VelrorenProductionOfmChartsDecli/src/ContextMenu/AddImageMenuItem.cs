/*
 * Context-menu entry that adds an image. When the chart's parent is a DcaViewModel, it forwards to
 * the add command of that view model's image collection; otherwise the click has no effect.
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
    public class AddImageMenuItem : MenuItemViewModel
    {
        public AddImageMenuItem(MultiChartViewModel chartViewModel) : base(chartViewModel)
        {
            this.Command = new RelayCommand(x =>
            {
                if (!(this.ChartViewModel.Parent is DcaViewModel dcaViewModel))
                {
                    return;
                }
                // The add command is executed with a null parameter, so it receives no arguments
                // from the menu item.
                dcaViewModel.ChartImageCollectionViewModel.AddCommand.Execute(null);
            });
        }

        public override string Title => "Add Image";
    }
}
