/*
 * Builds and refreshes an unfilled spline series for one curve, bound through a single value path.
 * GetNewSeries sets the axes, title, curve Tag and path and adds anchored category labels.
 * SetupExistingSeries resets those values on a reused SplineSeries, adds the labels and removes
 * the series from historyList.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public class Spline : OfmCategoryChartType
    {
        public override System.Type SeriesType => typeof(SplineSeries);
        public override string ToString()
        {
            return "Spline";
        }

        public override Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            // Because the path joins Name and Id with nothing between them, a curve Oil with Id 7
            // binds to Property[Oil7]; the fragment arguments are unused.
            var series = new SplineSeries { XAxis = xAxis, YAxis = yAxis, Title = curve.DisplayTitle, ValueMemberPath = "Property[" + curve.Name + curve.Id + "]", Tag = curve };
            AddHorizontalAnchoredCategorySeriesLabels(curve, series);
            return series;
        }
        public override void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList)
        {
            // A series of any other type is neither updated nor removed from historyList.
            if (series is SplineSeries splineSeries)
            {
                splineSeries.XAxis = xAxis;
                splineSeries.YAxis = yAxis;
                splineSeries.Title = curve.DisplayTitle;
                splineSeries.Tag = curve;
                splineSeries.ValueMemberPath = "Property[" + curve.Name + curve.Id + "]";

                AddHorizontalAnchoredCategorySeriesLabels(curve, splineSeries);

                historyList.Remove(splineSeries);
            }
        }
    }
}
