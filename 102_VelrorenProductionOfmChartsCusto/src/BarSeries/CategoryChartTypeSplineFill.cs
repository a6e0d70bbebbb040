/*
 * Builds and refreshes Infragistics spline chart series for a curve. One type draws a filled
 * spline bound to a single value path, and three draw stacked splines (filled area, unfilled line
 * and 100 percent area) built from fragment series. Each type creates a series in GetNewSeries. In
 * SetupExistingSeries it rebinds a reused series to the given axes, title and curve, then removes
 * it from historyList. The stacked types replace their fragments only when the curve's container
 * on the y axis is found and SplitChanged reports a different split category, and they call
 * RecordSplit after each replacement.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.BarSeries
{
    /// <summary>
    /// Filled spline for one curve; the fragmentSeries and chartType arguments in the base
    /// signatures are ignored by this type.
    /// </summary>
    public class SplineFill : OfmCategoryChartType
    {
        public override System.Type SeriesType => typeof(SplineAreaSeries);

        public override string ToString()
        {
            return "SplineFill";
        }

        public override Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            // The value path keys the data indexer by the curve's Name followed directly by its
            // Id, so a curve named Oil with Id 7 reads Property[Oil7]; Tag keeps the curve on the
            // series.
            var series = new SplineAreaSeries { XAxis = xAxis, YAxis = yAxis, Title = curve.DisplayTitle, ValueMemberPath = "Property[" + curve.Name + curve.Id + "]", Tag = curve };
            AddHorizontalAnchoredCategorySeriesLabels(curve, series);
            return series;
        }
        public override void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList)
        {
            // A series of another type falls through untouched and stays in historyList, since
            // only a matched series is removed.
            if (series is SplineAreaSeries splineAreaSeries)
            {
                splineAreaSeries.XAxis = xAxis;
                splineAreaSeries.YAxis = yAxis;
                splineAreaSeries.Title = curve.DisplayTitle;
                splineAreaSeries.Tag = curve;
                // The path is rebuilt from the current Name and Id, so a renamed curve rebinds the
                // reused series to its new data key.
                splineAreaSeries.ValueMemberPath = "Property[" + curve.Name + curve.Id + "]";

                AddHorizontalAnchoredCategorySeriesLabels(curve, splineAreaSeries);

                // List.Remove returns false without throwing when the series is absent, so a
                // series not held in historyList does no harm here.
                historyList.Remove(splineAreaSeries);
            }
        }
    }

    /// <summary>
    /// Stacked filled spline whose areas come from the fragment series rather than from a single
    /// value path.
    /// </summary>
    public class SplineFillStacked : OfmCategoryChartType
    {
        public override System.Type SeriesType => typeof(StackedSplineAreaSeries);
        public override string ToString()
        {
            return "SplineFillStacked";
        }

        /// <summary>
        /// No split is recorded here, so the first SetupExistingSeries call on this series compares
        /// against whatever SplitChanged treats as no record.
        /// </summary>
        public override Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            var series = new StackedSplineAreaSeries { XAxis = xAxis, YAxis = yAxis, Title = curve.DisplayTitle, Tag = curve };
            // Fragments are added in the collection's order, which sets their stacking order; an
            // empty collection yields a series with no fragments.
            foreach (var fragment in fragmentSeries)
            {
                series.Series.Add(fragment);
            }
            AddHorizontalStackedSeriesBaseLabels(curve, series);
            return series;
        }
        public override void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis,
            ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList)
        {
            if (series is StackedSplineAreaSeries stackedSplineAreaSeries)
            {
                // Axes, title and Tag are reset on every call, even when the fragments are kept.
                stackedSplineAreaSeries.XAxis = xAxis;
                stackedSplineAreaSeries.YAxis = yAxis;
                stackedSplineAreaSeries.Title = curve.DisplayTitle;
                stackedSplineAreaSeries.Tag = curve;
               
                bool reinitiliseSeries = false;

                // Takes the first container on the y axis's view model whose Curves hold this
                // curve under ==; if Tag is null or not an IYAxisViewModel, the whole chain yields
                // null and no rebuild can happen.
                var container = (yAxis.Tag as Charts.Common.Interfaces.IYAxisViewModel)?.CurveContainers
                    .OfType<CurveContainerViewModel>()
                    .FirstOrDefault(c => c.Curves.Any(x => x == curve));
                if (container != null)
                {
                    // Equals handles nulls, so a null split category matches a recorded null split
                    // and causes no rebuild.
                    reinitiliseSeries = SplitChanged(series, container.SplitByCategory);
                }

                // Without a found container, the existing fragments are kept even if
                // fragmentSeries has changed.
                if (reinitiliseSeries)
                {
                    // Clearing first keeps old fragments from stacking with the new ones; two old
                    // and three new fragments give three, not five.
                    stackedSplineAreaSeries.Series.Clear();
                    foreach (var fragment in fragmentSeries)
                    {
                        stackedSplineAreaSeries.Series.Add(fragment);
                    }
                    // container is non-null here, because reinitiliseSeries can become true only
                    // inside the container check.
                    RecordSplit(series, container.SplitByCategory);
                }

              
                AddHorizontalStackedSeriesBaseLabels(curve, stackedSplineAreaSeries);
               
                historyList.Remove(series);
            }
        }
    }


    /// <summary>
    /// Stacked spline lines without fill, using the same fragment building and the same
    /// split-driven rebuild as the filled stacked type.
    /// </summary>
    public class SplineStacked : OfmCategoryChartType
    {
        public override System.Type SeriesType => typeof(StackedSplineSeries);
        public override string ToString()
        {
            return "SplineStacked";
        }

        public override Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            var series = new StackedSplineSeries { XAxis = xAxis, YAxis = yAxis, Title = curve.DisplayTitle, Tag = curve };
            foreach (var fragment in fragmentSeries)
            {
                series.Series.Add(fragment);
            }
            AddHorizontalStackedSeriesBaseLabels(curve, series);
            return series;
        }

        public override void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis,
            ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList)
        {
            if (series is StackedSplineSeries stackedSplineSeries)
            {
                stackedSplineSeries.XAxis = xAxis;
                stackedSplineSeries.YAxis = yAxis;
                stackedSplineSeries.Title = curve.DisplayTitle;
                stackedSplineSeries.Tag = curve;


                bool reinitiliseSeries = false;

                // A missing or foreign y-axis Tag, or no container holding this curve, leaves
                // reinitiliseSeries false.
                var container = (yAxis.Tag as Charts.Common.Interfaces.IYAxisViewModel)?.CurveContainers
                    .OfType<CurveContainerViewModel>()
                    .FirstOrDefault(c => c.Curves.Any(x => x == curve));
                if (container != null)
                {
                    // A rebuild happens only when the split category differs from the one recorded
                    // for this series; with both null, Equals is true.
                    reinitiliseSeries = SplitChanged(series, container.SplitByCategory);
                }

                if (reinitiliseSeries)
                {
                    stackedSplineSeries.Series.Clear();
                    foreach (var fragment in fragmentSeries)
                    {
                        stackedSplineSeries.Series.Add(fragment);
                    }
                    // The split is recorded only after a rebuild, so unchanged categories skip the
                    // fragment work next time.
                    RecordSplit(series, container.SplitByCategory);
                }
               
                AddHorizontalStackedSeriesBaseLabels(curve, stackedSplineSeries);             
                
                historyList.Remove(series);
            }
        }
    }

    /// <summary>
    /// Stacked spline areas drawn as shares of each category's total, so every category fills to
    /// 100 percent; building and rebuilding match the other stacked types.
    /// </summary>
    public class SplinePercent : OfmCategoryChartType
    {
        public override System.Type SeriesType => typeof(Stacked100SplineAreaSeries); public override string ToString()
        {
            return "SplinePercent";
        }

        public override Series GetNewSeries(CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, OfmCategoryChartType chartType)
        {
            var series = new Stacked100SplineAreaSeries { XAxis = xAxis, YAxis = yAxis, Title = curve.DisplayTitle, Tag = curve };
            foreach (var fragment in fragmentSeries)
            {
                series.Series.Add(fragment);
            }
            AddHorizontalStackedSeriesBaseLabels(curve, series);
            return series;
        }
        public override void SetupExistingSeries(Series series, CurveViewModel curve, NumericYAxis yAxis, CategoryXAxis xAxis, ObservableCollection<StackedFragmentSeries> fragmentSeries, List<Series> historyList)
        {
            if (series is Stacked100SplineAreaSeries stacked100SplineAreaSeries)
            {
                stacked100SplineAreaSeries.XAxis = xAxis;
                stacked100SplineAreaSeries.YAxis = yAxis;
                stacked100SplineAreaSeries.Title = curve.DisplayTitle;
                stacked100SplineAreaSeries.Tag = curve;
                
                bool reinitiliseSeries = false;

                // The container search runs on every setup call, even when the split turns out
                // unchanged and nothing is rebuilt.
                var container = (yAxis.Tag as Charts.Common.Interfaces.IYAxisViewModel)?.CurveContainers
                    .OfType<CurveContainerViewModel>()
                    .FirstOrDefault(c => c.Curves.Any(x => x == curve));
                if (container != null)
                {
                    reinitiliseSeries = SplitChanged(series, container.SplitByCategory);
                }

                if (reinitiliseSeries)
                {
                    // Fragments are replaced wholesale; none are matched or reused one by one.
                    stacked100SplineAreaSeries.Series.Clear();
                    foreach (var fragment in fragmentSeries)
                    {
                        stacked100SplineAreaSeries.Series.Add(fragment);
                    }
                    // The recorded split follows the last rebuild, so it changes only when the
                    // fragments are replaced.
                    RecordSplit(series, container.SplitByCategory);
                }


                // Base labels are applied again on every call, whether or not the fragments were
                // replaced.
                AddHorizontalStackedSeriesBaseLabels(curve, stacked100SplineAreaSeries);
                historyList.Remove(series);
            }
        }
    }
}
