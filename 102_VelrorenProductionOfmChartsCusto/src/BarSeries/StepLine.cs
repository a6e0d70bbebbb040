/*
 * Builds and refreshes a step line series for one curve, which holds each value level until the
 * next category and reads through a single value path. New and reused series get the same axes,
 * title, curve Tag and path. A reused StepLineSeries then gets anchored category labels and is
 * removed from historyList.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public class StepLine : OfmCategoryChartType
    {
        public override System.Type SeriesType => typeof(StepLineSeries);

        public override string ToString()
        {
            return "StepLine";
        }

        public override Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            // fragmentSeries and chartType do not affect this single-value series; Name Oil with
            // Id 7 binds to Property[Oil7].
            var series = new StepLineSeries { XAxis = xAxis, YAxis = yAxis, Title = curve.DisplayTitle, ValueMemberPath = "Property[" + curve.Name + curve.Id + "]", Tag = curve };
            AddHorizontalAnchoredCategorySeriesLabels(curve, series);
            return series;
        }

        public override void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList)
        {
            // Series of other types are skipped and stay in historyList.
            if (series is StepLineSeries stepSeries)
            {
                stepSeries.XAxis = xAxis;
                stepSeries.YAxis = yAxis;
                stepSeries.Title = curve.DisplayTitle;
                stepSeries.Tag = curve;
                stepSeries.ValueMemberPath = "Property[" + curve.Name + curve.Id + "]";
                AddHorizontalAnchoredCategorySeriesLabels(curve, stepSeries);
               
                historyList.Remove(stepSeries);
            }
        }
    }
}
