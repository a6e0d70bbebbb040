/*
 * Builds and refreshes a plain line series that draws one curve from a single value path.
 * GetNewSeries creates the series bound to the given axes. SetupExistingSeries rebinds a reused
 * LineSeries to the given axes, title, curve and value path, removes it from historyList, then
 * adds anchored category labels.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    public class Line : OfmCategoryChartType
    {
        public override System.Type SeriesType => typeof(Infragistics.Controls.Charts.LineSeries);

        public override string ToString()
        {
            return "Line";
        }

        public override Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            // The path keys the data indexer by Name then Id, so Name Oil with Id 7 reads
            // Property[Oil7]; fragmentSeries and chartType go unused.
            var series = new Infragistics.Controls.Charts.LineSeries { XAxis = xAxis, YAxis = yAxis, Title = curve.DisplayTitle, ValueMemberPath = "Property[" + curve.Name + curve.Id + "]", Tag = curve };
            AddHorizontalAnchoredCategorySeriesLabels(curve, series);
            return series;
        }

        public override void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList)
        {
            // Any other series type is skipped and left in historyList.
            if (series is Infragistics.Controls.Charts.LineSeries line)
            {
                line.XAxis = xAxis;
                line.YAxis = yAxis;
                line.Title = curve.DisplayTitle;
                line.Tag = curve;
                line.ValueMemberPath = "Property[" + curve.Name + curve.Id + "]";
                historyList.Remove(line);
                AddHorizontalAnchoredCategorySeriesLabels(curve, line);
            }
        }
    }
}
