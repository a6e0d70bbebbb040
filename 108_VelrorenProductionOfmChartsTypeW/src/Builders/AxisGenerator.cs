/*
 * Builds and maintains the axes of an Infragistics XamDataChart from view models assigned through
 * attached properties. Setting the X axis for the first time, with the primary Y axis already set,
 * clears the chart and creates one X axis and up to three Y axes. Later changes arrive through
 * handlers that the callbacks attach to the X view model and to the Y-axis collections. Each
 * chart's handlers live in a weak table keyed by chart and property, so replacing a value detaches
 * the handlers attached for the previous one. Y axes are matched to view models by Id through the
 * axis Tag, and label extents are recomputed after range changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Common.Converters;

namespace Velroren.Production.Ofm.Charts.TypeWell.Builders
{
    public class AxisGenerator : DependencyObject
    {
        // Handlers attached for each chart and attached property, kept so they can be detached later.
        private static readonly ConditionalWeakTable<XamDataChart, Dictionary<DependencyProperty, Delegate[]>> AttachedHandlers =
            new ConditionalWeakTable<XamDataChart, Dictionary<DependencyProperty, Delegate[]>>();

        #region Attached Properties

        // Using a DependencyProperty as the backing store for YAxis.This enables animation, styling, binding, etc...
        public static readonly DependencyProperty YAxisProperty =
            DependencyProperty.RegisterAttached("YAxis", typeof(object), typeof(AxisGenerator),
                new PropertyMetadata(null, AxesChangedCallBack));

        public static object GetYAxis(DependencyObject obj)
        {
            return obj.GetValue(YAxisProperty);
        }

        public static void SetYAxis(DependencyObject obj, object value)
        {
            obj.SetValue(YAxisProperty, value);
        }

        // Using a DependencyProperty as the backing store for YAxis2.This enables animation, styling, binding, etc...
        public static readonly DependencyProperty YAxisProperty2 =
            DependencyProperty.RegisterAttached("YAxis2", typeof(object), typeof(AxisGenerator),
                new PropertyMetadata(null, AxesChangedCallBack));

        public static object GetYAxis2(DependencyObject obj)
        {
            return obj.GetValue(YAxisProperty2);
        }

        public static void SetYAxis2(DependencyObject obj, object value)
        {
            obj.SetValue(YAxisProperty2, value);
        }

        // Using a DependencyProperty as the backing store for YAxis3.This enables animation, styling, binding, etc...
        public static readonly DependencyProperty YAxisProperty3 =
            DependencyProperty.RegisterAttached("YAxis3", typeof(object), typeof(AxisGenerator),
                new PropertyMetadata(null, AxesChangedCallBack));

        public static object GetYAxis3(DependencyObject obj)
        {
            return obj.GetValue(YAxisProperty3);
        }

        public static void SetYAxis3(DependencyObject obj, object value)
        {
            obj.SetValue(YAxisProperty3, value);
        }

        // Using a DependencyProperty as the backing store for XAxis.This enables animation, styling, binding, etc...
        public static readonly DependencyProperty XAxisProperty =
            DependencyProperty.RegisterAttached("XAxis", typeof(object), typeof(AxisGenerator),
                new PropertyMetadata(null, XAxisChangedCallBack));

        public static void SetXAxis(DependencyObject element, object value)
        {
            element.SetValue(XAxisProperty, value);
        }

        public static object GetXAxis(DependencyObject element)
        {
            return element.GetValue(XAxisProperty);
        }

        /// <summary>
        /// Style for the X axis when it shows elapsed-time numbers; SetUpNumericXAxis reads it from
        /// the chart.
        /// </summary>
        public static readonly DependencyProperty XAxisStyleProperty =
            DependencyProperty.RegisterAttached("XAxisStyle", typeof(object), typeof(AxisGenerator),
                new PropertyMetadata(null));

        public static void SetXAxisStyle(DependencyObject element, object value)
        {
            element.SetValue(XAxisStyleProperty, value);
        }

        public static object GetXAxisStyle(DependencyObject element)
        {
            return element.GetValue(XAxisStyleProperty);
        }

        /// <summary>
        /// Style for the X axis when it shows dates; AddXAxis also uses it as the starting style
        /// before SetupXAxisView picks the final one.
        /// </summary>
        public static readonly DependencyProperty DateTimeXAxisStyleProperty =
            DependencyProperty.RegisterAttached("DateTimeXAxisStyle", typeof(object), typeof(AxisGenerator),
                new PropertyMetadata(null));

        public static void SetDateTimeXAxisStyle(DependencyObject element, object value)
        {
            element.SetValue(DateTimeXAxisStyleProperty, value);
        }

        public static object GetDateTimeXAxisStyle(DependencyObject element)
        {
            return element.GetValue(DateTimeXAxisStyleProperty);
        }

        #endregion

        #region Methods

        /// <summary>
        /// <para>
        /// XAxisChangedCallBack - Executed when we XAxis attached property is changed.
        /// </para>
        /// </summary>
        /// <param name="d">
        ///  <para>Type: <see cref="DependencyObject"/></para>
        ///  <para>DependencyObject Parameter.</para>
        /// </param>
        /// <param name="e">
        ///  <para>Type: <see cref="DependencyPropertyChangedEventArgs"/></para>
        ///  <para>DependencyPropertyChangedEventArgs Parameter.</para>
        /// </param>
        private static void XAxisChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only charts are handled; on any other element the value is stored but nothing is
            // built or attached.
            var xmDataChart = d as XamDataChart;
            if (xmDataChart == null)
                return;
            var yAxisVm = AxisGenerator.GetYAxis(d) as YAxisViewModel;
            var yAxisVm2 = AxisGenerator.GetYAxis2(d) as YAxisViewModel;
            var yAxisVm3 = AxisGenerator.GetYAxis3(d) as YAxisViewModel;
            var oldXAxisVm = e.OldValue as XAxisViewModel;
            var xAxisVm = e.NewValue as XAxisViewModel;
            // Rebuilds the X axis when the new view model reports IsVariableTypeDate, because
            // RemoveXAxis and AddXAxis run SetupXAxisView again, which re-reads the chart's
            // elapsed-time setting.
            PropertyChangedEventHandler onXVmOnPropertyChanged = (x, y) =>
            {
                if (y.PropertyName != nameof(xAxisVm.IsVariableTypeDate))
                    return;
                RemoveXAxis(xmDataChart);
                AddXAxis(xmDataChart, xAxisVm);
            };
            // GetOrCreateValue gives each chart its own dictionary, and the weak table does not
            // keep the chart alive.
            var handlers = AttachedHandlers.GetOrCreateValue(xmDataChart);
            Delegate[] oldHandlers;
            if (oldXAxisVm != null && handlers.TryGetValue(e.Property, out oldHandlers))
            {
                // The handler stored on the earlier call is the one attached to the old view model.
                oldXAxisVm.PropertyChanged -= (PropertyChangedEventHandler)oldHandlers[0];
            }
            // The new handler is recorded even when the new value is null, so the next change
            // looks up whichever delegate was stored last.
            handlers[e.Property] = new Delegate[] { onXVmOnPropertyChanged };
            if (xAxisVm != null)
                xAxisVm.PropertyChanged += onXVmOnPropertyChanged;
            // Axes are generated only when an X view model is assigned for the first time and the
            // primary Y value is already present. Later X changes only swap the handler, so the Y
            // axis must be set before the X axis for the initial build to happen.
            if (e.OldValue == null && yAxisVm != null)
            {
                GenerateAxes(xmDataChart, xAxisVm, yAxisVm, yAxisVm2, yAxisVm3);
            }
        }

        /// <summary>
        /// Attached-property callback shared by YAxis, YAxis2 and YAxis3; it wires the chart to the
        /// assigned collection rather than building axes itself.
        /// </summary>
        protected static void AxesChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var xmDataChart = d as XamDataChart;
            if (xmDataChart == null)
                return;
            // Old and new values are both treated as collections of Y-axis view models; a value of
            // any other type gets no handlers.
            var notifyCollection = e.NewValue as OfmListViewModel;
            var yAxes = e.OldValue as OfmListViewModel;
            NotifyCollectionChangedEventHandler onNotifyCollectionChangedEventHandler = (s, e2) =>
            {
                // Move, Replace and Reset leave the axes as they are. Every action, including
                // these, ends with PositionYAxes.
                switch (e2.Action)
                {
                    case NotifyCollectionChangedAction.Move:
                        break;
                    case NotifyCollectionChangedAction.Remove:
                        // Each removed view model takes away the chart axis whose Tag has the same
                        // Id, if there is one.
                        foreach (YAxisViewModel vm in e2.OldItems)
                        {
                            var yAxis =
                                GetNumericYAxis(xmDataChart.Axes.OfType<NumericYAxis>(), vm);
                            if (yAxis != null)
                                xmDataChart.Axes.Remove(yAxis);
                        }
                        break;
                    case NotifyCollectionChangedAction.Add:
                        // Only the first new item is checked: if it is missing or inactive, no
                        // axes are rebuilt.
                        var newVm = e2.NewItems[0] as YAxisViewModel;
                        if (newVm == null || !newVm.IsActive)
                            break;
                        // All Y axes are taken off and re-added in collection order, so the
                        // chart's axis order follows the collection. Existing axis objects are
                        // reused by Id, and active view models without one get a new axis. For
                        // example, with active items A and B and a new C, the axes for A and B are
                        // re-added and C's axis is created after them.
                        var gridAxes = xmDataChart.Axes.OfType<NumericYAxis>().ToList();
                        foreach (var numericYAxis in gridAxes)
                        {
                            xmDataChart.Axes.Remove(numericYAxis);
                        }
                        if (notifyCollection != null)
                        foreach (var yAxisViewModel in
                            notifyCollection.OfType<YAxisViewModel>().Where(x => x.IsActive).ToList())
                        {
                            var axis = GetNumericYAxis(gridAxes, yAxisViewModel);
                            if (axis != null)
                            {
                                xmDataChart.Axes.Add(axis);
                            }
                            else
                            {
                                AddYAxis(xmDataChart, yAxisViewModel, "YAxis");
                            }

                        }
                        break;
                    case NotifyCollectionChangedAction.Replace:
                        break;
                    case NotifyCollectionChangedAction.Reset:
                        break;
                }
                PositionYAxes(xmDataChart);
            };
            // Reacts only when the collection itself raises PropertyChanged for IsVisible, then
            // syncs the axes with the active view models and repositions them.
            PropertyChangedEventHandler onYAxisPropertyChanged = (x, y) =>
            {
                if (y.PropertyName != nameof(YAxisViewModel.IsVisible))
                    return;
                RegenerateYAxes(xmDataChart, notifyCollection);
                PositionYAxes(xmDataChart);
            };

            // Each property keeps its own pair of handlers, so the three Y-axis collections of one
            // chart are detached independently.
            var handlers = AttachedHandlers.GetOrCreateValue(xmDataChart);
            Delegate[] oldHandlers;
            if (yAxes != null && handlers.TryGetValue(e.Property, out oldHandlers))
            {
                // The handlers stored on the earlier call are the ones attached to this collection.
                yAxes.CollectionChanged -= (NotifyCollectionChangedEventHandler)oldHandlers[0];
                yAxes.PropertyChanged -= (PropertyChangedEventHandler)oldHandlers[1];
            }
            // Stored in the order collection-changed, then property-changed; the detach code above
            // relies on that order.
            handlers[e.Property] = new Delegate[] { onNotifyCollectionChangedEventHandler, onYAxisPropertyChanged };
            if (notifyCollection == null)
                return;
            notifyCollection.CollectionChanged += onNotifyCollectionChangedEventHandler;
            notifyCollection.PropertyChanged += onYAxisPropertyChanged;
        }

        /// <summary>
        /// Brings the chart's Y axes in line with the active view models without clearing them:
        /// matching axes stay, missing ones are created and appended, and axes with no active view
        /// model are removed. Example: with axes for A and B and active view models B and C, B is
        /// kept, C is added after it and A is removed, leaving B then C.
        /// </summary>
        internal static void RegenerateYAxes(XamDataChart xmDataChart, OfmListViewModel yAxes)
        {
            var activeYAxes = xmDataChart.Axes.OfType<NumericYAxis>().ToList();
            var vms = yAxes.OfType<YAxisViewModel>().Where(x => x.IsActive).ToList();
            var axesToRemove = activeYAxes.ToList();
            foreach (var yAxisVm in vms)
            {
                var axis =
                    GetNumericYAxis(activeYAxes, yAxisVm);
                if (axis != null)
                {
                    if (!xmDataChart.Axes.Contains(axis))
                        xmDataChart.Axes.Add(axis);
                    axesToRemove.Remove(axis);
                }
                else
                {
                    AddYAxis(xmDataChart, yAxisVm, "YAxis");
                }
            }
            foreach (var numericYAxis in axesToRemove)
            {
                xmDataChart.Axes.Remove(numericYAxis);
            }
        }

        /// <summary>
        /// Alternates the Y axes by their order among the chart's Y axes. Even positions get labels
        /// outside left with right-aligned text, and odd positions get labels outside right with
        /// left-aligned text. With three Y axes, the first and third go left and the second goes
        /// right.
        /// </summary>
        internal static void PositionYAxes(XamDataChart xmDataChart)
        {
            if (xmDataChart == null)
                return;
            var numericYAxes = xmDataChart.Axes.OfType<NumericYAxis>().ToList();
            foreach (var numericYAxis in numericYAxes)
            {
                var index = numericYAxes.IndexOf(numericYAxis);
                // Frozen label settings are left untouched.
                if (numericYAxis.LabelSettings != null && !numericYAxis.LabelSettings.IsFrozen)
                    numericYAxis.LabelSettings.Location = index % 2 == 0
                        ? AxisLabelsLocation.OutsideLeft
                        : AxisLabelsLocation.OutsideRight;
                // The alignment is written, as a string, to the view model's label rather than to
                // the axis.
                var axisVm = numericYAxis.Tag as AxisViewModelBase;
                if (axisVm != null)
                    axisVm.Label.TextAlignment = (index % 2 == 0
                        ? TextAlignment.Right.ToString()
                        : TextAlignment.Left.ToString());
            }
        }

        /// <summary>
        /// Takes every numeric X axis off the chart; the Y axes are kept.
        /// </summary>
        internal static void RemoveXAxis(XamDataChart xmDataChart)
        {
            var xAxes = xmDataChart.Axes.OfType<NumericXAxis>().ToList();
            foreach (var numericXAxis in xAxes)
            {
                xmDataChart.Axes.Remove(numericXAxis);
            }
            var xAxis = xmDataChart.Axes.OfType<NumericXAxis>().FirstOrDefault();
            if (xAxis != null)
                xmDataChart.Axes.Remove(xAxis);
        }

        /// <summary>
        /// Tag is set in the initializer before SetupXAxisView because the label templates read the
        /// view model from the Tag when they are built. The date style is only a starting value
        /// that the setup replaces.
        /// </summary>
        private static void AddXAxis(XamDataChart xmDataChart, XAxisViewModel xAxisVm)
        {
            var xAxis = new NumericXAxis
            {
                Style = GetDateTimeXAxisStyle(xmDataChart) as Style,
                Tag = xAxisVm,
                Name = "xAxis"
            };
            SetupXAxisView(xmDataChart, xAxis, xAxisVm);
            xmDataChart.Axes.Add(xAxis);

        }

        public static void SetupXAxisView (XamDataChart xmDataChart,NumericXAxis xAxis, XAxisViewModel xAxisVm)
        {
            // Uses numeric elapsed-time labels when the chart's data context is the type-well
            // model with an elapsed option other than None. Any other data context, including
            // null, gives date labels.
            var typeWell = xmDataChart.DataContext as TypePelriTecModel;
            if (typeWell != null && typeWell.ElapsedTime != ElapsedOptions.None)
                SetUpNumericXAxis(xmDataChart, xAxis);
            else
                SetUpDateTimeXAxis(xmDataChart, xAxis);
        }

        /// <summary>
        /// Clearing TickmarkValues drops DateTickMarkValues so the axis places its own ticks; the
        /// range handler keeps the label extent in step with the range.
        /// </summary>
        internal static void SetUpNumericXAxis(XamDataChart xmDataChart, NumericXAxis xAxis)
        {
            xAxis.Style = GetXAxisStyle(xmDataChart) as Style;
            xAxis.TickmarkValues = null;
            xAxis.Label = GetNumericXAxisLabelTemplate(xAxis);
            xAxis.RangeChanged += AxisOnRangeChanged;
        }

        /// <summary>
        /// Each tick label is a TextBlock whose text is the tick value formatted by
        /// DoubleStringConverter with the view model's FormatString.Text. Its font, visibility and
        /// color bind through the axis Tag, so edits to the label settings show without rebuilding
        /// the template.
        /// </summary>
        public static DataTemplate GetNumericXAxisLabelTemplate(NumericXAxis xAxis)
        {
            var dataTemplate = new DataTemplate();
            var factory = new FrameworkElementFactory(typeof(TextBlock)) { Name = "NumericLabelFactory" };
            // The format binding uses the Tag read here, so it stays on this view model if the Tag
            // is later replaced; the other bindings follow the Tag.
            var xAxisVm = xAxis.Tag as XAxisViewModel;
            MultiBinding multiBinding = new MultiBinding { Converter = new DoubleStringConverter() };
            multiBinding.Bindings.Add(new Binding("Item"));
            multiBinding.Bindings.Add(new Binding("FormatString.Text") { Source = xAxisVm });
            factory.SetBinding(TextBlock.TextProperty, multiBinding);
            var binding = new Binding("Tag") { Source = xAxis };
            factory.SetBinding(TextBlock.TagProperty, binding);
            binding = new Binding("Tag.Label.Font.Name")
            {
                Source = xAxis,
                Converter = new FontNameToFontFamilyConverter()
            };
            factory.SetBinding(TextBlock.FontFamilyProperty, binding);
            binding = new Binding("Tag.Label.Font.Size") { Source = xAxis };
            factory.SetBinding(TextBlock.FontSizeProperty, binding);
            binding = new Binding("Tag.Label.Font.IsBold")
            {
                Source = xAxis,
                Converter = new BoolToBoldConverter()
            };
            factory.SetBinding(TextBlock.FontWeightProperty, binding);
            binding = new Binding("Tag.Label.Font.IsItalic")
            {
                Source = xAxis,
                Converter = new BoolToItalicConverter()
            };

            factory.SetBinding(TextBlock.FontStyleProperty, binding);
            binding = new Binding("Tag.Label.IsVisible")
            {
                Source = xAxis,
                Converter = new BoolToVisibilityConverter()
            };
            factory.SetBinding(TextBlock.VisibilityProperty, binding);
            binding = new Binding("Tag.Color")
            {
                Source = xAxis,
                Converter = new ColorToSolidColorBrushValueConverter()
            };
            factory.SetBinding(TextBlock.ForegroundProperty, binding);
            dataTemplate.VisualTree = factory;
            return dataTemplate;
        }

        /// <summary>
        /// Date mode installs DateTickMarkValues, so ticks fall on whole multiples of the major
        /// interval.
        /// </summary>
        internal static void SetUpDateTimeXAxis(XamDataChart xmDataChart, NumericXAxis xAxis)
        {
            xAxis.Style = GetDateTimeXAxisStyle(xmDataChart) as Style;
            xAxis.TickmarkValues = new DateTickMarkValues(xAxis);
            xAxis.Label = GetDateTimeXAxisLabelTemplate(xAxis);

        }

        /// <summary>
        /// Each label is a DateTimeXAxisLabel that receives the tick value through its Date
        /// property and the axis view model through Tag.
        /// </summary>
        public static DataTemplate GetDateTimeXAxisLabelTemplate(NumericXAxis xAxis)
        {
            var dataTemplate = new DataTemplate();
            var factory = new FrameworkElementFactory(typeof(DateTimeXAxisLabel)) { Name = "myAxisLabelFactory" };
            var binding = new Binding("Item");
            factory.SetBinding(DateTimeXAxisLabel.DateProperty, binding);
            binding = new Binding("Tag") { Source = xAxis };
            factory.SetBinding(TextBlock.TagProperty, binding);

            dataTemplate.VisualTree = factory;
            return dataTemplate;
        }

        /// <summary>
        /// Rebuilds all axes from scratch: the X axis first, then the primary Y axis outside left,
        /// the second outside right and an optional third also outside right. Returns without
        /// changes unless the X view model and the first two Y view models are present.
        /// </summary>
        private static void GenerateAxes(XamDataChart xmDataChart, XAxisViewModel xAxisVm, YAxisViewModel yAxisVm, YAxisViewModel yAxisVm2, YAxisViewModel yAxisVm3)
        {
            if (yAxisVm == null || yAxisVm2 == null || xAxisVm == null)
                return;
            // Clearing first drops every earlier axis, so the new set does not mix with axes built
            // before.
            xmDataChart.Axes.Clear();
            AddXAxis(xmDataChart, xAxisVm);
            var yAxis = AddYAxis(xmDataChart, yAxisVm, "YAxis");

            if (yAxis.LabelSettings != null && !yAxis.LabelSettings.IsFrozen)
                yAxis.LabelSettings.Location = AxisLabelsLocation.OutsideLeft;
            var labelVM = yAxis.Tag as AxisViewModelBase;
            if (labelVM != null)
                labelVM.Label.TextAlignment = TextAlignment.Right.ToString();

            var yAxis2 = AddYAxis(xmDataChart, yAxisVm2, "YAxis2");
            if (yAxis2.LabelSettings != null && !yAxis2.LabelSettings.IsFrozen)
                yAxis2.LabelSettings.Location = AxisLabelsLocation.OutsideRight;
            var yAxis2Name = yAxis2.Tag as AxisViewModelBase;
            if (yAxis2Name != null)
                yAxis2Name.Label.TextAlignment = TextAlignment.Left.ToString();

            
            // The third y axis is optional.
            if (yAxisVm3 == null)
                return;
            // PositionYAxes would put a third axis on the left by index; here it is placed on the
            // right.
            var yAxis3 = AddYAxis(xmDataChart, yAxisVm3, "YAxis3");
            if (yAxis3.LabelSettings != null && !yAxis3.LabelSettings.IsFrozen)
                yAxis3.LabelSettings.Location = AxisLabelsLocation.OutsideRight;
            var yAxis3Name = yAxis3.Tag as AxisViewModelBase;
            if (yAxis3Name != null)
                yAxis3Name.Label.TextAlignment = TextAlignment.Left.ToString();
        }

        /// <summary>
        /// Returns the chart's existing axis for the view model's Id when there is one, ignoring
        /// the name. Otherwise it creates a Y axis with fresh label settings, so the positioning
        /// code has settings to write, and hooks the range handler so its label extent follows
        /// range changes.
        /// </summary>
        private static NumericYAxis AddYAxis(XamDataChart xmDataChart, YAxisViewModel yAxisViewModel, string name)
        {
            var gridAxis = GetNumericYAxis(xmDataChart.Axes.OfType<NumericYAxis>(), yAxisViewModel);
            if (gridAxis != null)
                return gridAxis;
            var yAxis = new NumericYAxis { Name = name };
            yAxis.RangeChanged += AxisOnRangeChanged;
            yAxis.LabelSettings = new AxisLabelSettings();
            yAxis.Label = yAxis.GetLabelDataTemplate();
            yAxis.Tag = yAxisViewModel;
            xmDataChart.Axes.Add(yAxis);
            return yAxis;
        }

        /// <summary>
        /// Finds the first axis whose Tag is a YAxisViewModel with the same Id. Axes tagged with
        /// anything else are skipped, and null is returned when nothing matches.
        /// </summary>
        private static NumericYAxis GetNumericYAxis(IEnumerable<NumericYAxis> yAxes, YAxisViewModel yAxisViewModel)
        {
            return yAxes.Select(yAxis => new
            {
                yAxis,
                vm = yAxis.Tag as YAxisViewModel
            }).Where(c => c.vm != null).Where(c => c.vm.Id == yAxisViewModel.Id).Select(c => c.yAxis).FirstOrDefault();
        }

        /// <summary>
        /// The extent update is queued on the axis dispatcher at Input priority rather than run
        /// inside the range event. A sender that is not a straight numeric axis is ignored.
        /// </summary>
        internal static void AxisOnRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            (sender as StraightNumericAxisBase)?.Dispatcher.BeginInvoke(
                    new Action(() =>
                    {
                        ResetLabelSettingsExtent(sender);
                    }), System.Windows.Threading.DispatcherPriority.Input, null);
        }

        /// <summary>
        /// Recomputes the label area size from the label and title settings; axes without label
        /// settings, or with frozen ones, keep their extent.
        /// </summary>
        internal static void ResetLabelSettingsExtent(object sender)
        {
            var axis = sender as StraightNumericAxisBase;
            if (axis?.LabelSettings == null)
                return;
            if (axis.LabelSettings.IsFrozen)
                return;
            axis.LabelSettings.Extent = axis.GetChartAxisExtent(axis.LabelSettings, axis.TitleSettings);
        }

        #endregion
    }
}
