/*
 * Context-menu entry for adding a calculated variable. When invoked on a chart whose parent is a
 * DcaViewModel, it runs the add command of that view model's calculated-variable collection. On
 * any other parent the command does nothing.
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
    public class AddCalculatedVariableMenuItem : MenuItemViewModel
    {
        public AddCalculatedVariableMenuItem(MultiChartViewModel chartViewModel) : base(chartViewModel)
        {
            this.Command = new RelayCommand(x =>
            {
                // The pattern match guards against a null or non-DCA parent and also binds the
                // typed view model used on the next line.
                if (!(this.ChartViewModel.Parent is DcaViewModel dcaViewModel))
                {
                    return;
                }
                dcaViewModel.CalculatedVariableTextCollectionViewModel.AddCommand.Execute(null);
            });
        }
        public override string Title => "Add Calculated Variable";
    }
}
