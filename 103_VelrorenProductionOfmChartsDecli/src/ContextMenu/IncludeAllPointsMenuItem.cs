/*
 * Top-level Include All Points entry for a chart, built from the chart's rate containers. The
 * constructor collects the distinct requests that have a forecast template. With none, the item is
 * collapsed and untitled; with one, the request itself becomes the Tag; with several, a child item
 * is added for each container whose request is in the list. The command, given a DcaRequest,
 * re-includes every excluded point on that request's input-variable containers, records the
 * cleared state as a forecast update, rebuilds the series with ForceIncludeAllPoints set, then
 * resets the flags and switches matching templates to the automatic filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using Diag = System.Diagnostics;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
using Velroren.Production.Ofm.Charts.Report;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.ContextMenu
{
    public class IncludeAllPointsMenuItem : MenuItemViewModel
    {
        /// <summary>
        /// Distinct requests with a forecast template, in container order. Its count drives
        /// Visibility and the choice between using the Tag and creating child items.
        /// </summary>
        private readonly List<DcaRequest> requestList;

        private string MyTitle { get; }

        public override string Title => this.MyTitle;

        public override Visibility Visibility => this.requestList.Count == 0 ? Visibility.Collapsed : Visibility.Visible;

        public IncludeAllPointsMenuItem(MultiChartViewModel chartViewModel) : base(chartViewModel)
        {
            // Materialised once and captured by the command, so a click acts on the containers
            // that were present when the menu was built.
            var containers = chartViewModel.ToRateContainers().ToList();

            this.requestList = new List<DcaRequest>();
            foreach (DcaCurveContainer container in containers)
            {
                // Contains keeps duplicates out: three containers that share one request give a
                // single entry.
                if (container?.Request?.ForecastTemplate != null &&
                    !this.requestList.Contains(container.Request))
                {
                    this.requestList.Add(container.Request);
                }
            }

            this.Command = new RelayCommand(p =>
            {
                if (!(p is DcaRequest request) ||
                    !(this.ChartViewModel.Parent is DcaViewModel dcaViewModel))
                {
                    return;
                }

                // All matching containers are prepared first, so the series are rebuilt once for
                // all of them.
                foreach (DcaCurveContainer container in containers)
                {
                    if (container?.Request == null)
                    {
                        continue;
                    }
                    if (container.Request != request)
                    {
                        continue;
                    }
                    if (container.ContainerType != CurveContainerType.InputVariable)
                    {
                        continue;
                    }

                    if (container.HistoricalCurve?.CurveItems != null)
                    {
                        foreach (ScatterSeriesItem item in container.HistoricalCurve.CurveItems)
                        {
                            if (item.IsExcluded)
                            {
                                item.IsExcluded = false;
                            }
                        }

                        var excludedList = container.HistoricalCurve.CurveItems.Select(x => x.IsExcluded).ToList();

                        container.DcaSummaryResult.ForecastUpdates =
                            container.DcaSummaryResult.ForecastUpdates.Add(new ForecastUpdate.ExcludedPointsUpdate(container, excludedList));

                        // The flag is set only on containers whose curve items exist, but the
                        // reset loop below clears it on every container.
                        container.ForceIncludeAllPoints = true;
                    }
                }

                dcaViewModel.RebuildSeriesData(dcaViewModel.MultiChartViewModels, true, true);

                // Resets the flag on every rate container, and the automatic filter only on
                // containers matching the request.
                foreach (DcaCurveContainer container in containers)
                {
                    container.ForceIncludeAllPoints = false;
                    if (container.Request == request)
                    {
                        container.Template.SelectedPlan.FilterType = Velroren.Production.Ofm.Api.Dca.DataFilterType.AutomaticFilter;
                    }
                }

                dcaViewModel.UpdateForecastLegend();
            });

            // With no requests the title stays unset, which matches the collapsed Visibility.
            if (this.requestList.Count == 0)
            {
                return;
            }

            this.MyTitle = "Include All Points";

            if (this.requestList.Count == 1)
            {
                this.Tag = this.requestList[0];
            }
            else
            {
                // Child items are created per container rather than per request, so two containers
                // of one request give two children with the same title.
                foreach (DcaCurveContainer container in containers)
                {
                    if (!this.requestList.Contains(container?.Request))
                    {
                        continue;
                    }
                    // The object initializer overwrites the child's Tag with the request, after
                    // the child's constructor has set it to the container.
                    this.ChildMenuItems.Add(
                        new IncludeAllPointsChildMenuItem(chartViewModel, container.Request.DisplayTitle, container) {Tag = container.Request});
                }
            }
        }
    }
}
