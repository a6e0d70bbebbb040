/*
 * Builds and keeps up to date the series of an Infragistics XamDataChart from two attached
 * properties. Assigning ScatterSeries runs ScatterSeriesChangedCallback, which needs the
 * ScatterYAxisViewModel stored in the Tag of the chart's first NumericYAxis. It first plots the
 * points, as one scatter or bubble series per list plus optional label series and per-entity
 * history lines, and then plots the fit curves. Series are found again through their Tag values,
 * such as "spoints0" or a fit curve's ID, so that later passes reuse them and only swap their
 * ItemsSource; series that get no new data are removed at the end of each pass. Changing
 * IsCrossHairChanged draws, moves or removes the two cross-hair lines, which carry the tags
 * "crosshairX" and "crosshairY".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Infragistics;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.CurveFit;
using Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Converters;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Generators
{
    /// <summary>
    /// Derives from DependencyObject, but every member is static; it only registers and handles the
    /// attached properties that a XamDataChart carries.
    /// </summary>
    public class ScatterSeriesGenerator : DependencyObject
    {
        /// <summary>
        /// The callback runs only when the stored value actually changes, so flipping the flag is
        /// what asks for the cross-hair to be redrawn from the current BubblePlotViewModel.
        /// </summary>
        public static readonly DependencyProperty IsCrossHairChangedProperty =
            DependencyProperty.RegisterAttached("IsCrossHairChanged", typeof (bool), typeof (ScatterSeriesGenerator),
                new PropertyMetadata(false, CrossHairChangedCallBack));
        /// <summary>
        /// Setter
        /// </summary>
        public static void SetIsCrossHairChanged(DependencyObject element, bool value)
        {
            element.SetValue(IsCrossHairChangedProperty, value);
        }

        /// <summary>
        /// Getter
        /// </summary>
        public static bool GetIsCrossHairChanged(DependencyObject element)
        {
            // A null element or an unset property both give false here, because the
            // null-conditional call yields null and the default value is false.
            var isChanged = element?.GetValue(IsCrossHairChangedProperty);
            return isChanged is bool && (bool) isChanged;
        }


        /// <summary>
        /// WPF raises ScatterSeriesChangedCallback only when a different value is assigned, so
        /// changing the items of the same collection instance does not redraw the chart.
        /// </summary>
        public static readonly DependencyProperty ScatterSeriesProperty = DependencyProperty.RegisterAttached(
            "ScatterSeries", typeof (IEnumerable<ScatterSeriesItemList>), typeof (ScatterSeriesGenerator),
            new PropertyMetadata(null, ScatterSeriesChangedCallback));


        public static IEnumerable<ScatterSeriesItemList> GetScatterSeries(DependencyObject obj)
        {
            return (IEnumerable<ScatterSeriesItemList>) obj.GetValue(ScatterSeriesProperty);
        }

        public static void SetScatterSeries(DependencyObject obj, IEnumerable<ScatterSeriesItemList> value)
        {
            obj.SetValue(ScatterSeriesProperty, value);
        }

        internal static void ScatterSeriesChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any target other than a XamDataChart is ignored.
            XamDataChart xmDataChart = d as XamDataChart;

            if (xmDataChart == null)
            {
                return;
            }

            var list = GetScatterSeries(xmDataChart);
            if (list == null)
            {
                return;
            }
            // The snapshot fixes the order of the lists, and each list's position becomes the
            // suffix of its series tags in PlotSeries.
            var scatterSeries = list.ToList<ScatterSeriesItemList>();


            // The area is the width squared. SetRangeValues turns it back into a radius, so a
            // width of 600 gives 360000, a radius of about 338.6 and bubble sizes of about 6.8 to
            // 67.7. Before layout the width is 0, and every size becomes 0.
            double PlotArea = (xmDataChart.ActualWidth * xmDataChart.ActualWidth);

            // Nothing is drawn unless the first NumericYAxis carries a ScatterYAxisViewModel in
            // its Tag; that view model holds the curve, its dimensions and the fit curves.
            var xmAxis = xmDataChart.Axes.OfType<NumericYAxis>().FirstOrDefault();

            ScatterYAxisViewModel yaxisVM = null;
            if (xmAxis != null)
            {
                yaxisVM = xmAxis.Tag as ScatterYAxisViewModel;
            }

            if (yaxisVM == null)
            {
                return;
            }

            // Points are plotted before fit curves, so the fit-curve pass sees the series set that
            // the point pass left behind.
            PlotScatterPoints(scatterSeries, PlotArea, yaxisVM, xmDataChart);

            PlotFitCurves(yaxisVM, xmDataChart, scatterSeries);
        }

        /// <summary>
        /// Runs a clear, reuse and remove cycle. Every ScatterBase series except the cross-hair
        /// lines counts as old. All of them may be emptied when the dimension state changes, and
        /// PlotSeries then gives new data to the ones it reuses. Whatever still has no ItemsSource
        /// at the end is removed. Clearing must come before plotting and removing after it, or
        /// reused series would be dropped.
        /// </summary>
        private static void PlotScatterPoints(List<ScatterSeriesItemList> scatterSeries, double plotArea, ScatterYAxisViewModel yaxisVM, XamDataChart xmDataChart)
        {
            // GetTagString returns "empty" for anything that is not a ScatterLineSeries, so only
            // the two cross-hair lines are left out here.
            var oldSeries = xmDataChart.Series.OfType<ScatterBase>()
                .Where(x => !GetTagString(x).StartsWith("crosshair"))
                .ToList();

            ClearSeriesItemSources(yaxisVM, oldSeries);

            // The lookup is taken before any series is added in this pass, so series created
            // during the loop are not in it.
            Dictionary<string, Series> dict = BuildSeriesLookupDictionary(xmDataChart);

            var index = 0;

            // FindResource throws when the key cannot be found; the "as" casts only guard against
            // a resource of the wrong type.
            var template = xmDataChart.FindResource("LabelTemplate") as DataTemplate;

            var style = xmDataChart.FindResource("ScatterSeriesStyle") as Style;

            // This is the same DataContext that PlotSeries reads as its context; when it is not a
            // BubblePlotViewModel, PlotSeries returns before touching bpvm.
            var bpvm = xmDataChart.DataContext as BubblePlotViewModel;

            BrushCollection brushCollection = null;
            // The brush collection exists only while the color-by variable is valid. PlotSeries
            // sets a FillScale under the same check, so a null collection is never handed to a
            // scale from here.
            if (yaxisVM.Curve.DimensionsViewModel.ColorByVariable.IsValid())
            {
                if (yaxisVM.Curve.DimensionsViewModel.ColorByVariable != null)
                {
                    // The scale's variable color is set from the variable's line color before the
                    // loop below asks the scale for its step colors.
                    yaxisVM.Curve.DimensionsViewModel.ColorScale.VariableColor =
                          yaxisVM.Curve.DimensionsViewModel.ColorByVariable.SeriesLineColor.ToOfmColor();
                }

                brushCollection = new BrushCollection();
                // Each step gets one brush, so a scale with 5 steps
                // yields 5 brushes for the bubble FillScale.
                for (int stepCount = yaxisVM.Curve.DimensionsViewModel.ColorScale.Steps, i = 0; i < stepCount; ++i)
                {
                    var seriesLineColor = yaxisVM.Curve.DimensionsViewModel.ColorScale.GetColor(stepCount, 0.0, i);
                    brushCollection.Add(new SolidColorBrush(seriesLineColor));
                }
            }

            foreach (ScatterSeriesItemList list in scatterSeries)
            {
                // Fills ColorByRangeValue and RadiusRangeValue on the items in place, before any
                // series is bound to them.
                SetRangeValues(list, plotArea, yaxisVM.Curve.DimensionsViewModel, yaxisVM.Curve);

                // With color-by-entity on, each list keeps its own series color; otherwise every
                // list uses the curve's single marker color.
                var markerBrush = yaxisVM.Curve.DimensionsViewModel.IsColorByEntityEnabled
                                      ? list.SeriesColor
                                      : yaxisVM.Curve.MarkerColor;

                PlotSeries(xmDataChart, list, yaxisVM.Curve.DimensionsViewModel, index, yaxisVM.Curve, dict, template,
                    style, bpvm, markerBrush, brushCollection);

                index++;
            }
            RemoveUnusedSeries(xmDataChart, oldSeries);
        }

        /// <summary>
        /// Maps each string Tag to its series. When two series share a tag, the first one in chart
        /// order is kept; series whose Tag is not a string, such as fit curves tagged with their
        /// view model, are left out.
        /// </summary>
        private static Dictionary<string, Series> BuildSeriesLookupDictionary(XamDataChart xmDataChart)
        {
            Dictionary<string, Series> dict = new Dictionary<string, Series>();
            foreach (var series in xmDataChart.Series)
            {
                if (series.Tag is string s)
                {
                    if (!dict.ContainsKey(s))
                    {
                        dict.Add(s, series);
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// When the dimensions state descriptor equals the one recorded on the last pass, nothing
        /// is cleared, so existing series keep their sources and none of them is removed
        /// afterwards. Otherwise every old series is emptied and the new descriptor is recorded for
        /// the next comparison.
        /// </summary>
        private static void ClearSeriesItemSources(ScatterYAxisViewModel yaxisVm, List<ScatterBase> oldSeries)
        {
            if (yaxisVm.LastDimensionsStateDescriptor == yaxisVm.Curve.DimensionsViewModel.StateDescriptor)
            {
                return;
            }
            foreach (var series in oldSeries)
            {
                series.ItemsSource = null;
            }
            yaxisVm.LastDimensionsStateDescriptor = yaxisVm.Curve.DimensionsViewModel.StateDescriptor;
        }

        /// <summary>
        /// Removes only the old series whose ItemsSource is still null, meaning this pass emptied
        /// them and gave them no new data.
        /// </summary>
        private static void RemoveUnusedSeries(XamDataChart xmDataChart, List<ScatterBase> oldSeries)
        {
            foreach (var series in oldSeries)
            {
                if (series.ItemsSource == null)
                {
                    xmDataChart.Series.Remove(series);
                }
            }
        }

        /// <summary>
        /// Every existing CurveFitSeries starts out as a removal candidate. PlotCurveFitSeries
        /// takes each one it reuses out of the list, and whatever is left is removed from the
        /// chart.
        /// </summary>
        private static void PlotFitCurves(ScatterYAxisViewModel yaxisVM, XamDataChart xmDataChart, List<ScatterSeriesItemList> scatterSeries)
        {
            var allfitSeries = xmDataChart.Series.OfType<CurveFitSeries>().ToList();

            foreach (
                CurveFitViewModel sm in yaxisVM.FitCurves.OfType<CurveFitViewModel>())
            {
                PlotCurveFitSeries(xmDataChart, sm, scatterSeries, allfitSeries);
            }

            foreach (var remainingSeries in allfitSeries.ToList())
            {
                xmDataChart.Series.Remove(remainingSeries);
            }
        }

        /// <summary>
        /// Shows or hides two full-length lines. "crosshairX" is the horizontal line at YValue,
        /// running from the x axis minimum to its maximum, and "crosshairY" is the vertical line at
        /// XValue. The lines are created once with bindings and after that only get new points.
        /// </summary>
        private static void CrossHairChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            XamDataChart xmDataChart = d as XamDataChart;
            // The callback does nothing unless the chart's DataContext is a BubblePlotViewModel.
            var bubblePlotViewModel = xmDataChart?.DataContext as BubblePlotViewModel;

            if (bubblePlotViewModel == null)
            {
                return;
            }
            CrossHairViewModel crossHairViewModel = bubblePlotViewModel.CrossHairViewModel;

            if (crossHairViewModel.IsVisible)
            {
                var xAxis = xmDataChart.Axes.FirstOrDefault(x => x is NumericXAxis) as NumericXAxis;
                var yAxis = xmDataChart.Axes.FirstOrDefault(x => x is NumericYAxis) as NumericYAxis;

                // Both numeric axes are needed, because each line's end points come from the other
                // axis's limits.
                if ((xAxis == null) || (yAxis == null))
                {
                    return;
                }

                // A line is drawn or moved only when the value lies strictly inside the axis
                // limits. When it does not, an existing line keeps its previous points.
                if (crossHairViewModel.YValue.Value < yAxis.MaximumValue &&
                    crossHairViewModel.YValue.Value > yAxis.MinimumValue)
                    // the yValue is in between minimum and maximum yAxis value
                {
                    // With an x axis from 0 to 100 and YValue 42, the two points are (0, 42) and
                    // (100, 42), a horizontal line across the whole plot.
                    ScatterSeriesItem source1 = new ScatterSeriesItem()
                    {
                        XValue = (double) xAxis.MinimumValue,
                        YValue = crossHairViewModel.YValue.Value
                    };
                    ScatterSeriesItem source2 = new ScatterSeriesItem()
                    {
                        XValue = (double) xAxis.MaximumValue,
                        YValue = crossHairViewModel.YValue.Value
                    };
                    var bitems = new List<ScatterSeriesItem>
                    {
                        source1,
                        source2
                    };

                    // GetTagString returns a real tag only for a ScatterLineSeries, so only the
                    // cross-hair line series can match here.
                    var hairLine =
                        xmDataChart.Series.FirstOrDefault(x => GetTagString(x) == "crosshairX") as
                            ScatterLineSeries;
                    if (hairLine == null)
                    {
                        hairLine = new ScatterLineSeries()
                        {
                            XAxis = xAxis,
                            YAxis = yAxis,
                            MarkerBrush = Brushes.Transparent,
                            XMemberPath = "XValue",
                            YMemberPath = "YValue",
                            ItemsSource = bitems,
                            Tag = "crosshairX"
                        };

                        // Brush and Thickness are bound to the view model, so later style changes
                        // apply without going through this callback again.
                        Binding binding = new Binding()
                        {
                            Path = new PropertyPath("Brush"),
                            Source = crossHairViewModel
                        };
                        hairLine.SetBinding(Series.BrushProperty, binding);

                        binding = new Binding()
                        {
                            Path = new PropertyPath("Thickness"),
                            Source = crossHairViewModel
                        };
                        hairLine.SetBinding(Series.ThicknessProperty, binding);
                        xmDataChart.Series.Add(hairLine);
                    }
                    else
                    {
                        hairLine.ItemsSource = bitems;
                    }
                }

                if (crossHairViewModel.XValue.Value < xAxis.MaximumValue &&
                    crossHairViewModel.XValue.Value > xAxis.MinimumValue)
                    //the xValue is in between maximum and minimum xAxis value
                {
                    // With a y axis from 10 to 50 and XValue 7, the points are (7, 10) and (7,
                    // 50), a vertical line.
                    ScatterSeriesItem source1 = new ScatterSeriesItem()
                    {
                        XValue = crossHairViewModel.XValue.Value,
                        YValue = (double) yAxis.MinimumValue
                    };
                    ScatterSeriesItem source2 = new ScatterSeriesItem()
                    {
                        XValue = crossHairViewModel.XValue.Value,
                        YValue = (double) yAxis.MaximumValue
                    };
                    var bitems = new List<ScatterSeriesItem>
                    {
                        source1,
                        source2
                    };

                    var hairLine =
                        xmDataChart.Series.FirstOrDefault(x => GetTagString(x) == "crosshairY") as
                            ScatterLineSeries;
                    if (hairLine == null)
                    {
                        hairLine = new ScatterLineSeries()
                        {
                            XAxis = xAxis,
                            YAxis = yAxis,
                            MarkerBrush = Brushes.Transparent,
                            XMemberPath = "XValue",
                            YMemberPath = "YValue",
                            ItemsSource = bitems,
                            Tag = "crosshairY"
                        };

                        Binding binding = new Binding()
                        {
                            Path = new PropertyPath("Brush"),
                            Source = crossHairViewModel
                        };
                        hairLine.SetBinding(Series.BrushProperty, binding);

                        binding = new Binding()
                        {
                            Path = new PropertyPath("Thickness"),
                            Source = crossHairViewModel
                        };
                        hairLine.SetBinding(Series.ThicknessProperty, binding);


                        xmDataChart.Series.Add(hairLine);
                        return;
                    }

                    hairLine.ItemsSource = bitems;
                }
            }
            else
            {
                // When the cross-hair is hidden, both lines are removed from the chart, and the
                // next visible pass creates them again.
                var hairLine =
                    xmDataChart.Series.FirstOrDefault(x => GetTagString(x) == "crosshairX") as
                        ScatterLineSeries;
                if (hairLine != null)
                {
                    xmDataChart.Series.Remove(hairLine);
                }
                hairLine =
                    xmDataChart.Series.FirstOrDefault(x => GetTagString(x) == "crosshairY") as
                        ScatterLineSeries;
                if (hairLine != null)
                {
                    xmDataChart.Series.Remove(hairLine);
                }
            }
        }

        /// <summary>
        /// Looks for a series whose Tag holds a fit curve with the same ID. A new series is added
        /// and the method returns, because it was never in existingSeries. A reused series gets the
        /// current PointList and is taken out of existingSeries, so PlotFitCurves does not remove
        /// it.
        /// </summary>
        internal static void PlotCurveFitSeries(XamDataChart xmDataChart, CurveFitViewModel fitCurve,
            IList<ScatterSeriesItemList> list, List<CurveFitSeries> existingSeries)
        {
            var xAxis = xmDataChart.Axes.FirstOrDefault(x => x is NumericXAxis) as NumericXAxis;
            var yAxis = xmDataChart.Axes.FirstOrDefault(x => x is NumericYAxis) as NumericYAxis;

            var curveFitSeries = GetCurveFitSeriesById(xmDataChart, fitCurve);

            if (curveFitSeries == null)
            {
                curveFitSeries = new CurveFitSeries()
                {
                    XAxis = xAxis,
                    YAxis = yAxis,
                    XMemberPath = "X",
                    YMemberPath = "Y",
                    Title = fitCurve.Label,
                    ItemsSource = fitCurve.PointList,
                    Tag = fitCurve
                };

                xmDataChart.Series.Add(curveFitSeries);
                return;
            }

            curveFitSeries.ItemsSource = fitCurve.PointList;
            existingSeries.Remove(curveFitSeries);
        }

        /// <summary>
        /// The loop stops at the first series whose tagged fit curve has a matching ID; if that
        /// series is not a CurveFitSeries, the result is null.
        /// </summary>
        private static CurveFitSeries GetCurveFitSeriesById(XamDataChart xmDataChart, CurveFitViewModel fitCurve)
        {
            CurveFitSeries curveFitSerie = null;
            foreach (Series series in xmDataChart.Series)
            {
                var curveFit = series.Tag as CurveFitViewModel;
                if (curveFit == null || curveFit.ID != fitCurve.ID) continue;

                curveFitSerie = series as CurveFitSeries;
                break;
            }
            return curveFitSerie;
        }

        /// <summary>
        /// Keeps one of two series sets for the list at position index. A bubble series (tag
        /// "bpoints"+index) is used when size or color by variable is on; a plain scatter series
        /// ("spoints"+index) is used otherwise. Each set may have a label series ("blabels" or
        /// "slabels"). Each branch first removes the other branch's series for the same index, so
        /// switching modes never leaves both sets on the chart.
        /// </summary>
        internal static void PlotSeries(XamDataChart xmDataChart, ScatterSeriesItemList list, DimensionsViewModel dimensions,
            int index, ScatterCurveViewModel vm, Dictionary<string, Series> dict, DataTemplate template, Style style,
            BubblePlotViewModel bpvm, SolidColorBrush markerBrush, BrushCollection brushCollection)
        {
            var xAxis = xmDataChart.Axes.FirstOrDefault(x => x is NumericXAxis) as NumericXAxis;
            var yAxis = xmDataChart.Axes.FirstOrDefault(x => x is NumericYAxis) as NumericYAxis;

            MarkerType out1 = MarkerType.Circle;
            // PointType is parsed without regard to case.
            Enum.TryParse<MarkerType>(list.PointType, true, out out1);

            var context = xmDataChart.DataContext as BubblePlotViewModel;

            if (context == null)
            {
                return;
            }

            if (dimensions.IsSizeByVariableEnabled || dimensions.IsColorByVariableEnabled)
            {
                Series series1;
                // When a tag is missing, TryGetValue leaves series1 null, and the following "as"
                // cast and null check skip the removal.
                dict.TryGetValue("spoints" + index, out series1);
                var sPoints = series1 as ScatterSeries;
                if (sPoints != null)
                {
                    xmDataChart.Series.Remove(sPoints);
                }
                dict.TryGetValue("slabels" + index, out series1);
                var sLabels = series1 as ScatterSeries;
                if (sLabels != null)
                {
                    xmDataChart.Series.Remove(sLabels);
                }

                dict.TryGetValue("bpoints" + index, out series1);
                var bPoints = series1 as BubbleSeries;

                if (bPoints == null)
                {
                    // RadiusMemberPath and FillMemberPath read the values that SetRangeValues
                    // filled in, so bubble size and color follow the sizing and coloring
                    // variables.
                    bPoints = new BubbleSeries()
                    {
                        XAxis = xAxis,
                        YAxis = yAxis,
                        XMemberPath = "XValue",
                        YMemberPath = "YValue",
                        RadiusMemberPath = "RadiusRangeValue",
                        FillMemberPath = "ColorByValue",
                        Title = list.SeriesTitle,
                        ItemsSource = list,
                        Tag = "bpoints" + index
                    };
                    xmDataChart.Series.Add(bPoints);
                }
                else if (!AreScatterSeriesItemsEqual(bPoints.ItemsSource as ScatterSeriesItemList, list))
                {
                    bPoints.ItemsSource = list;
                }

                // Label series are only created or refreshed while labels are shown. If ShowLabels
                // is off during a pass that cleared sources, the label series stays empty and is
                // removed at the end of the pass.
                if (bpvm.ShowLabels)
                {
                    dict.TryGetValue("blabels" + index, out series1);
                    BubbleSeries bLabels = series1 as BubbleSeries;
                    if (bLabels == null)
                    {
                        bLabels = new BubbleSeries()
                        {
                            XAxis = xAxis,
                            YAxis = yAxis,
                            XMemberPath = "XValue",
                            YMemberPath = "YValue",
                            Title = list.SeriesTitle,
                            ItemsSource = list,
                            Tag = "blabels" + index,
                            MarkerTemplate = template
                        };

                        // Visibility is bound to ShowLabels through BoolToVisibilityConverter, so
                        // toggling labels afterwards hides or shows the existing series without a
                        // new pass.
                        var binding = new Binding("ShowLabels")
                        {
                            Source = context,
                            Converter = new BoolToVisibilityConverter()
                        };
                        bLabels.SetBinding(UIElement.VisibilityProperty, binding);

                        xmDataChart.Series.Add(bLabels);
                    }
                    else
                    {
                        bLabels.ItemsSource = list;
                    }
                }


                // An empty title, or one that is not a string, is replaced with "Series".
                if (string.IsNullOrEmpty(bPoints.Title as string))
                {
                    bPoints.Title = "Series";
                }

                // The scale spans this list's own color range and spreads the brushes built in
                // PlotScatterPoints over the ColorByValue values between its minimum and maximum.
                if (list.IsColoredByRange && dimensions.ColorByVariable.IsValid())
                {
                    bPoints.FillScale = new ValueBrushScale()
                    {
                        MaximumValue = list.ColorByValueRange.MaxValue,
                        MinimumValue = list.ColorByValueRange.MinValue,
                        Brushes = brushCollection
                    };
                }

                // The marker brush is replaced only when its color differs, so an unchanged color
                // keeps the existing brush object.
                if (bPoints.MarkerBrush == null || ((SolidColorBrush)bPoints.MarkerBrush).Color != markerBrush.Color)
                {
                    bPoints.MarkerBrush = markerBrush;
                }

                bPoints.MarkerType = out1;
                // Draws or updates the history lines of the entities in this list next to the
                // points series.
                PlotPointHistory(xmDataChart, context, bPoints, list);
            }
            else
            {
                Series series;
                dict.TryGetValue("bpoints" + index, out series);
                var bubbles = series as BubbleSeries;
                if (bubbles != null)
                {
                    xmDataChart.Series.Remove(bubbles);
                }

                dict.TryGetValue("blabels" + index, out series);
                bubbles = series as BubbleSeries;
                if (bubbles != null)
                {
                    xmDataChart.Series.Remove(bubbles);
                }

                dict.TryGetValue("spoints" + index, out series);
                var dataSeries = series as ScatterSeries;

                if (dataSeries == null)
                {
                    dataSeries = new ScatterSeries()
                    {
                        XAxis = xAxis,
                        YAxis = yAxis,
                        XMemberPath = "XValue",
                        YMemberPath = "YValue",
                        Title = list.SeriesTitle,
                        ItemsSource = list,
                        Tag = "spoints" + index,
                        Style = style
                    };
                    xmDataChart.Series.Add(dataSeries);
                }
                else
                {
                    dataSeries.ItemsSource = list;
                }

                if (bpvm.ShowLabels)
                {
                    Series series2;
                    dict.TryGetValue("slabels" + index, out series2);
                    var sLabels = series2 as ScatterSeries;
                    if (sLabels == null)
                    {
                        sLabels = new ScatterSeries()
                        {
                            XAxis = xAxis,
                            YAxis = yAxis,
                            XMemberPath = "XValue",
                            YMemberPath = "YValue",
                            Title = list.SeriesTitle,
                            ItemsSource = list,
                            Tag = "slabels" + index,
                            MarkerTemplate = template
                        };

                        var binding = new Binding("ShowLabels")
                        {
                            Source = context,
                            Converter = new BoolToVisibilityConverter()
                        };
                        sLabels.SetBinding(UIElement.VisibilityProperty, binding);

                        xmDataChart.Series.Add(sLabels);
                    }
                    else if(!AreScatterSeriesItemsEqual(sLabels.ItemsSource as ScatterSeriesItemList, list))
                    {
                        sLabels.ItemsSource = list;
                    }
                }

                if (string.IsNullOrEmpty(dataSeries.Title as string))
                {
                    dataSeries.Title = "Series";
                }
                if (dataSeries.MarkerBrush == null || ((SolidColorBrush)dataSeries.MarkerBrush).Color !=
                    markerBrush.Color)
                {
                    dataSeries.MarkerBrush = markerBrush;
                }

                dataSeries.MarkerType = out1;
                PlotPointHistory(xmDataChart, context, dataSeries, list);
            }
        }

        /// <summary>
        /// Compares position by position using each item's ToItemString, so the same items in a
        /// different order count as different. A null on either side always gives false.
        /// </summary>
        private static bool AreScatterSeriesItemsEqual(ScatterSeriesItemList list1, ScatterSeriesItemList list2)
        {
            if (list1 == null)
            {
                return false;
            }

            if (list2 == null)
            {
                return false;
            }

            if (list1.Count != list2.Count)
            {
                return false;
            }

            for (var i = 0; i < list1.Count; i++)
            {
                if (list1[i].ToItemString() != list2[i].ToItemString())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Draws one ScatterLineSeries per entity, tagged with the entity name, holding that
        /// entity's history from the session. Entities of the list that are not in
        /// EntityHistoryList lose their line. The method returns early when there is no history to
        /// show and no line series to update or remove.
        /// </summary>
        internal static void PlotPointHistory(XamDataChart xmDataChart, BubblePlotViewModel bubblePlotViewModel,
            ScatterBase dataSeries, ScatterSeriesItemList list)
        {
            if (bubblePlotViewModel.EntityHistoryList.Count == 0 &&
                !xmDataChart.Series.OfType<ScatterLineSeries>().Any())
            {
                return;
            }

            // Only the keys are used, as a set of entity names; duplicate names in the history
            // list are added once.
            Dictionary<string, object> filterList = new Dictionary<string, object>();

            foreach (var entity in bubblePlotViewModel.EntityHistoryList)
            {
                var eid = (EntityIdentifier)entity;
                if (!filterList.ContainsKey(eid.EntityName))
                {
                    filterList.Add(eid.EntityName, null);
                }
            }

            Dictionary<string, ScatterLineSeries> historyPlotters = new Dictionary<string, ScatterLineSeries>();

            // Cross-hair lines and untagged lines are indexed as well, under "crosshairX",
            // "crosshairY" or "empty", but they only match an entity with one of those names.
            foreach (var plotter in xmDataChart.Series.OfType<ScatterLineSeries>())
            {
                string key = GetTagString(plotter);
                if (!historyPlotters.ContainsKey(key))
                {
                    historyPlotters.Add(key, plotter);
                }
            }

            var maxIndex = -1;

            foreach (var item in list)
            {
                ScatterLineSeries plotter;
                historyPlotters.TryGetValue(item.Entity.Name, out plotter);

                if (!filterList.ContainsKey(item.Entity.Name))
                {
                    if (plotter != null)
                    {
                        xmDataChart.Series.Remove(plotter);
                    }
                    continue;
                }

                List<ScatterSeriesItem> wellHistory;

                bubblePlotViewModel.Session.HistoryDictionary.TryGetValue(item.Entity.Name, out wellHistory);
                if (wellHistory != null)
                {
                    // The cut-off index is searched for once, in the first history found, and then
                    // reused for every entity. While CurrentDate has not been found, the index
                    // stays -1, the search is tried again on the next entity, and histories are
                    // left whole.
                    if (maxIndex < 0)
                    {
                        maxIndex = wellHistory.FindIndex(h => h.Date == bubblePlotViewModel.CurrentDate);
                    }

                    if (maxIndex >= 0)
                    {
                        // With dates d0 to d5 and CurrentDate equal to d3, FindIndex returns 3 and
                        // Take(4) keeps d0 to d3, so the line ends at the current date.
                        wellHistory = wellHistory.Take(maxIndex + 1).ToList();
                    }
                }

                // An entity without any history still gets a line, with a null ItemsSource.
                if (plotter == null)
                {
                    plotter = new ScatterLineSeries()
                    {
                        XAxis = dataSeries.XAxis,
                        YAxis = dataSeries.YAxis,
                        XMemberPath = "XValue",
                        YMemberPath = "YValue",
                        ItemsSource = wellHistory,
                        MarkerType = MarkerType.Circle,
                        Tag = item.Entity.Name
                    };

                    xmDataChart.Series.Add(plotter);
                }
                else
                {
                    plotter.ItemsSource = wellHistory;
                }
            }
        }

        /// <summary>
        /// Gives the tag of a ScatterLineSeries. Any other object, or a line whose Tag is not a
        /// string, gives "empty", which callers use as a tag that never matches.
        /// </summary>
        private static string GetTagString(object obj)
        {
            if (!(obj is ScatterLineSeries ss))
            {
                return "empty";
            }

            return ss.Tag as string ?? "empty";
        }

        /// <summary>
        /// Derives the per-item values that bubble series bind to. r is the radius of a circle
        /// whose area is PlotArea, using 3.14 for pi, and the color sizes run from 2% to 20% of r.
        /// When coloring is valid, ColorByRangeValue is mapped into that band and the radius is set
        /// to the curve's point size. When sizing is valid, the radius is then overwritten by the
        /// linear map of the item's RadiusValue onto MinSize to MaxSize.
        /// </summary>
        internal static void SetRangeValues(ScatterSeriesItemList items, double PlotArea, DimensionsViewModel dimensions, ScatterCurveViewModel vm)
        {
            var r = Math.Sqrt(PlotArea/3.14);

            var sFraction = 0.02; 
            var lFraction = 0.20;

            var smallSize = r*sFraction;
            var largeSize = r*lFraction;
         
           
            // we should have alteast one valid variable among sizing variable and color scale variable to set range values
            if (!dimensions.HasValidColorByRange && !dimensions.HasValidSizeByRange)
            {
                // With neither range valid, the items are left unchanged.
                return;
            }

            double sRange = 0;
            double bRange = 0;

            // if size by range is valid, calculate range step
            if (dimensions.HasValidSizeByRange)
            {
                // With a size-by range from 10 to 110 and sizes from 5 to 25, sRange is 100 and
                // bRange is 20, so a RadiusValue of 60 gives (60 - 10) * 20 / 100 + 5 = 15.
                sRange = dimensions.SizeByValueRange.MaxValue - dimensions.SizeByValueRange.MinValue;
                bRange = dimensions.MaxSize - dimensions.MinSize;
            }

            foreach (var scatterSeriesItem in items)
            {
                if (dimensions.HasValidColorByRange )
                {
                    scatterSeriesItem.ColorByRangeValue = GetLinearSize(dimensions.ColorByValueRange.MinValue,
                        dimensions.ColorByValueRange.MaxValue, smallSize, largeSize, scatterSeriesItem.ColorByValue);
                    scatterSeriesItem.RadiusRangeValue = vm.PointSize;
                }

                if (dimensions.HasValidSizeByRange)
                {
                    scatterSeriesItem.RadiusRangeValue = ((scatterSeriesItem.RadiusValue - dimensions.SizeByValueRange.MinValue)*bRange/sRange + dimensions.MinSize);
                }
            }
        }



        /// <summary>
        /// Maps value from min to max onto smallSize to largeSize and clamps it at both ends; NaN
        /// and infinite values give smallSize. When min equals max, every value is at or below min
        /// or at or above max, so the division is never reached. For example, with min 0, max 100,
        /// sizes 2 and 20, a value of 50 gives 2 + 18 / 100 * 50 = 11.
        /// </summary>
        internal static double GetLinearSize(double min, double max, double smallSize, double largeSize, double value)
        {
            if (value <= min || double.IsNaN(value) || double.IsInfinity(value))
            {
                return smallSize;
            }

            if (value >= max)
            {
                return largeSize;
            }

            return smallSize + ((largeSize - smallSize) / (max - min)) * (value - min);
        }
    }
}
