/*
 * Builds and refreshes the axes of a line chart inside a DataChartControl, then has the control
 * generate its curve series. BuildChart first sets up the chart's single numeric X axis and one
 * NumericYAxis per active Y axis view model. It then calls GenerateCurveSeries and finally queues
 * a label-extent update on the dispatcher. The X axis is found by taking the first NumericXAxis in
 * the chart's Axes. Its style, tick-mark provider and label template are swapped to switch it
 * between a numeric and a date/time look. Y axes are cached in a dictionary owned by the caller
 * and keyed by view model Id, so repeated builds reuse the same axis objects and only re-point
 * their Tag, through which most label and range bindings resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;


using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;

using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CollectionBuilders;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Utility;

using Velroren.Production.Ofm.Common.Converters;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Generators
{
    /// <summary>
    /// Helper to generate and setup things like axes
    /// </summary>
    public static class DataChartBuilder
    {
        /// <summary>
        /// Create the chart.
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="viewModel"></param>
        /// <param name="chartViewModel"></param>
        /// <param name="yAxisDictionary"></param>
        /// <param name="clearContainer"></param>
        /// <param name="useAutoZIndex"></param>
        public static void BuildChart(DataChartControl chartControl, GraphViewModelBase viewModel, IMultiChartViewModel chartViewModel, 
                                    Dictionary<string, NumericYAxis> yAxisDictionary, bool clearContainer, bool useAutoZIndex)
        {
            // Steps run in a fixed order: axes first, then series, then the deferred label-extent
            // update. GenerateAxes silently does nothing if the chart or the X axis is missing.
            GenerateAxes(chartControl, viewModel, chartViewModel, yAxisDictionary);
       
            // clearContainer and useAutoZIndex are handed through unchanged to series generation.
            chartControl.GenerateCurveSeries(chartViewModel, clearContainer, useAutoZIndex);

            //IG bug, must wait until all axes are set to true extent
            //settings get reset after the XAxisExtent is set.
            //awful but works for now.
            chartControl.Dispatcher.BeginInvoke(new Action(() =>
            {
                // Queued at Input priority, this runs after the current dispatcher work, so it
                // sees the axis extents set during this build.
                chartControl.XmDataChart.UpdateAxisLabelSettingsExtent();
            }), System.Windows.Threading.DispatcherPriority.Input, null);
        }

        /// <summary>
        /// Create or update existing axes in the chart.
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="viewModel"></param>
        /// <param name="chartViewModel"></param>
        /// <param name="yAxisDictionary"></param>
        private static void GenerateAxes(DataChartControl chartControl, GraphViewModelBase viewModel, IMultiChartViewModel chartViewModel, Dictionary<string, NumericYAxis> yAxisDictionary)
        {
            var xmDataChart = chartControl.XmDataChart;
            
            // With no chart there is nothing to build, and the Y axis dictionary is left
            // untouched.
            if (xmDataChart == null)
            {
                return;
            }

            var xAxisViewModel = chartViewModel.XAxis as XAxisViewModel;
            // The result of the as-cast is used without a null check, so viewModel is expected to
            // implement IYAxes.
            var yAxisViewModelList = (viewModel as IYAxes).YAxes;

            if (xAxisViewModel != null)
            {
                // Creates the X axis on first use; otherwise it restyles the existing one for the
                // current scale.
                AddXAxis(xmDataChart, xAxisViewModel, viewModel.ElapsedTime);
            }

            // unfortunately there is no way to keep track of axes other than through looking them up
            // since other model "copies" will have created different viewmodel objects
            var xAxis = xmDataChart.Axes.OfType<NumericXAxis>().FirstOrDefault();

            // Gathers the Y axes handled so far in this pass, in view model order. It grows by one
            // per loop iteration and feeds the reordering of the chart's Axes below.
            List<NumericYAxis> yAxisList = new List<NumericYAxis>();

            // Stops before any Y axis work if no X axis exists yet or there is no Y axis list.
            if (xAxis == null || yAxisViewModelList == null )
            {
                return;
            }
            xAxis.ResetXAxisExtent(chartViewModel);
            // Only active ChartYAxisViewModel entries get axes. The list is materialized so that
            // IndexOf below gives a position within this filtered list.
            var chartYAxisViewModels = yAxisViewModelList.OfType<ChartYAxisViewModel>().Where(x=>x.IsActive).ToList();

            foreach (var chartYAxis in chartYAxisViewModels)
            {
                // Reuses the cached axis for this view model's Id or creates and caches a new one.
                // Either way, its Tag ends up as chartYAxis.
                var yAxis = GetYAxis(chartYAxis, yAxisDictionary);
                yAxisList.Add(yAxis);

                ChartYAxisViewModel tag = yAxis.Tag as ChartYAxisViewModel;

                //In case of Overview YAxis labels can be Null.
                if (tag != null)
                {
                    // The index counts active axes only. For example, a Seismic axis at index 2
                    // gets OutsideLeft labels with right-aligned text, and one at index 3 gets
                    // OutsideRight labels with left-aligned text, so seismic axes alternate sides.
                    int yAxisIndex = chartYAxisViewModels.IndexOf(chartYAxis);
                    // Set left alginment for YAxis created on right side.
                    // Set right alginment for YAxis created on left side.
                    // FIX: IBG #32013
                    if (yAxis.LabelSettings != null && !yAxis.LabelSettings.IsFrozen)
                    {
                        // YAxisType is compared with the enum member's name string, so the stored
                        // text must match it exactly.
                        if (tag.YAxisType == CurveContainerType.RightYAxis.ToString())
                        {
                            // A right-hand axis puts its labels on its left side with
                            // right-aligned text; a left-hand axis gets the mirror image below.
                            // Frozen label settings cannot be changed and are skipped.
                            yAxis.LabelSettings.Location = AxisLabelsLocation.OutsideLeft;
                            tag.Label.TextAlignment = TextAlignment.Right.ToString();
                        }

                        if (tag.YAxisType == CurveContainerType.LeftYAxis.ToString())
                        {
                            yAxis.LabelSettings.Location = AxisLabelsLocation.OutsideRight;
                            tag.Label.TextAlignment = TextAlignment.Left.ToString();
                        }

                        if (tag.YAxisType == CurveContainerType.Seismic.ToString())
                        {
                            yAxis.LabelSettings.Location = yAxisIndex % 2 == 0 ? AxisLabelsLocation.OutsideLeft : AxisLabelsLocation.OutsideRight;
                            tag.Label.TextAlignment = yAxisIndex % 2 == 0 ? TextAlignment.Right.ToString() : TextAlignment.Left.ToString();
                        }
                    }

                    // Reorders the Y axes in the chart's Axes: all OutsideLeft axes first, then
                    // all OutsideRight, each group in view model order. This sits inside the loop,
                    // so it repeats after every axis using only the axes gathered so far. Axes
                    // with any other label location are not passed to the builder.
                    using (var axisCollection = new SelectiveAxisCollectionBuilder<NumericYAxis>(xmDataChart.Axes))
                    {
                        foreach (var currentElement in yAxisList.Where(a => a.LabelSettings.Location == AxisLabelsLocation.OutsideLeft))
                        {
                            axisCollection.Update(currentElement);
                        }
                        foreach (var currentElement in yAxisList.Where(a => a.LabelSettings.Location == AxisLabelsLocation.OutsideRight))
                        {
                            axisCollection.Update(currentElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add the only X axis
        /// </summary>
        /// <param name="xmDataChart"></param>
        /// <param name="xAxisVm"></param>
        /// <param name="elapsed"></param>
        public static void AddXAxis(XamDataChart xmDataChart, XAxisViewModel xAxisVm, ElapsedOptions elapsed)
        {
            // The chart is treated as having a single X axis: whichever NumericXAxis comes first
            // in Axes.
            var xAxis = xmDataChart.Axes.OfType<NumericXAxis>().FirstOrDefault();

            if (xAxis == null) 
            {
                // Tag holds the view model because the label template and style bindings read
                // through xAxis.Tag.
                xAxis = new NumericXAxis
                {
                    Tag = xAxisVm,
                    Name = "xAxis",
                };

                // Styling happens before the axis is added, so it enters the chart already
                // configured.
                SetupXAxisView(xmDataChart, xAxis, xAxisVm, elapsed);

                xmDataChart.Axes.Add(xAxis);
            }

            // Reapplied on every call, so an existing axis follows a switch between numeric and
            // date/time scale.
            SetupXAxisView(xmDataChart, xAxis, xAxisVm, elapsed);

            // The axis may still point at a view model from an earlier build. Re-pointing Tag
            // updates every binding whose path starts at Tag.
            if(xAxis.Tag != xAxisVm)
            {
                xAxis.Tag = xAxisVm;
            }
        }

        /// <summary>
        /// Switch the xAxis between numeric and date time mode.
        /// </summary>
        /// <param name="xmDataChart"></param>
        /// <param name="xAxis"></param>
        /// <param name="xAxisVm"></param>
        /// <param name="elapsed"></param>
        public static void SetupXAxisView(XamDataChart xmDataChart, NumericXAxis xAxis, XAxisViewModel xAxisVm, ElapsedOptions elapsed)
        {
            // Only AxisScale.IsNumericAxis decides the mode.
            if (xAxisVm.AxisScale.IsNumericAxis)
            {
                SetUpNumericXAxis(xmDataChart, xAxis);
            }
            else
            {
                SetUpDateTimeXAxis(xmDataChart, xAxis);
            }
        }

        /// <summary>
        /// Set the style and ticks for ints.
        /// </summary>
        /// <param name="xmDataChart"></param>
        /// <param name="xAxis"></param>
        internal static void SetUpNumericXAxis(XamDataChart xmDataChart, NumericXAxis xAxis)
        {
            // Clearing TickmarkValues removes any DateTickMarkValues left over from date/time
            // mode.
            xAxis.Style = GetXAxisStyle(xmDataChart) as Style;
            xAxis.TickmarkValues = null;
            // The label template reads xAxis.Tag when it is built, so Tag should already hold the
            // XAxisViewModel.
            xAxis.Label = GetNumericXAxisLabelTemplate(xAxis);
        }

        /// <summary>
        /// setup the datetime
        /// </summary>
        /// <param name="xmDataChart"></param>
        /// <param name="xAxis"></param>
        internal static void SetUpDateTimeXAxis(XamDataChart xmDataChart, NumericXAxis xAxis)
        {
            xAxis.Style = GetDateTimeXAxisStyle(xmDataChart) as Style;
            // Date ticks are computed from the visible range and the axis's current width each
            // time the chart asks for them.
            xAxis.TickmarkValues = new DateTickMarkValues(xAxis);
            xAxis.Label = GetDateTimeXAxisLabelTemplate(xAxis);
        }

        /// <summary>
        /// Get the label template
        /// http://help.infragistics.com/NetAdvantage/WPF/2014.1/CLR4.0/html/DataChart_One_XAxis.html#generating_custom_axis_labels
        /// </summary>
        /// <param name="xAxis"></param>
        /// <returns></returns>
        public static DataTemplate GetDateTimeXAxisLabelTemplate(NumericXAxis xAxis)
        {
            DataTemplate template = new DataTemplate();

            // Each label is a DateTimeXAxisLabel. Its Date is bound to the label's Item, the axis
            // value, and its Tag to the axis's Tag.
            var factory = new FrameworkElementFactory(typeof(DateTimeXAxisLabel));
            factory.Name = "myAxisLabelFactory";

            var bindingItem = new Binding("Item");

            factory.SetBinding(DateTimeXAxisLabel.DateProperty, bindingItem);

            var bindingTag = new Binding("Tag") { Source = xAxis };

            factory.SetBinding(DateTimeXAxisLabel.TagProperty, bindingTag);

            template.VisualTree = factory;

            return template;
        }

        public static object GetXAxisStyle(DependencyObject element)
        {
            // FindResource throws if the key is not found in the element's resource lookup. The
            // cast also requires the element to be a FrameworkElement.
            return ((FrameworkElement)element).FindResource("PropFromTagStyleForX");
        }

        public static object GetDateTimeXAxisStyle(DependencyObject element)
        {
            // Same lookup as GetXAxisStyle, but with the date/time style key.
            return ((FrameworkElement)element).FindResource("PropFromTagStyleForDateTimeX");
        }

        /// <summary>
        /// Get the label template
        /// http://help.infragistics.com/NetAdvantage/WPF/2014.1/CLR4.0/html/DataChart_One_XAxis.html#generating_custom_axis_labels
        /// </summary>
        /// <param name="xAxis"></param>
        /// <returns></returns>
        public static DataTemplate GetNumericXAxisLabelTemplate(NumericXAxis xAxis)
        {
            DataTemplate template = new DataTemplate();

            var factory = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
            factory.Name = "NumericLabelFactory";

            // Read once here: the format binding below keeps this object as its source even if the
            // axis Tag later changes. The font bindings go through the axis and do follow Tag
            // changes.
            var xAxisVm = xAxis.Tag as XAxisViewModel;

            // The converter receives the tick value first and the format string text second.
            var bindingItem = new MultiBinding() { Converter = new DoubleStringConverter() };
            bindingItem.Bindings.Add(new Binding("Item"));
            bindingItem.Bindings.Add(new Binding("FormatString.Text") { Source = xAxisVm });

            factory.SetBinding(System.Windows.Controls.TextBlock.TextProperty, bindingItem);

            var bindingTag = new Binding("Tag") { Source = xAxis };

            factory.SetBinding(System.Windows.Controls.TextBlock.TagProperty, bindingTag);

            // Font, size, weight, style, visibility and colour all bind with the axis as source
            // and a path starting at Tag. They therefore track both a new Tag and property changes
            // on the view model.
            var fontBinding = new Binding("Tag.Label.Font.Name")
            {
                Source = xAxis,
                Converter = new FontNameToFontFamilyConverter()
            };

            factory.SetBinding(System.Windows.Controls.TextBlock.FontFamilyProperty, fontBinding);
            
            var sizeBinding = new Binding("Tag.Label.Font.Size")
            {
                Source = xAxis,
            };

            factory.SetBinding(System.Windows.Controls.TextBlock.FontSizeProperty, sizeBinding);
            
            var fontWeightBinding = new Binding("Tag.Label.Font.IsBold")
            {
                Source = xAxis,
                Converter = new BoolToBoldConverter()
            };
            
            factory.SetBinding(System.Windows.Controls.TextBlock.FontWeightProperty, fontWeightBinding);

            var fontStyleBinding = new Binding("Tag.Label.Font.IsItalic")
            {
                Source = xAxis,
                Converter = new BoolToItalicConverter()
            };

            factory.SetBinding(System.Windows.Controls.TextBlock.FontStyleProperty, fontStyleBinding);

            var visibilityBinding = new Binding("Tag.Label.IsVisible")
            {
                Source = xAxis,
                Converter = new BoolToVisibilityConverter()
            };

            factory.SetBinding(System.Windows.Controls.TextBlock.VisibilityProperty, visibilityBinding);

            // The view model's Color is turned into a brush for the label text.
            var colorBinding = new Binding("Tag.Color")
            {
                Source = xAxis,
                Converter = new ColorToSolidColorBrushValueConverter(),
            };

            factory.SetBinding(System.Windows.Controls.TextBlock.ForegroundProperty, colorBinding);

            template.VisualTree = factory;

            return template;
        }

        /// <summary>
        /// Create or reuse a new YAxis
        /// </summary>
        /// <param name="yAxisViewModel"></param>
        /// <param name="yAxesDictionary"></param>
        /// <returns></returns>
        private static NumericYAxis GetYAxis(ChartYAxisViewModel yAxisViewModel, Dictionary<string, NumericYAxis> yAxesDictionary)
        {
            NumericYAxis yAxis;

            // Id is the cache key, so view models sharing an Id share one axis object.
            if (!yAxesDictionary.TryGetValue(yAxisViewModel.Id, out yAxis))
            {
                // New axes always get LabelSettings, which GenerateAxes reads and filters on.
                yAxis = new NumericYAxis
                {
                    Name = "LineYAxis",
                    LabelSettings = new AxisLabelSettings(),
                    Tag = yAxisViewModel
                };

                yAxis.Label = yAxis.GetLabelDataTemplate();
                // The range follows the scale of the axis view model (its Tag).
                BindingOperations.SetBinding(yAxis, NumericAxisBase.MinimumValueProperty, new Binding("Tag.AxisScale.MinValue") { Source = yAxis });
                BindingOperations.SetBinding(yAxis, NumericAxisBase.MaximumValueProperty, new Binding("Tag.AxisScale.MaxValue") { Source = yAxis });
                // Cached so that later builds, possibly with a fresh view model copy carrying the
                // same Id, reuse this axis.
                yAxesDictionary.Add(yAxisViewModel.Id, yAxis);
            }

            // Re-pointing Tag moves the min/max bindings over to this view model's AxisScale.
            if (yAxis.Tag != yAxisViewModel)
            {
                yAxis.Tag = yAxisViewModel;
            }

            return yAxis;
        }

        #region converters
        private static FontFamily GetFontFamily(string name)
        {
            // Delegates to the ToFontFamily string extension.
            return name.ToFontFamily();
        }

        private static FontWeight GetFontWeight(bool isBold)
        {
            // A bold flag maps to FontWeights.Bold, otherwise Normal.
            return isBold ? FontWeights.Bold : FontWeights.Normal;
        }

        private static System.Windows.FontStyle GetFontStyle(bool isItalic)
        {
            // An italic flag maps to FontStyles.Italic, otherwise Normal.
            return isItalic ? FontStyles.Italic : FontStyles.Normal;
        }
        #endregion
    }
}
