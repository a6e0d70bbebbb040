/*
 * Builds and refreshes a 100%-stacked area series for one curve, as one of the chart types that
 * OfmCategoryChartTypeEnum hands out. GetNewSeries creates a fresh Stacked100AreaSeries on the
 * given axes, with the curve as its Tag and the caller's fragment series as its parts.
 * SetupExistingSeries rebinds a series already on the chart and rebuilds its fragments only when
 * the split category of the curve's container has changed, then takes it out of the caller's
 * history list. Both paths finish with the base class's horizontal stacked label step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public class LineFillPercent : OfmCategoryChartType
    {
        public override Type SeriesType => typeof(Stacked100AreaSeries);

        /// <summary>
        /// GetChartType matches on this string, so changing it changes which stored name selects
        /// this type.
        /// </summary>
        public override string ToString()
        {
            return "LineFillPercent";
        }

        public override Infragistics.Controls.Charts.Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            var newSeries = new Stacked100AreaSeries
            {
                XAxis = xAxis,
                YAxis = yAxis,
                Title = curve.DisplayTitle,
                Tag = curve,
            };

            // Fragments keep the order of the caller's collection, and an empty collection leaves
            // the series with no parts.
            foreach (var stackedFragmentSeries in fragmentSeries)
            {
                newSeries.Series.Add(stackedFragmentSeries);
            }

            AddHorizontalStackedSeriesBaseLabels(curve, newSeries);


            return newSeries;
        }

        public override void SetupExistingSeries(Infragistics.Controls.Charts.Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Infragistics.Controls.Charts.Series> historyList)
        {
            // A series of any other type is neither updated nor removed from historyList.
            if (series is Stacked100AreaSeries stacked100AreaSeries)
            {
                stacked100AreaSeries.XAxis = xAxis;
                stacked100AreaSeries.YAxis = yAxis;
                stacked100AreaSeries.Title = curve.DisplayTitle;
                stacked100AreaSeries.Tag = curve;

                var curveContainerHasChanged = false;
                // If the axis Tag is not an IYAxisViewModel, the container lookup below yields
                // null and the existing fragments are kept.
                var yAxisViewModel = yAxis.Tag as Charts.Common.Interfaces.IYAxisViewModel;

                // Is SplitBy the same as before ?

                //Remove series if SplitByCategory is changed
                var curveContainerViewModel = yAxisViewModel?.CurveContainers.OfType<CurveContainerViewModel>()
                    .FirstOrDefault(c => c.Curves.Any(x => x == curve));

                // Only the first container holding this exact curve instance is consulted, and
                // with none the flag stays false.
                if (curveContainerViewModel != null)
                    curveContainerHasChanged = SplitChanged(stacked100AreaSeries, curveContainerViewModel.SplitByCategory);

                if (curveContainerHasChanged)
                {
                    // Clearing first stops the old fragments from stacking alongside the new ones.
                    stacked100AreaSeries.Series.Clear();
                    foreach (var stackedFragmentSeries in fragmentSeries)
                    {
                        stacked100AreaSeries.Series.Add(stackedFragmentSeries);
                    }

                    // This runs only after the fragments have been replaced, with the same
                    // category that SplitChanged was just given.
                    RecordSplit(stacked100AreaSeries, curveContainerViewModel.SplitByCategory);
                }

                AddHorizontalStackedSeriesBaseLabels(curve, stacked100AreaSeries);

                // Only a series that passed the type check above leaves the caller's list.
                historyList.Remove(stacked100AreaSeries);
            }
        }
    }
}
