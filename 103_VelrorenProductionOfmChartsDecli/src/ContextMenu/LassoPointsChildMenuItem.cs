/*
 * Child menu entry that arms lasso drawing for one DcaCurveContainer. When the chart's parent is a
 * DcaViewModel, the command stores the container as the chart's lasso target and enables lasso
 * drawing. The command parameter is ignored.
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
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class LassoPointsChildMenuItem : MenuItemViewModel
    {
        private string MyTitle { get; }

        public override string Title => this.MyTitle;

        public LassoPointsChildMenuItem(MultiChartViewModel chartViewModel, string menuTitle, DcaCurveContainer container) : base(chartViewModel)
        {
            this.Command = new RelayCommand(p =>
            {
                if (!(this.ChartViewModel.Parent is DcaViewModel))
                {
                    return;
                }

                // The target is set before CanDrawLasso, so the container is already in place when
                // drawing becomes possible.
                this.ChartViewModel.LassoContainer = container;
                this.ChartViewModel.CanDrawLasso = true;
            });

            this.MyTitle = menuTitle;
            this.Tag = container;
        }
    }
}
