/*
 * Builds and maintains the axes of an Infragistics XamDataChart from view models attached to it
 * through attached properties. Setting the x-axis, primary y-axis or secondary y-axis property
 * unhooks the previous view model's PropertyChanged handler, hooks a new one and stores it on the
 * chart. When one of these properties is first set and all three view models are present, the
 * chart's axes are cleared and rebuilt: one numeric x-axis, plus a numeric y-axis for each active
 * y-axis view model. Y-axes are matched back to their view models by the Id of the view model kept
 * in each axis's Tag. Each generated axis recomputes its label extent on the dispatcher after its
 * range changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infragistics;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Charts.CdfChart.Utilities;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Converters;

namespace Velroren.Production.Ofm.Charts.CdfChart.Generators
{
    /// <summary>
    /// Provides methods for dynamically generating axes controls
    /// </summary>
    public class AxisGenerator : DependencyObject
    {
        #region Properties

        /// <summary>
        /// Holds the primary y-axis view model; its change callback runs YAxisChangedCallBack with
        /// isPrimary true, which puts the axis labels outside on the left.
        /// </summary>
        public static readonly DependencyProperty PrimaryYAxisProperty = DependencyProperty.RegisterAttached("PrimaryYAxis", typeof(object), typeof(AxisGenerator), new PropertyMetadata(null, PrimaryYAxisChangedCallBack));
        public static object GetPrimaryYAxis(DependencyObject obj) => obj.GetValue(PrimaryYAxisProperty);
        public static void SetPrimaryYAxis(DependencyObject obj, object value) => obj.SetValue(PrimaryYAxisProperty, value);

        /// <summary>
        /// Holds the secondary y-axis view model; its callback passes isPrimary false, so its
        /// labels go outside on the right and it uses its own handler slot.
        /// </summary>
        public static readonly DependencyProperty SecondaryYAxisProperty = DependencyProperty.RegisterAttached("SecondaryYAxis", typeof(object), typeof(AxisGenerator), new PropertyMetadata(null, SecondaryYAxisChangedCallBack));
        public static object GetSecondaryYAxis(DependencyObject obj) => obj.GetValue(SecondaryYAxisProperty);
        public static void SetSecondaryYAxis(DependencyObject obj, object value) => obj.SetValue(SecondaryYAxisProperty, value);

        /// <summary>
        /// Style for every NumericYAxis. A change restyles the y-axes already on the chart at once,
        /// and AddYAxis reads it again for axes created later.
        /// </summary>
        public static readonly DependencyProperty YAxisStyleProperty = DependencyProperty.RegisterAttached("YAxisStyle", typeof(object), typeof(AxisGenerator), new PropertyMetadata(null, AxisStyleChangedCallBack));
        public static object GetYAxisStyle(DependencyObject obj) => obj.GetValue(YAxisStyleProperty);
        public static void SetYAxisStyle(DependencyObject obj, object value) => obj.SetValue(YAxisStyleProperty, value);

        /// <summary>
        /// Holds the CdfXAxisViewModel that drives the single numeric x-axis.
        /// </summary>
        public static readonly DependencyProperty XAxisProperty = DependencyProperty.RegisterAttached("XAxis", typeof(object), typeof(AxisGenerator), new PropertyMetadata(null, XAxisChangedCallBack));
        public static void SetXAxis(DependencyObject element, Object value) => element.SetValue(XAxisProperty, value);
        public static Object GetXAxis(DependencyObject element) => element.GetValue(XAxisProperty);


        /// <summary>
        /// Has no change callback and is read only when an x-axis is set up, so a new value affects
        /// only x-axes created afterwards.
        /// </summary>
        public static readonly DependencyProperty XAxisStyleProperty = DependencyProperty.RegisterAttached("XAxisStyle", typeof(object), typeof(AxisGenerator), new PropertyMetadata(null));
        public static void SetXAxisStyle(DependencyObject element, Object value) => element.SetValue(XAxisStyleProperty, value);
        public static Object GetXAxisStyle(DependencyObject element) => element.GetValue(XAxisStyleProperty);

        public static readonly DependencyProperty DateTimeXAxisStyleProperty = DependencyProperty.RegisterAttached("DateTimeXAxisStyle", typeof(object), typeof(AxisGenerator), new PropertyMetadata(null));
        public static void SetDateTimeXAxisStyle(DependencyObject element, Object value) => element.SetValue(DateTimeXAxisStyleProperty, value);
        public static Object GetDateTimeXAxisStyle(DependencyObject element) => element.GetValue(DateTimeXAxisStyleProperty);

        /// <summary>
        /// Private slots on the chart holding the last PropertyChanged handler attached for each
        /// axis property, so a replacement can unsubscribe exactly that delegate.
        /// </summary>
        private static readonly DependencyProperty XAxisHandlerProperty = DependencyProperty.RegisterAttached("XAxisHandler", typeof(PropertyChangedEventHandler), typeof(AxisGenerator), new PropertyMetadata(null));
        private static readonly DependencyProperty PrimaryYAxisHandlerProperty = DependencyProperty.RegisterAttached("PrimaryYAxisHandler", typeof(PropertyChangedEventHandler), typeof(AxisGenerator), new PropertyMetadata(null));
        private static readonly DependencyProperty SecondaryYAxisHandlerProperty = DependencyProperty.RegisterAttached("SecondaryYAxisHandler", typeof(PropertyChangedEventHandler), typeof(AxisGenerator), new PropertyMetadata(null));

        #endregion

        /// <summary>
        /// Gives each NumericYAxis on the chart the new value; a value that is not a Style becomes
        /// null through the as-cast, so their Style is cleared.
        /// </summary>
        private static void AxisStyleChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is XamDataChart xmDataChart))
                return;

            var axes = xmDataChart.Axes.Where(q => q is NumericYAxis);

            foreach (var axis in axes)
            {
                axis.Style = e.NewValue as Style;
            }
        }

        /// <summary>
        /// Generates axes when the x-axis view model changes
        /// </summary>
        private static void XAxisChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is XamDataChart xmDataChart))
                return;

            // Values of any other type become null here, so they get no handler and cannot trigger
            // generation.
            var oldXAxisVm = e.OldValue as CdfXAxisViewModel;
            var xAxis = e.NewValue as CdfXAxisViewModel;

            // The handler is stored on the chart so the next call can detach it from the old view
            // model.
            PropertyChangedEventHandler handler = (x, y) =>
            {
                // remove and add a new axix which fixes the misalignment of the scatterareas and plotareas in the chart ealier depending on the time format identified in axisviewmodel   
                if (y.PropertyName == "IsVariableTypeDate" || y.PropertyName == "IsVisible")
                {
                    // The lambda captures the new view model, so the rebuilt axis always takes its
                    // settings from the view model this callback was raised for.
                    RemoveXAxis(xmDataChart);
                    AddXAxis(xmDataChart, xAxis);
                }
            };

            // The old handler is detached before the new one is attached, and the new handler is
            // stored even when the new value is null.
            if (oldXAxisVm != null && xmDataChart.GetValue(XAxisHandlerProperty) is PropertyChangedEventHandler oldHandler) oldXAxisVm.PropertyChanged -= oldHandler;
            if (xAxis != null) xAxis.PropertyChanged += handler;
            xmDataChart.SetValue(XAxisHandlerProperty, handler);

            // Axis generation also needs both y-axis view models; the handler above is attached
            // whether or not they are set yet.
            if (!(GetPrimaryYAxis(d) is YAxisViewModel yAxisViewModel1))
                return;
            if (!(GetSecondaryYAxis(d) is YAxisViewModel yAxisViewModel2))
                return;

            // Only the first assignment generates axes; replacing a non-null x-axis view model
            // rebuilds only the x-axis.
            if (e.OldValue == null)
                GenerateAxes(xmDataChart, xAxis, yAxisViewModel1, yAxisViewModel2);
            else if (xAxis != null)
            {
                RemoveXAxis(xmDataChart);
                AddXAxis(xmDataChart, xAxis);
            }
        }

        /// <summary>
        /// Generates axes when a y-axis view model changes
        /// </summary>
        protected static void PrimaryYAxisChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e) => YAxisChangedCallBack(d, e, true);
        protected static void SecondaryYAxisChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e) => YAxisChangedCallBack(d, e, false);
        /// <summary>
        /// Shared by both y-axis properties; isPrimary selects the handler slot and the label side.
        /// Example: replacing the secondary view model A with B unhooks A's handler, hooks B's,
        /// and, if the x-axis and both y-axes are set, removes the axis matching A's Id and adds
        /// one for B when B is active.
        /// </summary>
        protected static void YAxisChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs e, bool isPrimary)
        {
            if (!(d is XamDataChart xmDataChart))
                return;

            var oldYAxisVm = e.OldValue as YAxisViewModel;
            var yAxis = e.NewValue as YAxisViewModel;

            PropertyChangedEventHandler handler = (x, y) =>
            {
                if (y.PropertyName == "IsVisible")
                {
                    // A visibility change adds or removes only this y-axis. AddYAxis returns early
                    // when an axis with the same Id is already present, so repeated true
                    // notifications add no duplicate.
                    if (yAxis != null && yAxis.IsVisible)
                    {
                        AddYAxis(xmDataChart, yAxis, isPrimary);
                    }
                    else
                    {
                        RemoveYAxis(xmDataChart, yAxis);
                    }
                }
            };

            var handlerProperty = isPrimary ? PrimaryYAxisHandlerProperty : SecondaryYAxisHandlerProperty;
            if (oldYAxisVm != null && xmDataChart.GetValue(handlerProperty) is PropertyChangedEventHandler oldHandler) oldYAxisVm.PropertyChanged -= oldHandler;
            if (yAxis != null) yAxis.PropertyChanged += handler;
            xmDataChart.SetValue(handlerProperty, handler);

            if (!(GetXAxis(d) is CdfXAxisViewModel xAxis))
                return;
            if (!(GetPrimaryYAxis(d) is YAxisViewModel yAxisViewModel1))
                return;
            if (!(GetSecondaryYAxis(d) is YAxisViewModel yAxisViewModel2))
                return;

            // Generation happens only when this y-axis property goes from null to a value; later
            // replacements swap only this y-axis.
            if (e.OldValue == null)
                GenerateAxes(xmDataChart, xAxis, yAxisViewModel1, yAxisViewModel2);
            else
            {
                // The old axis is looked up by the old view model's Id before the new axis is
                // added for the replacing view model.
                if (oldYAxisVm != null)
                    RemoveYAxis(xmDataChart, oldYAxisVm);
                if (yAxis.IsActive)
                    AddYAxis(xmDataChart, yAxis, isPrimary);
            }
        }

        /// <summary>
        /// Returns the first NumericYAxis whose Tag is a YAxisViewModel with the same Id as the
        /// given one, or null when none matches. Axes tagged with anything else are skipped. The
        /// given view model must not be null once a tagged axis is found.
        /// </summary>
        internal static NumericYAxis GetNumericYAxis(XamDataChart xmDataChart, YAxisViewModel yAxisViewModel)
        {
            foreach (var yAxis in xmDataChart.Axes.OfType<NumericYAxis>().ToList())
            {
                var viewModel = yAxis.Tag as YAxisViewModel;
                if (viewModel != null && viewModel.Id == yAxisViewModel.Id)
                {
                    return yAxis;
                }
            }

            return null;
        }

        /// <summary>
        /// Removes every NumericXAxis. ToList takes a snapshot first, so the Axes collection is not
        /// changed while it is being enumerated.
        /// </summary>
        internal static void RemoveXAxis(XamDataChart xmDataChart)
        {
            foreach (var xAxis in xmDataChart.Axes.OfType< NumericXAxis > ( ).ToList () )
                xmDataChart.Axes.Remove ( xAxis );
            
            var axis = xmDataChart.Axes.OfType< NumericXAxis> ().FirstOrDefault(p => (p is NumericXAxis));
            if (axis != null)
            {
                xmDataChart.Axes.Remove(axis);
            }
        }

        /// <summary>
        /// Removes at most one axis: the first one whose tagged view model has the same Id.
        /// </summary>
        internal static void RemoveYAxis(XamDataChart xmDataChart, YAxisViewModel yAxis)
        {
            var axis = GetNumericYAxis(xmDataChart, yAxis);
            if (axis != null)
            {
                xmDataChart.Axes.Remove(axis);
            }
        }

        /// <summary>
        /// Adds axis
        /// </summary>
        private static void AddXAxis(XamDataChart xmDataChart, CdfXAxisViewModel xAxisViewModel)
        {
            // The view model goes into Tag before setup because the label template binds through
            // axis.Tag; the axis is fully configured before it joins the chart.
            var axis = new NumericXAxis { Tag = xAxisViewModel, Name = "CdfLineXAxis" };
            SetupXAxisView(xmDataChart, axis, xAxisViewModel);
            xmDataChart.Axes.Add(axis);
        }

        /// <summary>
        /// Adds axis
        /// </summary>
        private static void AddYAxis(XamDataChart xmDataChart, YAxisViewModel yAxisViewModel, bool isPrimary)
        {
            // Returns early when an axis with this view model's Id already exists, so repeated
            // generation or visibility toggles never produce two axes for one view model.
            var numericYAxis = GetNumericYAxis(xmDataChart, yAxisViewModel);
            if (numericYAxis != null)
                return;

            var yAxis = new NumericYAxis
            {
                Tag = yAxisViewModel,
                Name = "CdfLineYAxis",
                Style = GetYAxisStyle(xmDataChart) as Style,
                Visibility = Visibility.Visible,
                TickmarkValues = null
            };

            yAxis.Label = yAxis.GetLabelDataTemplate();
            // Recompute the label extent whenever this axis's visible range changes.
            yAxis.RangeChanged += AxisOnRangeChanged;
            yAxis.LabelSettings = new AxisLabelSettings();

            // Sets the alignment string on the view model's label as well as the label location:
            // primary gets Left and OutsideLeft, secondary gets Right and OutsideRight.
            if (isPrimary)
            {
                yAxisViewModel.Label.TextAlignment = TextAlignment.Left.ToString();
                yAxis.LabelSettings.Location = AxisLabelsLocation.OutsideLeft;
            }
            else
            {
                yAxisViewModel.Label.TextAlignment = TextAlignment.Right.ToString();
                yAxis.LabelSettings.Location = AxisLabelsLocation.OutsideRight;
            }

            xmDataChart.Axes.Add(yAxis);

        }

        public static void SetupXAxisView(XamDataChart xmDataChart, NumericXAxis xAxis, CdfXAxisViewModel xAxisVm)
        {
           SetUpNumericXAxis(xmDataChart, xAxis);
        }

        /// <summary>
        /// Applies the chart's XAxisStyle (null if it is not a Style), clears explicit tickmarks,
        /// installs the numeric label template and subscribes to RangeChanged. The template reads
        /// axis.Tag, so Tag must be set before this call.
        /// </summary>
        internal static void SetUpNumericXAxis(XamDataChart xmDataChart, NumericXAxis axis)
        {
            axis.Style = GetXAxisStyle(xmDataChart) as Style;
            axis.TickmarkValues = null;
            axis.Label = GetNumericAxisLabelTemplate(axis);
            axis.RangeChanged += AxisOnRangeChanged;
        }

        /// <summary>
        /// Generates numeric axis label template
        /// </summary>
        /// <param name="axis">Axis</param>
        public static DataTemplate GetNumericAxisLabelTemplate(NumericAxisBase axis)
        {
            // Builds a TextBlock template. Its text combines the tick value (Item) with the view
            // model's FormatString.Text through DoubleStringConverter. Font, visibility and color
            // bind through the axis's Tag path, so they follow the view model's Label and Color.
            // The format-string binding instead uses the Tag read once at this point.
            var numericDataTemplate = new DataTemplate();
            var frameworkElementFactory = new FrameworkElementFactory(typeof(TextBlock)) { Name = "NumericLabelFactory" };

            var viewModel = axis.Tag as AxisViewModelBase;
            var multiBinding = new MultiBinding { Converter = new DoubleStringConverter() };
            multiBinding.Bindings.Add(new Binding("Item"));
            multiBinding.Bindings.Add(new Binding("FormatString.Text") { Source = viewModel });

            frameworkElementFactory.SetBinding(TextBlock.TextProperty, multiBinding);

            // Copies the axis Tag onto each generated label element.
            var tagBinding = new Binding("Tag") { Source = axis };
            frameworkElementFactory.SetBinding(FrameworkElement.TagProperty, tagBinding);

            var fontFamilyBinding = new Binding("Tag.Label.Font.Name")
            {
                Source = axis,
                Converter = new FontNameToFontFamilyConverter()
            };
            frameworkElementFactory.SetBinding(TextBlock.FontFamilyProperty, fontFamilyBinding);


            var fontSizeBinding = new Binding("Tag.Label.Font.Size") { Source = axis };
            frameworkElementFactory.SetBinding(TextBlock.FontSizeProperty, fontSizeBinding);

            var fontWeightBinding = new Binding("Tag.Label.Font.IsBold")
            {
                Source = axis,
                Converter = new BoolToBoldConverter()
            };
            frameworkElementFactory.SetBinding(TextBlock.FontWeightProperty, fontWeightBinding);

            var fontStyleBinding = new Binding("Tag.Label.Font.IsItalic")
            {
                Source = axis,
                Converter = new BoolToItalicConverter()
            };
            frameworkElementFactory.SetBinding(TextBlock.FontStyleProperty, fontStyleBinding);

            var visibilityBinding = new Binding("Tag.Label.IsVisible")
            {
                Source = axis,
                Converter = new BoolToVisibilityConverter()
            };
            frameworkElementFactory.SetBinding(TextBlock.VisibilityProperty, visibilityBinding);

            var colorBinding = new Binding("Tag.Color")
            {
                Source = axis,
                Converter = new ColorToSolidColorBrushValueConverter()
            };
            frameworkElementFactory.SetBinding(TextBlock.ForegroundProperty, colorBinding);

            numericDataTemplate.VisualTree = frameworkElementFactory;

            return numericDataTemplate;
        }

       
        #region Private methods

        /// <summary>
        /// Rebuilds from scratch: clears every axis on the chart, adds the x-axis, then adds each
        /// y-axis whose view model is active, the first on the left and the second on the right.
        /// Does nothing unless all three view models are non-null.
        /// </summary>
        private static void GenerateAxes(XamDataChart xmDataChart, CdfXAxisViewModel xAxis, YAxisViewModel yAxis1, YAxisViewModel yAxis2)
        {
            if (yAxis1 == null || yAxis2 == null || xAxis == null)
            {
                return;
            }

            xmDataChart.Axes.Clear();
            AddXAxis(xmDataChart, xAxis);
            
            if (yAxis1.IsActive)
            {
                AddYAxis(xmDataChart, yAxis1, true);
            }
            else if (GetNumericYAxis(xmDataChart, yAxis1) != null)
            {
                RemoveYAxis(xmDataChart, yAxis1);
            }

            if (yAxis2.IsActive)
            {
                AddYAxis(xmDataChart, yAxis2, false);
            }
            else if (GetNumericYAxis(xmDataChart, yAxis2) != null)
            {
                RemoveYAxis(xmDataChart, yAxis2);
            }

            xmDataChart.ActualWindowRectChanged -= xmDataChart_ActualWindowRectChanged; // due to generate axes was called more one time must be unsubscribed before
            xmDataChart.ActualWindowRectChanged += xmDataChart_ActualWindowRectChanged;
            
        }

        internal static void xmDataChart_ActualWindowRectChanged(object sender, RectChangedEventArgs e)
        {
        }


        /// <summary>
        /// Queues the extent reset on the axis's dispatcher at Input priority, so it runs later
        /// rather than inside the range-change event. Senders that are not a
        /// StraightNumericAxisBase are ignored.
        /// </summary>
        internal static void AxisOnRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            (sender as StraightNumericAxisBase)?.Dispatcher?.BeginInvoke(new Action(() => ResetLabelSettingsExtent(sender)), System.Windows.Threading.DispatcherPriority.Input);
        }

        /// <summary>
        /// Recomputes the label extent through CdfChartHelper.GetChartAxisExtent from the axis's
        /// label and title settings. It skips the recompute when there are no label settings or
        /// they are frozen, because frozen settings cannot be changed.
        /// </summary>
        internal static void ResetLabelSettingsExtent(object sender)
        {            
            if (!(sender is StraightNumericAxisBase axis))
                return;

            if (axis?.LabelSettings == null)
            {
                return;
            }
            if (axis.LabelSettings.IsFrozen)
            {
                return;
            }

            axis.LabelSettings.Extent = CdfChartHelper.GetChartAxisExtent(axis, axis.LabelSettings, axis.TitleSettings);
        }

        #endregion
    }
}
