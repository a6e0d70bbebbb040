/*
 * Builds and refreshes a filled area series for one curve, drawn straight between points from a
 * single value path. A new AreaSeries gets the axes, title, curve Tag and path. A reused one has
 * the same five values reset, leaves historyList and gets anchored category labels.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public class LineFill : OfmCategoryChartType
    {
        public override System.Type SeriesType => typeof(AreaSeries);

        public override string ToString()
        {
            return "LineFill";
        }

        public override Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            // fragmentSeries and chartType are ignored; the value comes only from the path joining
            // Name and Id, such as Property[Oil7] for Oil with Id 7.
            var series = new AreaSeries { XAxis = xAxis, YAxis = yAxis, Title = curve.DisplayTitle, ValueMemberPath = "Property[" + curve.Name + curve.Id + "]", Tag = curve };
            AddHorizontalAnchoredCategorySeriesLabels(curve, series);
            return series;
        }

        public override void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList)
        {
            // Only an AreaSeries is updated and removed from historyList; other series pass
            // through unchanged.
            if (series is AreaSeries areaSeries)
            {
                areaSeries.XAxis = xAxis;
                areaSeries.YAxis = yAxis;
                areaSeries.Title = curve.DisplayTitle;
                areaSeries.Tag = curve;
                areaSeries.ValueMemberPath = "Property[" + curve.Name + curve.Id + "]";
                historyList.Remove(areaSeries);

                AddHorizontalAnchoredCategorySeriesLabels(curve, areaSeries);
            }
        }
    }
}
