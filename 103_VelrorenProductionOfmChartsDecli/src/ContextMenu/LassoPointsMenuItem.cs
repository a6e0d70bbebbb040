using System;
using System.Collections.Generic;
using System.Linq;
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

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    /// <summary>
    /// Top-level "Use Lasso to Exclude Points" entry. It is hidden when no input-variable container
    /// has a request with a forecast template, targets the single request directly, and otherwise
    /// offers one child per container.
    /// </summary>
    public class LassoPointsMenuItem : MenuItemViewModel
    {
        private readonly List<DcaRequest> requestList;

        private string MyTitle { get; }

        public override string Title => this.MyTitle;

        public override Visibility Visibility => this.requestList.Count == 0 ? Visibility.Collapsed : Visibility.Visible;

        public LassoPointsMenuItem(MultiChartViewModel chartViewModel) : base(chartViewModel)
        {
            var containers = chartViewModel.ToContainers().OfType<DcaCurveContainer>()
                .Where(x => x.ContainerType == CurveContainerType.InputVariable).ToList();

            this.requestList = new List<DcaRequest>();
            foreach (DcaCurveContainer container in containers)
            {
                // Requests are deduplicated by reference, so several containers sharing one
                // request count once.
                if (container?.Request?.ForecastTemplate != null &&
                    !this.requestList.Contains(container.Request))
                {
                    this.requestList.Add(container.Request);
                }
            }

            this.Command = new RelayCommand(p =>
            {
                if (!(this.ChartViewModel.Parent is DcaViewModel))
                {
                    return;
                }
                this.ChartViewModel.CanDrawLasso = true;
            });

            // With no requests the title stays unset; the entry is collapsed anyway through
            // Visibility.
            if (this.requestList.Count == 0)
            {
                return;
            }

            this.MyTitle = "Use Lasso to Exclude Points";

            if (this.requestList.Count == 1)
            {
                this.Tag = this.requestList[0];
            }
            else
            {
                // Children are built from every input-variable container whose request is listed,
                // not from the deduplicated list, so a request shared by two containers yields two
                // children.
                foreach (DcaCurveContainer container in containers)
                {
                    if (!this.requestList.Contains(container?.Request))
                    {
                        continue;
                    }
                    this.ChildMenuItems.Add(
                        new LassoPointsChildMenuItem(chartViewModel, container.Request.DisplayTitle, container) {Tag = container.Request});
                }
            }
        }
    }
}
