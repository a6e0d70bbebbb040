/*
 * Child menu entry that clears every point exclusion on the historical curve of one
 * DcaCurveContainer and rebuilds the series with all points included. It acts only when the
 * command parameter is the same DcaRequest as the container's, the container is an input-variable
 * container with curve items, and the chart's parent is a DcaViewModel; otherwise nothing happens.
 * Title and Tag come from the constructor.
 */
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
    public class IncludeAllPointsChildMenuItem : MenuItemViewModel
    {
        private string MyTitle { get; }

        public override string Title => this.MyTitle;

        public IncludeAllPointsChildMenuItem(MultiChartViewModel chartViewModel, string menuTitle, DcaCurveContainer container) : base(chartViewModel)
        {
            this.Command = new RelayCommand(p =>
            {
                if (!(p is DcaRequest request) ||
                    !(chartViewModel.Parent is DcaViewModel dcaViewModel))
                {
                    return;
                }

                if (container?.Request == null)
                {
                    return;
                }

                if (container.Request != request)
                {
                    return;
                }

                if (container.ContainerType != CurveContainerType.InputVariable)
                {
                    return;
                }

                if (container.HistoricalCurve?.CurveItems == null)
                {
                    return;
                }

                foreach (ScatterSeriesItem item in container.HistoricalCurve.CurveItems)
                {
                    if (item.IsExcluded)
                    {
                        item.IsExcluded = false;
                    }
                }

                // After the loop every flag is false, so the recorded list holds one false value
                // per curve item; for example, five items give five false values. It is appended
                // as an ExcludedPointsUpdate, and the update list is reassigned with the result of
                // Add.
                var excludedList = container.HistoricalCurve.CurveItems.Select(x => x.IsExcluded).ToList();

                container.DcaSummaryResult.ForecastUpdates =
                    container.DcaSummaryResult.ForecastUpdates.Add(new ForecastUpdate.ExcludedPointsUpdate(container, excludedList));

                // ForceIncludeAllPoints is set only for the duration of the rebuild and then
                // cleared. The plan's filter type is then set to automatic before the legend is
                // refreshed.
                container.ForceIncludeAllPoints = true;

                dcaViewModel.RebuildSeriesData(dcaViewModel.MultiChartViewModels, true, true);

                container.ForceIncludeAllPoints = false;
                container.Template.SelectedPlan.FilterType = Velroren.Production.Ofm.Api.Dca.DataFilterType.AutomaticFilter;
                dcaViewModel.UpdateForecastLegend();

            });

            this.MyTitle = menuTitle;
            this.Tag = container;
        }
    }
}
