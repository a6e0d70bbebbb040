using System;
using System.Linq;
using System.Windows;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.BarChart.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.BarSeries;
using Velroren.Production.Ofm.Common;

namespace Velroren.Production.Ofm.Charts.BarChart.Utilities
{
    /// <summary>
    /// A helper class to several operations based on the barchart
    /// </summary>
    public static class BarChartHelper
    {
        /// <summary>
        /// Rebuild the Y-axis list of the chart.
        /// </summary>
        /// <param name="viewModel"></param>
        /// <remarks>This is being called by the event handler depending on the operation made on the model.
        /// The axises are not recalculated, only add or delete. 
        /// Depending on what the axises are required to change, the whole logic will have to change.</remarks>
        public static void RebuildBarEditorVariableList(this BarChartEditorViewModel viewModel)
        {
            var barchart = viewModel.OfmModel;
            if (barchart == null)
            {
                return;
            }

            OfmList<OfmYAxis> axisList = new OfmList<OfmYAxis>();

            // Axes with no curve containers are dropped from the model.
            foreach (YAxisViewModel yAxisViewModel in viewModel.YAxes)
            {
                if (yAxisViewModel.CurveContainers.Count > 0)
                {
                    axisList.Add(yAxisViewModel.OfmModel);
                }
            }

            // A hidden "Bar" axis is always appended last, so the list is never empty, even when
            // no axis has curves.
            var barYAxisqCVariable = new OfmYAxis("Bar") { IsVisible = false };
            axisList.Add(barYAxisqCVariable);

            barchart.YAxes = axisList;

            // Snapshot taken before Clear so existing view models can be reused for model axes
            // they already wrap. This keeps references stable for the chart's Tag lookups.
            var YAxes = viewModel.YAxes.ToList();

            viewModel.YAxes.Clear();

            foreach (var axis in axisList)
            {
                // Matching is by model reference, so the new "Bar" axis always gets a fresh view
                // model.
                var yaxisViewModel = YAxes.FirstOrDefault(x => x.OfmModel == axis) as YAxisViewModel ??
                                     new YAxisViewModel(BarChartAnalysis.ViewModelFactory, axis as OfmYAxis);
                viewModel.YAxes.Add(yaxisViewModel);
            }
        }

        /// <summary>
        /// Gets the y axis viewmodel.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <returns></returns>
        public static YAxisViewModel GetYAxisViewModel(this Series series)
        {
            var ofmStackedColumnSeries = series as OfmStackedColumnSeries;
            if (ofmStackedColumnSeries != null)
            {
                return ofmStackedColumnSeries.YAxis.Tag as YAxisViewModel;
            }

            var horizontalAnchoredCategorySeries = series as HorizontalAnchoredCategorySeries;
            if (horizontalAnchoredCategorySeries != null)
            {
                return horizontalAnchoredCategorySeries.YAxis.Tag as YAxisViewModel;
            }

            // Returns null for any series that is not one of the three handled kinds.
            return (series as HorizontalStackedSeriesBase)?.YAxis.Tag as YAxisViewModel;
        }

        /// <summary>
        /// Gets the y axis.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <returns></returns>
        public static NumericYAxis GetYAxis(this Series series)
        {
            var ofmStackedColumnSeries = series as OfmStackedColumnSeries;
            var horizontalAnchoredCategorySeries = series as HorizontalAnchoredCategorySeries;
            var horizontalStackedSeriesBaseSeries = series as HorizontalStackedSeriesBase;
            // The first non-null axis wins: OfmStackedColumnSeries first, then anchored, then
            // stacked series.
            return ofmStackedColumnSeries?.YAxis ?? (horizontalAnchoredCategorySeries?.YAxis ?? horizontalStackedSeriesBaseSeries?.YAxis);
        }

        /// <summary>
        /// Determines whether this chart type can be stacked.
        /// </summary>
        /// <param name="chartType">Type of the chart.</param>
        /// <returns>
        /// <c>true</c> if this chart type can be stacked; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanBeStacked(this string chartType)
        {
            // A null or blank chart type counts as stackable.
            if (string.IsNullOrWhiteSpace(chartType))
            {
                return true;
            }

            ////Stacking of Bar Chart Step Line, Step Line Fill and Points is currently disabled.
            if (chartType == "StepLine")
            {
                return false;
            }

            if (chartType == "StepLineFill")
            {
                return false;
            }

            if (chartType == "Waterfall")
            {
                return false;
            }

            if (chartType == "Points")
            {
                return false;
            }

            return true;
        }
    }
}
