/*
 * Builds and refreshes a stacked area series for one curve, and is chosen through
 * OfmCategoryChartTypeEnum. GetNewSeries creates a StackedAreaSeries bound to the given axes, tags
 * it with the curve and fills it with the caller's fragment series. SetupExistingSeries reapplies
 * the axes, title and Tag to a series already on the chart, replaces its fragments only when the
 * split category of the curve's container differs, and then removes it from historyList. Each path
 * ends with the base class's horizontal stacked label step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
   public class LineFillStacked : OfmCategoryChartType
    {
        public override Type SeriesType => typeof(StackedAreaSeries);

        /// <summary>
        /// GetChartType looks up chart types by this value, so it must stay unique among them.
        /// </summary>
        public override string ToString()
        {
            return "LineFillStacked";
        }

        public override Infragistics.Controls.Charts.Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            var newSeries = new StackedAreaSeries
            {
                XAxis = xAxis,
                YAxis = yAxis,
                Title = curve.DisplayTitle,
                Tag = curve
            };

            // The caller's fragments become the stack layers in collection order, and none gives
            // an empty stack.
            foreach (var stackedFragmentSeries in fragmentSeries)
            {
                newSeries.Series.Add(stackedFragmentSeries);
            }

            AddHorizontalStackedSeriesBaseLabels(curve, newSeries);

            return newSeries;
        }

        public override void SetupExistingSeries(Infragistics.Controls.Charts.Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Infragistics.Controls.Charts.Series> historyList)
        {
            // Series of other types fall through untouched and stay in historyList.
            if (series is StackedAreaSeries stackedAreaSeries)
            {
                stackedAreaSeries.XAxis = xAxis;
                stackedAreaSeries.YAxis = yAxis;
                stackedAreaSeries.Title = curve.DisplayTitle;
                stackedAreaSeries.Tag = curve;

                var curveContainerHasChanged = false;
                var yAxisViewModel = yAxis.Tag as Charts.Common.Interfaces.IYAxisViewModel;

                // Is SplitBy the same as before ?

                //Remove series if SplitByCategory is changed
                var curveContainerViewModel = yAxisViewModel?.CurveContainers.OfType<CurveContainerViewModel>()
                    .FirstOrDefault(c => c.Curves.Any(x => x == curve));

                // Without a container the split check is skipped, so the fragments already on the
                // series stay as they are.
                if (curveContainerViewModel != null)
                    curveContainerHasChanged = SplitChanged(stackedAreaSeries, curveContainerViewModel.SplitByCategory);

                if (curveContainerHasChanged)
                {
                    // The old layers are removed before the new ones are added, so the two sets
                    // never stack together.
                    stackedAreaSeries.Series.Clear();
                    foreach (var stackedFragmentSeries in fragmentSeries)
                    {
                        stackedAreaSeries.Series.Add(stackedFragmentSeries);
                    }

                    // This is reached only when SplitChanged reported a change, and it receives
                    // that same category.
                    RecordSplit(stackedAreaSeries, curveContainerViewModel.SplitByCategory);
                }

                AddHorizontalStackedSeriesBaseLabels(curve, stackedAreaSeries);

                // The series is reused, so it is taken out of the caller's list.
                historyList.Remove(stackedAreaSeries);
            }
        }
    }
}
