/*
 * Menu entry that toggles the display mode. It walks up from the DCA view to the display ancestor
 * and calls ToggleDisplayMode on it, and does nothing if the chart's parent is not a DcaViewModel.
 */
using System.Windows;
using Microsoft.Win32;
using Diag = System.Diagnostics;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Charts.Report;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class PresentationMenuItem : MenuItemViewModel
    {
        public PresentationMenuItem(MultiChartViewModel chartViewModel) : base(chartViewModel)
        {
            this.Command = new RelayCommand(x =>
            {
                if (!(this.ChartViewModel.Parent is DcaViewModel dcaViewModel))
                {
                    return;
                }
                // The item keeps no mode state of its own; toggling is delegated entirely to the
                // ancestor found from the view.
                dcaViewModel.View.FindDisplayAncestor().ToggleDisplayMode();
            });
        }

        public override string Title => "Toggle Presentation Mode";
    }
}
