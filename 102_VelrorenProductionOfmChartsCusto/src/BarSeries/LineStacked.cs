/*
 * Builds and refreshes a stacked line series for one curve, and is chosen through
 * OfmCategoryChartTypeEnum. GetNewSeries creates a StackedLineSeries on the given axes, with the
 * curve as its Tag and the caller's fragment series as its lines. SetupExistingSeries updates a
 * series already on the chart, swaps in the new fragments only when the split category of the
 * curve's container changed, and drops the series from historyList. Both paths then apply the base
 * class's horizontal stacked labels.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
   public class LineStacked : OfmCategoryChartType
    {
        public override Type SeriesType => typeof(StackedLineSeries);

        /// <summary>
        /// GetChartType finds this type by this exact string.
        /// </summary>
        public override string ToString()
        {
            return "LineStacked";
        }

        public override Infragistics.Controls.Charts.Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            var newSeries = new StackedLineSeries
            {
                XAxis = xAxis,
                YAxis = yAxis,
                Title = curve.DisplayTitle,
                Tag = curve
            };

            // Each caller fragment becomes one stacked line, in collection order.
            foreach (var stackedFragmentSeries in fragmentSeries)
            {
                newSeries.Series.Add(stackedFragmentSeries);
            }

            AddHorizontalStackedSeriesBaseLabels(curve, newSeries);

            return newSeries;
        }

        public override void SetupExistingSeries(Infragistics.Controls.Charts.Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Infragistics.Controls.Charts.Series> historyList)
        {
            // Only a StackedLineSeries is rebound; any other series is ignored and left in
            // historyList.
            if (series is StackedLineSeries lineSeries)
            {
                lineSeries.XAxis = xAxis;
                lineSeries.YAxis = yAxis;
                lineSeries.Title = curve.DisplayTitle;
                lineSeries.Tag = curve;

                var curveContainerHasChanged = false;

                var yAxisViewModel = yAxis.Tag as Charts.Common.Interfaces.IYAxisViewModel;

                // Is SplitBy the same as before ?

                //Remove series if SplitByCategory is changed
                var curveContainerViewModel = yAxisViewModel?.CurveContainers.OfType<CurveContainerViewModel>()
                    .FirstOrDefault(c => c.Curves.Any(x => x == curve));

                if (curveContainerViewModel != null)
                    curveContainerHasChanged = SplitChanged(lineSeries, curveContainerViewModel.SplitByCategory);

                // With no container the flag stays false, so the current lines are kept.
                if (curveContainerHasChanged)
                {
                    // Clearing first keeps lines from the old split from staying in the stack.
                    lineSeries.Series.Clear();
                    foreach (var stackedFragmentSeries in fragmentSeries)
                    {
                        lineSeries.Series.Add(stackedFragmentSeries);
                    }

                    // This gets the category that SplitChanged just compared, and only after the
                    // rebuild.
                    RecordSplit(lineSeries, curveContainerViewModel.SplitByCategory);
                }

                AddHorizontalStackedSeriesBaseLabels(curve, lineSeries);

                // A matched series is removed from the caller's list after setup.
                historyList.Remove(lineSeries);
            }
        }
    }
}
