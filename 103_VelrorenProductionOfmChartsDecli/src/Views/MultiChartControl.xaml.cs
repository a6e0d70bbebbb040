/*
 * Shows a set of decline-curve charts in one grid, with one DataChartControl for each multi-chart
 * view model in ItemsSource, and lays out each chart's Y axes on its left and right sides. Setting
 * ItemsSource triggers a fixed sequence: drop matching Y axes from existing charts, build or reuse
 * the chart controls, regenerate the legend, then refresh Y-axis extents. The DcaViewModel in
 * DataContext drives two things: its IsAccumulative flag picks between categorized and alternating
 * axis placement, and it is handed to each new chart as its GraphViewModel. GetMaxAxesNumber runs
 * over all charts before any chart builds its axes. BuildActualYAxes then pads every chart with
 * hidden placeholder axes up to those per-side maxima, so all charts get the same number of axis
 * slots on each side.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.CollectionBuilders;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Generators;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Interfaces;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Views
{
    /// <summary>
    /// Interaction logic for MultiChartControl.xaml
    /// </summary>
    public partial class MultiChartControl : UserControl, IDataChartContainer
    {
        /// <summary>
        /// Caches chart controls by view model Id, so a chart whose Id appears again in a later
        /// ItemsSource reuses its earlier control. Entries are only added in this class, never
        /// removed.
        /// </summary>
        internal readonly Dictionary<string, DataChartControl> chartDictionary = new Dictionary<string, DataChartControl>();

        public MultiChartControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any IEnumerable can be assigned, but the change callback acts only on values that are
        /// IEnumerable&lt;IMultiChartViewModel&gt;. Any other value, including null, leaves the
        /// current charts untouched.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get
            {
                return (IEnumerable)GetValue(ItemsSourceProperty);
            }
            set
            {
                SetValue(ItemsSourceProperty, value);
            }
        }

        /// <summary>
        /// No single chart backs this container, so the IDataChartContainer chart accessor returns
        /// null.
        /// </summary>
        public DataChartControl ChartControl
        {
            get { return null; }
        }

        /// <summary>
        /// Explicit interface implementation that passes the element's own DataContext through to
        /// IDataChartContainer callers.
        /// </summary>
        object IDataChartContainer.DataContext
        {
            get { return DataContext; }
        }

        /// <summary>
        /// Registered with a change callback, so the whole rebuild runs each time a new value is
        /// set, not on changes inside the assigned collection.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(MultiChartControl), new FrameworkPropertyMetadata(null, ItemSourceChangedCallBack));

        private static void ItemSourceChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var me = d as MultiChartControl;
            if (me == null) return;
            var @new = e.NewValue as IEnumerable<IMultiChartViewModel>;
            if (@new == null) return;

            // Materialized once because the sequence is enumerated several times below: once for
            // the axis maxima, once per chart build, and once for the axis refresh.
            var newList = @new.ToList();
            RemoveUnUsedYAxes(me);
            BuildDataChartControls(me, newList);
            GenerateLegend(me);
            // Extents are refreshed last, after every chart has its final axes and curve series.
            var yAxes = newList.ToYAxes();
            foreach (var yAxis in yAxes)
            {
                yAxis.RefreshAxisExtent();
            }
        }

        internal static void BuildDataChartControls(MultiChartControl control, IList<IMultiChartViewModel> charts)
        {
            // The builder wraps MainGrid.Children and is disposed at the end of the using block.
            // Each Update call hands it one chart control, in view model order.
            using (var builder = new SelectiveUiElementCollectionBuilder(control.MainGrid.Children))
            {
                // Computed over all charts before any chart is built, so every chart is padded to
                // the same left and right axis counts.
                var maxAxes = GetMaxAxesNumber(control, charts);
                foreach (var viewModel in charts)
                {
                    DataChartControl dataChartControl;
                    // Two view models with the same Id share one control, and the later one's
                    // DataContext and axes win.
                    if (!control.chartDictionary.TryGetValue(viewModel.Id, out dataChartControl))
                    {
                        // A new control gets the DcaViewModel from this control's DataContext. A
                        // reused control keeps the GraphViewModel it was created with.
                        dataChartControl = new DataChartControl { GraphViewModel = control.DataContext as DcaViewModel };
                        control.chartDictionary.Add(viewModel.Id, dataChartControl);
                    }
                    dataChartControl.DataContext = viewModel;
                    // Axes are generated before the curve series, so the series are created on a
                    // chart whose axes already exist.
                    GenerateAxes(viewModel as MultiChartViewModel, dataChartControl, maxAxes);
                    dataChartControl.GenerateCurveSeries(viewModel, false, false);
                    builder.Update(dataChartControl);
                }
            }
        }

        /// <summary>
        /// Returns (max left, max right) over all charts, counting only active ChartYAxisViewModel
        /// axes. Each item is cast to MultiChartViewModel, so other implementations throw here.
        /// </summary>
        private static Tuple<int, int> GetMaxAxesNumber(MultiChartControl control, IEnumerable<IMultiChartViewModel> charts)
        {
            var viewModel = control.DataContext as DcaViewModel;
            int maxLeftAxes = 0, maxRightAxes = 0;
            foreach (var multiChartViewModel in charts)
            {
                var yAxisViewModel = ((MultiChartViewModel)multiChartViewModel).YAxes;
                var leftAxesCounter = 0;
                var rightAxesCounter = 0;
                var yAxes = yAxisViewModel.OfType<ChartYAxisViewModel>().Where(x => x.IsActive).ToList();
                var counter = 0;
                //we should take into account the accumulative mode
                if (viewModel != null && viewModel.IsAccumulative)
                {
                    foreach (var yAxis in yAxes)
                    {
                        switch (yAxis.YAxisType)
                        {
                            case "Line":
                                // IndexOf counts every active axis, not just Line axes, so Rate
                                // and Accumulative entries shift the parity.
                                counter = yAxes.IndexOf(yAxis);
                                if (counter % 2 == 0)
                                    leftAxesCounter++;
                                else
                                    rightAxesCounter++;
                                break;
                            case "Rate":
                                leftAxesCounter++;
                                break;
                            case "Accumulative":
                                rightAxesCounter++;
                                break;
                        }
                    }
                }
                else
                {
                    // Outside accumulative mode, Accumulative axes are not counted, and the others
                    // alternate by their order among the non-accumulative ones. Example: [Line,
                    // Accumulative, Rate, Line] gives left 2 (Line, Line) and right 1 (Rate).
                    foreach (var yAxis in yAxes)
                    {
                        if (yAxis.YAxisType != CurveContainerType.Accumulative.ToString())
                        {
                            if (counter % 2 == 0)
                                leftAxesCounter++;
                            else
                                rightAxesCounter++;
                            counter++;
                        }
                    }
                }

                // Each side keeps its own maximum independently, so the result can pair the left
                // count of one chart with the right count of another.
                maxLeftAxes = Math.Max(maxLeftAxes, leftAxesCounter);
                maxRightAxes = Math.Max(maxRightAxes, rightAxesCounter);
            }
            return new Tuple<int, int>(maxLeftAxes, maxRightAxes);
        }

        private static void GenerateLegend(MultiChartControl control)
        {
            var singleChart = control.DataContext as DcaViewModel;
            // Nothing happens when DataContext is not a DcaViewModel.
            singleChart?.GenerateLegend();
        }

        private static void RemoveUnUsedYAxes(MultiChartControl control)
        {
            // Only children that are DataChartControls whose XmDataChart.Tag is a
            // MultiChartViewModel are examined.
            foreach (var charts in control.MainGrid.Children)
            {
                var chart = charts as DataChartControl;
                var multiChartVm = chart?.XmDataChart.Tag as MultiChartViewModel;
                if (multiChartVm != null)
                {
                    // Copied to a list because axes are removed from the same collection inside
                    // the loop.
                    var allNumericAxes = chart.XmDataChart.Axes.OfType<NumericYAxis>().ToList();
                    foreach (var axis in allNumericAxes)
                    {
                        var axisVm = (axis).Tag as ChartYAxisViewModel;
                        if (axisVm != null)
                        {
                            // An axis is removed when some entry in the chart view model's YAxes
                            // has the same Id as the axis's tagged view model. Axes without a
                            // ChartYAxisViewModel tag are kept.
                            if (!multiChartVm.YAxes.All(y => ((ChartYAxisViewModel)y).Id != axisVm.Id))
                            {
                                chart.XmDataChart.Axes.Remove(axis);
                            }
                        }
                    }
                }
            }
        }

        private static void GenerateAxes(IMultiChartViewModel viewModel, DataChartControl dataChartControl, Tuple<int, int> maxAxes)
        {
            // Nothing is generated when the view model's Parent is not a DcaViewModel.
            var vm = viewModel.Parent as DcaViewModel;
            if (vm == null) return;
            if (vm.IsAccumulative)
                GenerateCategorizedAxes(viewModel, dataChartControl, maxAxes);
            else
                GenerateAlternatingAxes(viewModel, dataChartControl, maxAxes);
        }

        /// <summary>
        /// Used when not in accumulative mode. Line and Rate axes alternate between the left and
        /// right sides in order, and the Accumulative axis is kept but hidden.
        /// </summary>
        private static void GenerateAlternatingAxes(IMultiChartViewModel viewModel, DataChartControl dataChartControl, Tuple<int, int> maxAxes)
        {
            var chartControl = dataChartControl.XmDataChart;
            if (chartControl == null) return;
            var xAxisViewModel = viewModel.XAxis;
            var dcaVM = viewModel.Parent as DcaViewModel;
            var yAxisViewModel = ((IYAxes)viewModel).YAxes;

            if (xAxisViewModel != null)
                DataChartBuilder.AddXAxis(chartControl, xAxisViewModel, viewModel.Parent.ElapsedTime);
            var xAxis = chartControl.Axes.OfType<NumericXAxis>().FirstOrDefault();
            var yAxis = new List<NumericYAxis>();
            // Returns before any Y axis is touched when there is no numeric X axis or no Y-axis
            // list, so the chart keeps its current Y axes.
            if (xAxis == null || yAxisViewModel == null) return;
            xAxis.ResetXAxisExtent(viewModel);

            // counterLeft counts only non-accumulative axes, so an Accumulative axis between two
            // others does not break the left/right alternation.
            var visibleLeftYAxes = yAxisViewModel.OfType<ChartYAxisViewModel>().Where(x => x.IsActive).ToList();
            var counterLeft = 0;
            foreach (var chartYAxisViewModel in visibleLeftYAxes)
            {
                var numericYAxis = GetYAxis(chartYAxisViewModel);
                yAxis.Add(numericYAxis);
                var chartAxisViewModel = numericYAxis.Tag as ChartYAxisViewModel;
                if (chartAxisViewModel != null)
                {
                    // Placement is written only when the label settings exist and are not frozen.
                    if (numericYAxis.LabelSettings != null && !numericYAxis.LabelSettings.IsFrozen)
                    {
                        if (chartAxisViewModel.YAxisType == CurveContainerType.Line.ToString())
                        {
                            // Labels on the left side are right-aligned and labels on the right
                            // side are left-aligned, so text sits next to the plot edge.
                            numericYAxis.LabelSettings.Location = counterLeft % 2 == 0 ? AxisLabelsLocation.OutsideLeft : AxisLabelsLocation.OutsideRight;
                            chartAxisViewModel.Label.TextAlignment = counterLeft % 2 == 0 ? TextAlignment.Right.ToString() : TextAlignment.Left.ToString();
                        }
                        if (chartAxisViewModel.YAxisType == CurveContainerType.Rate.ToString())
                        {
                            numericYAxis.LabelSettings.Location = counterLeft % 2 == 0 ? AxisLabelsLocation.OutsideLeft : AxisLabelsLocation.OutsideRight;
                            chartAxisViewModel.Label.TextAlignment = counterLeft % 2 == 0 ? TextAlignment.Right.ToString() : TextAlignment.Left.ToString();
                        }
                    }
                    // The Accumulative axis is recorded on the chart view model. This method is
                    // reached from GenerateAxes only when IsAccumulative is false, so here the
                    // axis ends up hidden, with a transparent color and no title.
                    if (chartYAxisViewModel.YAxisType == CurveContainerType.Accumulative.ToString())
                    {
                        var multiChartVm = viewModel as MultiChartViewModel;
                        if (multiChartVm != null)
                            multiChartVm.AccumulativeYAxis = numericYAxis;

                        var yAxisOfmModel = (ChartYAxisViewModel)numericYAxis.Tag;
                        var isAccumulative = dcaVM.IsAccumulative;
                        numericYAxis.Visibility = isAccumulative ? Visibility.Visible : Visibility.Hidden;
                        yAxisOfmModel.DefaultColor = isAccumulative ? System.Windows.Media.Colors.Black : System.Windows.Media.Colors.Transparent;
                        yAxisOfmModel.Title.IsVisible = isAccumulative;
                    }
                    else
                    {
                        counterLeft++;
                    }
                }
            }
            BuildActualYAxes(viewModel, maxAxes, yAxis, chartControl);
        }

        /// <summary>
        /// Used in accumulative mode. It places only active axes whose XAxisType matches the
        /// chart's own: Rate on the left, Accumulative on the right, and Line alternating.
        /// </summary>
        private static void GenerateCategorizedAxes(IMultiChartViewModel viewModel, DataChartControl dataChartControl, Tuple<int, int> maxAxes)
        {
            var chartControl = dataChartControl.XmDataChart;
            if (chartControl == null) return;
            var xAxisViewModel = viewModel.XAxis;
            var dcaVM = viewModel.Parent as DcaViewModel;
            var yAxisViewModel = ((IYAxes)viewModel).YAxes;

            if (xAxisViewModel != null)
                DataChartBuilder.AddXAxis(chartControl, xAxisViewModel, viewModel.Parent.ElapsedTime);
            var xAxis = chartControl.Axes.OfType<NumericXAxis>().FirstOrDefault();
            var yAxis = new List<NumericYAxis>();
            if (xAxis == null || yAxisViewModel == null) return;
            xAxis.ResetXAxisExtent(viewModel);

            var visibleLeftYAxes = yAxisViewModel.OfType<ChartYAxisViewModel>().Where(x => x.IsActive && x.XAxisType == viewModel.XAxisType).ToList();
            foreach (var chartYAxisViewModel in visibleLeftYAxes)
            {
                var numericYAxis = GetYAxis(chartYAxisViewModel);
                yAxis.Add(numericYAxis);
                var chartAxisViewModel = numericYAxis.Tag as ChartYAxisViewModel;
                if (chartAxisViewModel != null)
                {
                    // The Line side depends on the axis's index among all filtered axes, matching
                    // how GetMaxAxesNumber counts in accumulative mode. Example: [Rate, Line,
                    // Accumulative, Line] puts both Line axes (indexes 1 and 3) on the right.
                    var counterLeft = visibleLeftYAxes.IndexOf(chartYAxisViewModel);
                    if (numericYAxis.LabelSettings != null && !numericYAxis.LabelSettings.IsFrozen)
                    {
                        if (chartAxisViewModel.YAxisType == CurveContainerType.Rate.ToString())
                        {
                            numericYAxis.LabelSettings.Location = AxisLabelsLocation.OutsideLeft;
                            chartAxisViewModel.Label.TextAlignment = TextAlignment.Right.ToString();
                        }
                        if (chartAxisViewModel.YAxisType == CurveContainerType.Accumulative.ToString())
                        {
                            numericYAxis.LabelSettings.Location = AxisLabelsLocation.OutsideRight;
                            chartAxisViewModel.Label.TextAlignment = TextAlignment.Left.ToString();
                        }
                        if (chartAxisViewModel.YAxisType == CurveContainerType.Line.ToString())
                        {
                            numericYAxis.LabelSettings.Location = counterLeft % 2 == 0 ? AxisLabelsLocation.OutsideLeft : AxisLabelsLocation.OutsideRight;
                            chartAxisViewModel.Label.TextAlignment = counterLeft % 2 == 0 ? TextAlignment.Right.ToString() : TextAlignment.Left.ToString();
                        }
                    }
                    // Reached only when IsAccumulative is true, so the Accumulative axis is shown
                    // in black with its title visible, and it is stored as the chart's
                    // AccumulativeYAxis.
                    if (chartYAxisViewModel.YAxisType == CurveContainerType.Accumulative.ToString())
                    {
                        var multiChartVm = viewModel as MultiChartViewModel;
                        if (multiChartVm != null)
                            multiChartVm.AccumulativeYAxis = numericYAxis;

                        var yAxisOfmModel = (ChartYAxisViewModel)numericYAxis.Tag;
                        var isAccumulative = dcaVM.IsAccumulative;
                        numericYAxis.Visibility = isAccumulative ? Visibility.Visible : Visibility.Hidden;
                        yAxisOfmModel.DefaultColor = isAccumulative ? System.Windows.Media.Colors.Black : System.Windows.Media.Colors.Transparent;
                        yAxisOfmModel.Title.IsVisible = isAccumulative;
                    }
                }
            }
            BuildActualYAxes(viewModel, maxAxes, yAxis, chartControl);
        }

        /// <summary>
        /// Replaces every NumericYAxis on the chart in this order: left placeholders, real left
        /// axes, right placeholders, real right axes. Example: maxAxes (3, 1) with one real left
        /// axis and one real right axis adds two hidden left placeholders and no right placeholder.
        /// </summary>
        private static void BuildActualYAxes(IMultiChartViewModel viewModel, Tuple<int, int> maxAxes, List<NumericYAxis> newYAxes, XamDataChart xmDataChart)
        {
            // Sides are read from the label locations set by the axis generators. Axes with any
            // other location are left out of the rebuilt collection.
            var existingLeftAxes = newYAxes.Where(a => a.LabelSettings.Location == AxisLabelsLocation.OutsideLeft).ToList();
            var existingRightAxes = newYAxes.Where(a => a.LabelSettings.Location == AxisLabelsLocation.OutsideRight).ToList();
            // With no Parent the chart's axes are left unchanged.
            if (viewModel.Parent == null) return;

            // Copied to a list so that removing axes does not modify the collection being
            // enumerated.
            foreach (var numericYAxis in xmDataChart.Axes.OfType<NumericYAxis>().ToList())
            {
                xmDataChart.Axes.Remove(numericYAxis);
            }

            using (var builder = new SelectiveAxisCollectionBuilder<NumericYAxis>(xmDataChart.Axes))
            {
                // Math.Max keeps the count at zero when this chart already has at least as many
                // left axes as the maximum.
                for (int i = 0; i < Math.Max(0, maxAxes.Item1 - existingLeftAxes.Count); i++)
                {
                    // Placeholder view models are Line-typed with a transparent color, and the
                    // axis is hidden with transparent labels, so each one takes up a slot without
                    // showing anything.
                    var viewModelEmpty = new ChartYAxisViewModel(DeclineCurvesAnalysis.ViewModelFactory, new OfmYAxis())
                    {
                        DefaultColor = System.Windows.Media.Colors.Transparent,
                        YAxisType = CurveContainerType.Line.ToString(),
                    };
                    var yAxisEmpty = new NumericYAxis
                    {
                        Tag = viewModelEmpty,
                        Visibility = Visibility.Hidden,
                        LabelSettings = new AxisLabelSettings
                        {
                            Location = AxisLabelsLocation.OutsideLeft,
                            Foreground = System.Windows.Media.Brushes.Transparent
                        }
                    };
                    yAxisEmpty.Label = yAxisEmpty.GetLabelDataTemplate();

                    builder.Update(yAxisEmpty);
                }

                var leftAxes = newYAxes.Where(a => a.LabelSettings.Location == AxisLabelsLocation.OutsideLeft);
                foreach (var yAxis in leftAxes)
                {
                    // Each real axis is added as a new NumericYAxis that copies the built axis's
                    // tag, visibility, label location and foreground. The label template is
                    // regenerated for the copy.
                    var newYAxis = new NumericYAxis
                    {
                        Tag = yAxis.Tag,
                        Visibility = yAxis.Visibility,
                        LabelSettings = new AxisLabelSettings
                        {
                            Location = yAxis.LabelSettings.Location,
                            Foreground = yAxis.LabelSettings.Foreground
                        }

                    };
                    newYAxis.Label = newYAxis.GetLabelDataTemplate();
                    builder.Update(newYAxis);
                }

                // Pads the right side up to maxAxes.Item2, in the same way as the left side.
                for (int i = 0; i < Math.Max(0, maxAxes.Item2 - existingRightAxes.Count); i++)
                {

                    var viewModelEmpty = new ChartYAxisViewModel(DeclineCurvesAnalysis.ViewModelFactory, new OfmYAxis())
                    {
                        DefaultColor = System.Windows.Media.Colors.Transparent,
                        YAxisType = CurveContainerType.Line.ToString(),
                    };
                    var yAxisEmpty = new NumericYAxis
                    {
                        Tag = viewModelEmpty,
                        Visibility = System.Windows.Visibility.Hidden,
                        LabelSettings = new AxisLabelSettings
                        {
                            Location = AxisLabelsLocation.OutsideRight,
                            Foreground = System.Windows.Media.Brushes.Transparent
                        }
                    };

                    yAxisEmpty.Label = yAxisEmpty.GetLabelDataTemplate();

                    builder.Update(yAxisEmpty);
                }

                var rightAxes = newYAxes.Where(a => a.LabelSettings.Location == AxisLabelsLocation.OutsideRight);
                foreach (var yAxis in rightAxes)
                {
                    // Right-side copies compute their label foreground: transparent when the built
                    // axis is hidden, otherwise the axis label brush with black passed as the
                    // fallback color.
                    var axis = new NumericYAxis
                    {
                        Tag = yAxis.Tag,
                        Visibility = yAxis.Visibility,
                        LabelSettings = new AxisLabelSettings
                        {
                            Location = yAxis.LabelSettings.Location,
                            Foreground = yAxis.Visibility == System.Windows.Visibility.Hidden ? System.Windows.Media.Brushes.Transparent : 
                            yAxis.GetLabelBrush(System.Windows.Media.Colors.Black)
                        }
                    };
                    axis.Label = axis.GetLabelDataTemplate();
                    builder.Update(axis);
                }
            }
        }

        /// <summary>
        /// Creates a fresh NumericYAxis named "LineYAxis" for every view model, with empty label
        /// settings that the generators fill in later.
        /// </summary>
        private static NumericYAxis GetYAxis(ChartYAxisViewModel yAxisViewModel)
        {
            var numericYAxis = new NumericYAxis
            {
                Name = "LineYAxis",
                LabelSettings = new AxisLabelSettings(),
                Tag = yAxisViewModel
            };
            numericYAxis.Label = numericYAxis.GetLabelDataTemplate();
            // Sets the Tag again if it changed after the label template call, so the returned axis
            // always carries the given view model.
            if (numericYAxis.Tag != yAxisViewModel)
            {
                numericYAxis.Tag = yAxisViewModel;
            }
            return numericYAxis;
        }

    }
}
