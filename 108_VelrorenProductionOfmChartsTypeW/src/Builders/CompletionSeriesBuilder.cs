/*
 * Keeps one ScatterLineSeries per curve Id on a XamDataChart and reconciles the chart's series
 * with the curves a TypePelriTecModel currently holds. UpdateScatterLineSeries snapshots the
 * chart's series and then goes through each curve group in turn. For each curve it gets or creates
 * a series, sets its draw order and, for Arps and cumulative curves, binds its visibility to the
 * view model's toggles. Each series claimed in the pass is struck from the snapshot, and whatever
 * is left is removed from the chart and from the Id cache.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Infragistics.Controls.Charts;

using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Common.Converters;

namespace Velroren.Production.Ofm.Charts.TypeWell.Builders
{
    public class CompletionSeriesBuilder
    {
        /// <summary>
        /// Maps a curve Id to the series drawn for it, so repeated updates reuse series instead of
        /// adding duplicates; entries are evicted when their series leaves the chart.
        /// </summary>
        private readonly Dictionary<string, ScatterLineSeries> SeriesDictionary;

        public CompletionSeriesBuilder()
        {
            SeriesDictionary = new Dictionary<string, ScatterLineSeries>();
        }

        public void UpdateSeries(XamDataChart dataChart, TypePelriTecModel viewModel)
        {
            UpdateScatterLineSeries(dataChart, viewModel);
        }

        public void UpdateScatterLineSeries(XamDataChart dataChart, TypePelriTecModel viewModel)
        {
            // Without a numeric X axis no series can be placed, so the chart is left as it is,
            // stale series included.
            var xAxis = dataChart.Axes.OfType<NumericXAxis>().FirstOrDefault();

            if (xAxis == null)
            {
                return;
            }

            // Snapshot of every series on the chart now; any series not claimed below, including
            // ones this builder did not create, is removed at the end.
            List<Series> seriesList = dataChart.Series.ToList();

            foreach (TypeCurveViewModel curve in viewModel.Curves)
            {
                if (curve.Id == null)
                {
                    continue;
                }

                ScatterLineSeries lineSeries = GetScatterLineSeries(dataChart, curve, viewModel.YAxisViewModel);
                // Z order by group is plain curves 0, count curve 50, cumulative 90, type-well 100
                // and Arps 110, so Arps lines sort above the rest by Panel.ZIndex.
                Panel.SetZIndex(lineSeries, 0);
                seriesList.Remove(lineSeries);
            }

            foreach (TypeCurveViewModel curve in viewModel.TypeWellCurves)
            {
                if (curve.Id == null)
                {
                    continue;
                }

                ScatterLineSeries lineSeries = GetScatterLineSeries(dataChart, curve, viewModel.YAxisViewModel);
                Panel.SetZIndex(lineSeries, 100);
                seriesList.Remove(lineSeries);
            }

            foreach (TypeCurveViewModel curve in viewModel.ArpsCurves)
            {
                if (curve.Id == null)
                {
                    continue;
                }

                ScatterLineSeries lineSeries = GetScatterLineSeries(dataChart, curve, viewModel.YAxisViewModel);
                BindToTypeWellCurves(viewModel, curve, lineSeries);
                Panel.SetZIndex(lineSeries, 110);
                seriesList.Remove(lineSeries);
            }

            foreach (TypeCurveViewModel curve in viewModel.CumulativeCurves)
            {
                if (curve.Id == null)
                {
                    continue;
                }

                // Cumulative curves go on the third Y axis view model and the count curve on the
                // second; every other group uses the first.
                ScatterLineSeries lineSeries = GetScatterLineSeries(dataChart, curve, viewModel.YAxisViewModel3);
                BindToTypeWellCurves(viewModel, curve, lineSeries);
                Panel.SetZIndex(lineSeries, 90);
                seriesList.Remove(lineSeries);
            }

            {
                ScatterLineSeries lineSeries = GetScatterLineSeries(dataChart, viewModel.TypeWellCountCurve, viewModel.YAxisViewModel2);
                Panel.SetZIndex(lineSeries, 50);
                seriesList.Remove(lineSeries);
            }

            // Anything still here was not claimed this pass. For example, a curve dropped from
            // viewModel.Curves leaves its series here, so that series is removed and its Id
            // evicted, and a later return of that Id builds a fresh series. A series without a
            // TypeCurveViewModel Tag is only removed from the chart.
            foreach (Series w in seriesList)
            {
                dataChart.Series.Remove(w);
                TypeCurveViewModel justRemoved = ((FrameworkElement)w).Tag as TypeCurveViewModel;

                if (justRemoved != null)
                {
                    SeriesDictionary.Remove(justRemoved.Id);
                }
            }
        }

        /// <summary>
        /// Chooses one Show flag by the first substring found in the Id, checked in the order P10,
        /// P50, P90, PEv, PAvg, and binds the series' Visibility to it through
        /// BoolToVisibilityConverter. An Id containing both P10 and P50 binds to ShowP10 only, PEv
        /// maps to ShowEcv, and an Id with none of these keeps its current visibility.
        /// </summary>
        private static void BindToTypeWellCurves(INotifyPropertyChanged viewModel, TypeCurveViewModel curve, FrameworkElement series)
        {
            if (curve.Id.Contains("P10"))
            {
                var showP10Binding = new Binding("ShowP10") { Source = viewModel, Converter = new BoolToVisibilityConverter() };
                series.SetBinding(UIElement.VisibilityProperty, showP10Binding);
            }
            else if (curve.Id.Contains("P50"))
            {
                var showP50Binding = new Binding("ShowP50") { Source = viewModel, Converter = new BoolToVisibilityConverter() };
                series.SetBinding(UIElement.VisibilityProperty, showP50Binding);
            }
            else if (curve.Id.Contains("P90"))
            {
                var showP90Binding = new Binding("ShowP90") { Source = viewModel, Converter = new BoolToVisibilityConverter() };
                series.SetBinding(UIElement.VisibilityProperty, showP90Binding);
            }
            else if (curve.Id.Contains("PEv"))
            {
                var showPEvBinding = new Binding("ShowEcv") { Source = viewModel, Converter = new BoolToVisibilityConverter() };
                series.SetBinding(UIElement.VisibilityProperty, showPEvBinding);
            }
            else if (curve.Id.Contains("PAvg"))
            {
                var showPositiveNegativeBinding = new Binding("ShowAvg") { Source = viewModel, Converter = new BoolToVisibilityConverter() };
                series.SetBinding(UIElement.VisibilityProperty, showPositiveNegativeBinding);
            }
        }

        /// <summary>
        /// Returns the cached series for curve.Id or builds a new one. A new series uses the first
        /// numeric X axis, the Y axis whose Tag equals yAxisViewModel (null if none matches), and
        /// the XValue and YValue members, and is added to both the cache and the chart. Axes are
        /// set only at creation, so a cached series keeps its first Y axis. The Tag is kept
        /// pointing at the current curve because UpdateScatterLineSeries reads the Id from it when
        /// removing.
        /// </summary>
        private ScatterLineSeries GetScatterLineSeries(XamDataChart dataChart, TypeCurveViewModel curve, INotifyPropertyChanged yAxisViewModel)
        {
            ScatterLineSeries newSeries;
            if (!SeriesDictionary.TryGetValue(curve.Id, out newSeries))
            {
                var lineSeries = new ScatterLineSeries
                {
                    XAxis = dataChart.Axes.OfType<NumericXAxis>().FirstOrDefault(),
                    YAxis = dataChart.Axes.OfType<NumericYAxis>().FirstOrDefault(x => Equals(x.Tag, yAxisViewModel)),
                    XMemberPath = "XValue",
                    YMemberPath = "YValue"
                };

                newSeries = lineSeries;
                SeriesDictionary.Add(curve.Id, newSeries);
                dataChart.Series.Add(newSeries);
            }

            if (newSeries.Tag != curve)
            {
                newSeries.Tag = curve;
            }

            return newSeries;
        }
    }
}
