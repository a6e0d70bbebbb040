using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Behaviors;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using ParentViewModels = Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;

namespace Velroren.Production.Ofm.Charts.ScatterChart.Behaviors
{
    /// <summary>
    /// Allows the user to rename an axis title
    /// </summary>
    public class AxisLabelBehavior : DependencyObject
    {
        #region Property Initialisation
        /// <summary>
        /// Used to Enable/Disable the Axis label behavior
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(AxisLabelBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));

        public static bool GetIsEnabled(DependencyObject obj) { return (bool)obj.GetValue(IsEnabledProperty); }
        public static void SetIsEnabled(DependencyObject obj, bool value) { obj.SetValue(IsEnabledProperty, value); }

        private static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached("IsAttached", typeof(bool), typeof(AxisLabelBehavior), new PropertyMetadata(false));

        /// <summary>
        /// Only a XamDataChart gets the click handler. On other elements the property value is
        /// stored but has no effect. The handler is attached once, the first time the value
        /// becomes true, and does nothing while it is false.
        /// </summary>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            var xmDataChart = d as XamDataChart;
            if (xmDataChart != null && (bool)et.NewValue && !(bool)xmDataChart.GetValue(IsAttachedProperty))
            {
                xmDataChart.SetValue(IsAttachedProperty, true);
                ApplyAxisLabelBehavior(xmDataChart);
            }
        }
        #endregion

        private static void ApplyAxisLabelBehavior(XamDataChart xmDataChart)
        {
            // PreviewMouseDown tunnels, so this runs before the chart's own mouse handling.
            // Marking the event handled keeps the chart from also acting on a title click.
            xmDataChart.PreviewMouseDown += ((x, ev) =>
                {
                    if (!GetIsEnabled(xmDataChart))
                    {
                        return;
                    }

                    // First, find out if the mouse was clicked on the X-axis label
                    var horizontalLabels = xmDataChart.FindVisualChildren<HorizontalAxisLabelPanel>().ToList();
                    foreach (var panel in horizontalLabels)
                    {
                        // The title TextBlock is the one whose DataContext is TitleSettings. When
                        // none is found, the whole label panel is the hit area.
                        var textBlock = panel.FindVisualChildren<TextBlock>().FirstOrDefault(tb => tb.DataContext is TitleSettings);
                        var label = textBlock ?? (FrameworkElement)panel;
                        var labelPosition = ev.GetPosition(label);
                        // The hit test is in the label's own coordinates. For a 120x20 title, a
                        // click counts when 0 <= X < 120 and 0 <= Y < 20.
                        if (labelPosition.X >= 0 && labelPosition.X < label.ActualWidth && labelPosition.Y >= 0 && labelPosition.Y < label.ActualHeight)
                        {
                            // touch on axis label
                            var dataChartVm = xmDataChart.DataContext as ParentViewModels.BubblePlotViewModel;
                            // Without a BubblePlotViewModel and its X axis, the click is left
                            // unhandled and the remaining panels are still tested.
                            var axisViewModel = dataChartVm?.XAxisViewModel;
                            if (axisViewModel != null)
                            {
                                // The label was clicked: prompt for a new name
                                ShowPopup(xmDataChart, axisViewModel);
                                ev.Handled = true;
                                // At most one X axis dialog opens per click. The vertical panels
                                // are still tested afterwards.
                                break;
                            }
                        }
                    }

                    // Check the different y-axis labels
                    var verticalLabels = xmDataChart.FindVisualChildren<VerticalAxisLabelPanel>().ToList();
                    foreach (var panel in verticalLabels)
                    {
                        var textBlock = panel.FindVisualChildren<TextBlock>().FirstOrDefault(tb => tb.DataContext is TitleSettings);
                        var label = textBlock ?? (FrameworkElement)panel;
                        if (label == null)
                        {
                            continue;
                        }
                        var labelPosition = ev.GetPosition(label);
                        if (labelPosition.X >= 0 && labelPosition.X < label.ActualWidth && labelPosition.Y >= 0 && labelPosition.Y < label.ActualHeight)
                        {
                            // touch on axis label
                            var dataChartVm = xmDataChart.DataContext as ParentViewModels.BubblePlotViewModel;
                            // Every vertical label panel maps to the single YAxisViewModel.
                            var axisViewModel = dataChartVm?.YAxisViewModel;
                            if (axisViewModel != null)
                            {
                                // The title Y-axis label was clicked: prompt for a new name
                                ShowPopup(xmDataChart, axisViewModel);
                                ev.Handled = true;
                                break;
                            }
                        }
                    }
                });
        }


        // Prompt for a new name
        private static void ShowPopup(XamDataChart xmDataChart, AxisViewModelBase xAxisVm)
        {
            // The dialog opens with the current title text and is owned by the chart's window.
            var labelNameDialogViewModel = new LabelNameDialogViewModel { LabelName = xAxisVm.Title.Text };
            var labelForm = new Common.Views.LabelNameDialog
            {
                DataContext = labelNameDialogViewModel,
                Owner = Window.GetWindow(xmDataChart),
                ResizeMode = ResizeMode.NoResize
            };

            // ShowDialog blocks inside the mouse handler until the dialog closes.
            var result = labelForm.ShowDialog();

            // Validate the new Name and rename the axis title
            if (result.HasValue && result.Value && xAxisVm.Title.Text != labelNameDialogViewModel.LabelName)
            {
                // Cancelling, closing or keeping the same text leaves the title untouched.
                xAxisVm.Title.CustomText = labelNameDialogViewModel.LabelName;
            }
        }
    }
}
