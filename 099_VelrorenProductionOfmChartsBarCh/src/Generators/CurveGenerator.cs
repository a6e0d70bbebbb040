/*
 * Rebuilds the series of an Infragistics XamDataChart bar chart each time the attached
 * CurvesChangedFlag value changes on it. The change callback walks every active numeric Y axis and
 * turns each curve on that axis into PropertyBag rows keyed by entity name. For each curve it
 * either reuses a matching series or asks the curve's chart type for a new one, split into
 * color-by fragments when the curve is colored by range. The category X axis receives the union of
 * all entity rows, and every series on an axis shares that axis's rows. Series from the snapshot
 * taken before plotting are then removed, the legend and label colors are refreshed, and label
 * extents are computed later through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.BarChart.Utilities;
using Velroren.Production.Ofm.Charts.BarChart.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.BarSeries;
using Velroren.Production.Ofm.Common.Legend;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.Helpers;

namespace Velroren.Production.Ofm.Charts.BarChart.Generators
{
    /// <summary>
    /// Derives from DependencyObject only to own the attached property; every member is static and
    /// works on the chart passed in.
    /// </summary>
    public class CurveGenerator : DependencyObject
    {
        #region Public

        /// <summary>
        /// WPF invokes the change callback only when the stored value actually differs, so writing
        /// the same bool twice in a row does not rebuild the chart.
        /// </summary>
        public static void SetCurvesChangedFlag(DependencyObject element, bool value)
        {
            element.SetValue(CurvesChangedFlagProperty, value);
        }

        #endregion Public

        #region Properties

        /// <summary>
        /// Registered as an attached bool with default false, so the first write of true to a chart
        /// triggers the callback.
        /// </summary>
        public static readonly DependencyProperty CurvesChangedFlagProperty =
            DependencyProperty.RegisterAttached("CurvesChangedFlag",
                typeof(bool), typeof(CurveGenerator),
                new PropertyMetadata(false, CurvesChangedCallback));

        #endregion Properties

        #region Internal

        /// <summary>
        /// Does nothing unless the property was set on a XamDataChart.
        /// </summary>
        internal static void CurvesChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            XamDataChart xmDataChart = d as XamDataChart;
            if (xmDataChart == null)
            {
                return;
            }

            // Shared by all axes: one row per raw entity name, so the first curve item seen for an
            // entity fixes its DisplayEntity and XValue on the category axis.
            var entityToPropertyBagDictionary = new Dictionary<string, PropertyBag>();

            // A copy of the series present before plotting; series added below are not in it. It
            // is handed to the plot methods as their delete list and emptied from the chart at the
            // end.
            var seriesBeforePlotting = xmDataChart.Series.ToList();

            BarChartViewModel vm = xmDataChart.DataContext as BarChartViewModel;

            foreach (NumericYAxis yAxis in xmDataChart.Axes.OfType<NumericYAxis>())
            {
                YAxisViewModel axisViewModel = yAxis.Tag as YAxisViewModel;
                if (axisViewModel != null && axisViewModel.IsActive)
                {
                    // Per-axis rows: one bag per entity holding the Y value of every curve plotted
                    // on this axis, so all series on the axis can bind to one collection.
                    var entityToCurvePropertyBagDictionary = new Dictionary<string, PropertyBag>();

                    // Each series plotted for this axis is listed once so that all of them get the
                    // axis rows as ItemsSource below.
                    var seriesToRemove = new List<Series>();

                    if (vm != null)
                    {
                        foreach (CurveViewModel curve in vm.Curves)
                        {
                            // The container holding the curve supplies the series type; without a
                            // container the curve falls back to Bar.
                            IEnumerable<CurveViewModel> allCurvesinAxis = axisViewModel.CurveContainers.OfType<CurveContainerViewModel>()
                                                            .SelectMany(x => x.Curves);

                            CurveContainerViewModel cvm = axisViewModel.CurveContainers.OfType<CurveContainerViewModel>()
                                                            .FirstOrDefault(c => c.Curves.Any(x => x == curve));

                            // Only curves that belong to one of this axis's containers are plotted
                            // against it.
                            if (allCurvesinAxis.Contains(curve))
                            {
                                OfmCategoryChartType chartType = cvm != null
                                    ? OfmCategoryChartTypeEnum.GetChartType(cvm.SeriesType)
                                    : OfmCategoryChartTypeEnum.Bar;

                                // A filled line with a single point is drawn as a plain line.
                                if (chartType == OfmCategoryChartTypeEnum.LineFill && curve.CurveItems.Count() == 1)
                                {
                                    chartType = OfmCategoryChartTypeEnum.Line;
                                }
                                // Same single-point rule for filled splines, which fall back to a
                                // plain spline.
                                if (chartType == OfmCategoryChartTypeEnum.SplineFill && curve.CurveItems.Count() == 1)
                                {
                                    chartType = OfmCategoryChartTypeEnum.Spline;
                                }

                                // Rows go into both dictionaries before plotting, so the category
                                // axis and the axis series see the same entities.
                                AddToItemSource(vm, curve, entityToPropertyBagDictionary,
                                    entityToCurvePropertyBagDictionary);

                                // Curves colored by range become one series stacked from several
                                // fragments; other curves become a series with one fragment.
                                Series series = curve.IsColoredByRange
                                ? PlotStackedBars(xmDataChart, curve, yAxis, seriesBeforePlotting, chartType)
                                : PlotBars(xmDataChart, curve, yAxis, seriesBeforePlotting, chartType);

                                if (series != null && !seriesToRemove.Contains(series))
                                {
                                    seriesToRemove.Add(series);
                                }
                            }
                        }
                    }

                    // Built only after every curve has been added, so each series sees every
                    // entity of the axis, not just its own.
                    var propertyBags = new ObservableCollection<PropertyBag>();
                    foreach (PropertyBag properyBag in entityToCurvePropertyBagDictionary.Values)
                    {
                        propertyBags.Add(properyBag);
                    }

                    foreach (var series in seriesToRemove)
                    {
                        series.ItemsSource = propertyBags;
                    }
                }
            }

            // With no category axis the method stops here: series already added stay, but old
            // series are not removed and legend and labels are not refreshed.
            CategoryXAxis catAxis =
                xmDataChart.Axes.FirstOrDefault(x => x is CategoryXAxis) as CategoryXAxis;
            if (catAxis == null)
            {
                return;
            }

            ObservableCollection<PropertyBag> observableAxisCollection =
                new ObservableCollection<PropertyBag>();
            foreach (PropertyBag bag in entityToPropertyBagDictionary.Values)
            {
                observableAxisCollection.Add(bag);
            }

            catAxis.ItemsSource = observableAxisCollection;

            // Removes every series still listed in the snapshot; the snapshot was passed to
            // SetupExistingSeries as its delete list, so which reused series survive depends on
            // that call.
            foreach (Series series in seriesBeforePlotting.ToList())
            {
                xmDataChart.Series.Remove(series);
            }

            //update legend
            if (vm != null && !vm.TurnOffLegendUpdate)
            {
                // Runs after removal so the legend reflects only the final series.
                GenerateLegend(xmDataChart);
            }

            // whenever series are generated, update the foreground for all YAxis Labels
            UpdateAxisLabelSettingsForeground(xmDataChart);

            //get extent of yAxis
            xmDataChart.Dispatcher.BeginInvoke((System.Action)(() =>
            {
                // Queued at Input priority so extents are measured after the current work, not
                // inside this callback.
                UpdateAxisLabelSettingsExtent(xmDataChart);

            }), System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// Clears the legend tree and rebuilds it from the chart's current series, grouped by their
        /// Y axis. Each active axis gets a numbered title with a Variable subtitle listing its
        /// series, plus one color-by subtitle per stackable container.
        /// </summary>
        internal static void GenerateLegend(XamDataChart xmDataChart)
        {
            BarChartViewModel vmInGenerateLegend = (xmDataChart as FrameworkElement)?.DataContext as BarChartViewModel;

            if (vmInGenerateLegend == null)
            {
                return;
            }

            var legendItems = new List<LegendItemInfo>();
            foreach (Series series in xmDataChart.Series)
            {
                LegendItemInfo legendItem = new LegendItemInfo(series,
                    vmInGenerateLegend.LegendViewModel.VariableTitleType);
                legendItems.Add(legendItem);
            }

            var groups = from item in legendItems.GroupBy(x => BarChartHelper.GetYAxis(x.ParentSeries))
                         select item;

            var tmpIndex = 0;
            vmInGenerateLegend.LegendViewModel.LegendTree.Clear();

            foreach (var yAxisGroup in groups)
            {
                // Untagged or inactive axes are skipped and do not use up a number: with groups
                // for an inactive axis A, then B and C, B becomes YAxis1 and C YAxis2, and their
                // Index is set to match.
                YAxisViewModel yAxisViewModel = (yAxisGroup.Key as FrameworkElement).Tag as YAxisViewModel;
                if (yAxisViewModel != null && yAxisViewModel.IsActive)
                {
                    tmpIndex = tmpIndex + 1;
                    yAxisViewModel.Index = tmpIndex;

                    LegendTitle yAxisTitle = new LegendTitle("YAxis" + tmpIndex,
                        yAxisViewModel.Model.Id);

                    LegendSubTitle variableSubTitle = new LegendSubTitle("Variable",
                        "Variable" + yAxisViewModel.Id);
                    yAxisTitle.AddItem(variableSubTitle);

                    foreach (LegendItemInfo lii in yAxisGroup)
                    {
                        variableSubTitle.AddItem(lii);
                    }

                    foreach (CurveContainerViewModel container in yAxisViewModel.CurveContainers
                        .OfType<CurveContainerViewModel>())
                    {
                        if (container.SeriesType != null && container.DimensionsViewModel != null
                            && BarChartHelper.CanBeStacked(container.SeriesType))
                        {
                            // Reassigning the variable leaves the Variable subtitle already in the
                            // title untouched; each stackable container adds its own color-by
                            // subtitle.
                            variableSubTitle = container.DimensionsViewModel
                                .ColorByEntityLegendItems(yAxisViewModel.Model.Id);
                            yAxisTitle.AddItem(variableSubTitle);
                        }
                    }

                    vmInGenerateLegend.LegendViewModel.LegendTree.AddItem(yAxisTitle);
                }
            }

            //should raise legend items property changed from legend tree whenever an item in the legend tree is changed
            vmInGenerateLegend.LegendViewModel.LegendTree.TriggerLegendItemsPropertyChangedEvent();

        }

        /// <summary>
        /// Colors Y axis labels only for axes that carry exactly one series. A missing or frozen
        /// LabelSettings returns from the whole method, so later series are not visited.
        /// </summary>
        internal static void UpdateAxisLabelSettingsForeground(XamDataChart chart)
        {
            foreach (Series series in chart.Series)
            {
                var parentSeries = series;
                if (parentSeries == null)
                {
                    continue;
                }

                var myAxis = BarChartHelper.GetYAxis(parentSeries);
                // Counts series sharing this series' axis; an axis with two series gives 2 and its
                // labels keep their current foreground.
                var parentAxisCount = chart.Series.Count(s => Equals(BarChartHelper.GetYAxis(s), myAxis));
                if (parentAxisCount == 1)
                {
                    var axis = myAxis;
                    if (axis?.LabelSettings == null)
                    {
                        return;
                    }

                    if (axis.LabelSettings.IsFrozen)
                    {
                        return;
                    }

                    AxisViewModelBase axisViewModel = ((FrameworkElement)axis).Tag as AxisViewModelBase;

                    // Black unless the axis view model holds a custom color; the brush itself
                    // comes from GetBarChartLabelBrush.
                    Color parentSeriesColor = Colors.Black;
                    if (axisViewModel != null && !axisViewModel.IsDefaultColor)
                    {
                        parentSeriesColor = axisViewModel.CustomColor;
                    }

                    Brush labelBrush = axis.GetBarChartLabelBrush(parentSeriesColor);

                    axis.LabelSettings.Foreground = labelBrush;
                }
            }
        }

        /// <summary>
        /// Refreshes the numeric flag on each Y axis view model, then sets label extents through
        /// ChartHelper for straight numeric axes and the category X axis, skipping any axis whose
        /// LabelSettings is missing or frozen.
        /// </summary>
        internal static void UpdateAxisLabelSettingsExtent(XamDataChart chart)
        {
            foreach (var axis in chart.Axes)
            {
                (((axis as NumericYAxis)?.Tag as YAxisViewModel))?.SetIsNumericFlagOnYAxis();

                if (axis is StraightNumericAxisBase)
                {
                    var straightAxis = (StraightNumericAxisBase)axis;

                    if (straightAxis.LabelSettings == null || straightAxis.LabelSettings.IsFrozen)
                    {
                        continue;
                    }

                    axis.LabelSettings.Extent = ChartHelper.GetAxisExtent(straightAxis, axis.LabelSettings, axis.TitleSettings);
                }

                if (axis is CategoryXAxis && ((CategoryXAxis)axis).LabelSettings != null &&
                    !((CategoryXAxis)axis).LabelSettings.IsFrozen)
                {
                    var categoryAxis = (CategoryXAxis)axis;

                    // Vertical labels change the extent; without a BarChartViewModel they are
                    // treated as horizontal.
                    BarChartViewModel vm = ((FrameworkElement)categoryAxis.SeriesViewer).DataContext as BarChartViewModel;
                    bool isVertical = false;
                    if (vm != null)
                    {
                        isVertical = vm.XAxisViewModel.LabelIsVertical;
                    }

                    axis.LabelSettings.Extent = ChartHelper.GetAxisExtent(categoryAxis, axis.LabelSettings, axis.TitleSettings, isVertical);
                }
            }
        }

        #endregion Internal

        #region Private

        /// <summary>
        /// Adds one curve's items to the chart-wide rows and the per-axis rows. Values are stored
        /// under column names built from the curve, which the series read through Property[...]
        /// paths.
        /// </summary>
        private static void AddToItemSource(BarChartViewModel vm, CurveViewModel curve,
            Dictionary<string, PropertyBag> entityToPropertyBagDictionary,
            Dictionary<string, PropertyBag> entityToCurvePropertyBagDictionary)
        {
            foreach (ScatterSeriesItem curveItem in curve.CurveItems)
            {
                // Whether show bar with value 0 or value Nan depend on user show empty bar preference.
                if (!vm.ShowEmptyBars && (MathUtility.IsEqual(curveItem.YValue, 0d) || double.IsNaN(curveItem.YValue)))
                {
                    // With ShowEmptyBars off, an item whose Y is 0 or NaN creates no row, so its
                    // entity reaches the category axis only if another curve has a value for it.
                    continue;
                }

                // display name precedes raw name
                string entityName = curveItem.DisplayEntityName ?? curveItem.Entity.Name;

                PropertyBag allEntityBag;
                // Both dictionaries are keyed by the raw entity name even though the display name
                // is stored, so two entities sharing a display name still get separate rows.
                if (!entityToPropertyBagDictionary.TryGetValue(curveItem.Entity.Name, out allEntityBag))
                {
                    entityToPropertyBagDictionary[curveItem.Entity.Name] = allEntityBag = new PropertyBag();
                    allEntityBag.Property["Entity"] = curveItem.Entity.Name;
                    allEntityBag.Property["DisplayEntity"] = entityName;
                    allEntityBag.Property["XValue"] = curveItem.XValue;
                }

                PropertyBag entityBag;
                if (!entityToCurvePropertyBagDictionary.TryGetValue(curveItem.Entity.Name, out entityBag))
                {
                    entityToCurvePropertyBagDictionary[curveItem.Entity.Name] = entityBag = new PropertyBag();
                    entityBag.Property["Entity"] = curveItem.Entity.Name;
                    entityBag.Property["EntityIdentifier"] = curveItem.EntityIdentifier;
                    entityBag.Property["DisplayEntity"] = entityName;
                    entityBag.Property["XValue"] = curveItem.XValue;
                }

                // If Name is Oil and Id prints as 7, the value lands in column Oil7, which
                // PlotBars binds as Property[Oil7].
                entityBag.Property[curve.Name + curve.Id] = curveItem.YValue;
                if (curve.IsColoredByRange)
                {
                    // Fragment columns use ColorByName plus curve Id, the same key PlotStackedBars
                    // builds for each fragment's ValueMemberPath.
                    entityBag.Property[curveItem.ColorByName + curve.Id] = curveItem.ColorByValue;
                    entityBag.Property[curveItem.ColorByName + curve.Id + "ColorByEntityIdentifier"] = curveItem.ColorByEntityIdentifier;
                }
            }
        }

        /// <summary>
        /// Plots a range-colored curve. Line types are matched by name and spline types by runtime
        /// type, and each is swapped for its stacked variant; other types pass through unchanged.
        /// </summary>
        private static Series PlotStackedBars(XamDataChart xmDataChart, CurveViewModel curve, NumericYAxis yAxis, List<Series> deleteList, OfmCategoryChartType chartType)
        {
            if (chartType.ToString() == OfmCategoryChartTypeEnum.Line.ToString())
            {
                chartType = OfmCategoryChartTypeEnum.GetChartType("LineStacked");
            }

            if (chartType.ToString() == OfmCategoryChartTypeEnum.LineFill.ToString())
            {
                chartType = OfmCategoryChartTypeEnum.GetChartType("LineFillStacked");
            }

            if (chartType.GetType() == typeof(Spline))
            {
                chartType = OfmCategoryChartTypeEnum.GetChartType("SplineStacked");
            }

            if (chartType.GetType() == typeof(SplineFill))
            {
                chartType = OfmCategoryChartTypeEnum.GetChartType("SplineFillStacked");
            }

            CategoryXAxis catAxis =
                xmDataChart.Axes.FirstOrDefault(x => x is CategoryXAxis) as CategoryXAxis;

            // One fragment per distinct ColorByName; the first item with that name supplies the
            // fragment's color and title.
            var fragments = curve.CurveItems.GroupBy(x => x.ColorByName).Select(x => x.First()).ToList();

            ObservableCollection<StackedFragmentSeries> fragmentSeries =
                new ObservableCollection<StackedFragmentSeries>();
            foreach (ScatterSeriesItem fragment in fragments)
            {
                StackedFragmentSeries fs = new StackedFragmentSeries
                {
                    ValueMemberPath = "Property[" + fragment.ColorByName + curve.Id + "]",
                    Brush = new SolidColorBrush(fragment.Color),
                    Title = fragment.ColorByEntityIdentifier != null ? fragment.ColorByEntityIdentifier.DisplayName : fragment.ColorByName
                };
                fragmentSeries.Add(fs);
            }

            // A series is reused only if it was built for the same curve Id with the same series
            // type; otherwise the chart type creates one and it is added to the chart.
            Series categorySeries = GetCategorySeriesById(xmDataChart, curve, chartType);
            if (categorySeries == null)
            {
                categorySeries = chartType.GetNewSeries(curve, yAxis, catAxis, fragmentSeries, chartType);

                if (categorySeries != null)
                {
                    xmDataChart.Series.Add(categorySeries);
                }
            }
            else
            {
                chartType.SetupExistingSeries(categorySeries, curve, yAxis, catAxis, fragmentSeries, deleteList);
            }

            // Bar width is bound after creation or reuse, so a reused series also follows
            // BarWidth.
            BindBarWidth(xmDataChart, categorySeries);

            return categorySeries;
        }

        /// <summary>
        /// Plots a curve as a single-fragment series reading the curve's own column, reusing a
        /// matching series when one exists.
        /// </summary>
        internal static Series PlotBars(XamDataChart xmDataChart, CurveViewModel curve, NumericYAxis yAxis, List<Series> deleteList, OfmCategoryChartType chartType)
        {
            CategoryXAxis catAxis =
                xmDataChart.Axes.FirstOrDefault(x => x is CategoryXAxis) as CategoryXAxis;

            ObservableCollection<StackedFragmentSeries> fragmentSeries = new ObservableCollection<StackedFragmentSeries>();
            StackedFragmentSeries fs = new StackedFragmentSeries
            {
                ValueMemberPath = "Property[" + curve.Name + curve.Id + "]",
                Title = curve.DisplayTitle
            };
            fragmentSeries.Add(fs);

            Series series = GetCategorySeriesById(xmDataChart, curve, chartType);
            if (series == null)
            {
                series = chartType.GetNewSeries(curve, yAxis, catAxis, fragmentSeries,
                     chartType);

                if (series != null)
                {
                    xmDataChart.Series.Add(series);
                }
            }
            else
            {
                chartType.SetupExistingSeries(series, curve, yAxis, catAxis, fragmentSeries, deleteList);
            }

            BindBarWidth(xmDataChart, series);

            return series;
        }

        /// <summary>
        /// Returns the first series tagged with a curve of the same Id whose runtime type equals
        /// the chart type's SeriesType, or null. After a chart type change the old series is
        /// therefore not found, and a new one is created.
        /// </summary>
        private static Series GetCategorySeriesById(XamDataChart xmDataChart, CurveViewModel curveViewModel,
            OfmCategoryChartType chartType)
        {
            Series retVal = null;
            foreach (Series s in xmDataChart.Series)
            {
                CurveViewModel point = s.Tag as CurveViewModel;
                if (point == null)
                {
                    continue;
                }

                if (point.Id != curveViewModel.Id)
                {
                    continue;
                }

                if (s.GetType() != chartType.SeriesType)
                {
                    continue;
                }

                retVal = s;
                break;
            }

            return retVal;
        }

        /// <summary>
        /// Only OfmStackedColumnSeries get a width. The binding goes through the chart's
        /// DataContext path, so it follows whichever view model is set there.
        /// </summary>
        private static void BindBarWidth(XamDataChart xmDataChart, Series series)
        {
            OfmStackedColumnSeries barSeries = series as OfmStackedColumnSeries;
            if (barSeries == null)
            {
                return;
            }

            Binding binding = new Binding
            {
                Source = xmDataChart,
                Path = new PropertyPath("DataContext.BarWidth")
            };

            BindingOperations.SetBinding(barSeries, OfmStackedColumnSeries.BarWidthProperty,
                binding);
        }

        #endregion Private
    }
}
