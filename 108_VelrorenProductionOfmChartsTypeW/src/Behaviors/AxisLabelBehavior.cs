using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Views;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Velroren.Production.Ofm.Charts.TypeWell.Behaviors
{
    /// <summary>
    /// Provides behavior to an axis label.
    /// </summary>
    public class AxisLabelBehavior : DependencyObject
    {
        /// <summary>
        /// Gets the is enabled flag, to indicate whether the dependcy property is enabled for the chart.
        /// </summary>
        /// <param name="obj">The source dependency state in which the value going to changed.</param>
        /// <returns>Status of the dependency property whether it is true or false.</returns>
        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        /// <summary>
        /// Sets the is enabled flag, to indicate whether the dependcy property is enabled for the chart.
        /// </summary>
        /// <param name="obj">The source dependency state in which the value going to changed.</param>
        /// <param name="value">True or false.</param>
        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// Returns true if the time axis is exist in the target.
        /// </summary>
        public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(AxisLabelBehavior), new PropertyMetadata(false, IsEnabledChangedCallBack));

        private static readonly DependencyProperty IsAttachedProperty = DependencyProperty.RegisterAttached("IsAttached", typeof(bool), typeof(AxisLabelBehavior), new PropertyMetadata(false));

        /// <summary>
        /// The dependancy property changed event handling.
        /// </summary>
        /// <param name="d">The source dependency state in which the dependency event going to called.</param>
        /// <param name="et">Property change occured in which the callback has to be added.</param>
        private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
        {
            // The handler is attached once, the first time the value becomes true, and does
            // nothing while it is false.
            if (d is XamDataChart xmDataChart && (bool)et.NewValue && !(bool)xmDataChart.GetValue(IsAttachedProperty))
            {
                xmDataChart.SetValue(IsAttachedProperty, true);
                ApplyAxisLabelBehavior(xmDataChart);
            }
        }

        /// <summary>
        /// Method to show custom labels and titles when clicking the labels on the axes
        /// </summary>
        /// <param name="xmDataChart">XamdataChart</param>
        private static void ApplyAxisLabelBehavior(XamDataChart xmDataChart)
        {
            // PreviewMouseDown tunnels, so this hit test runs before the chart handles the click.
            // Setting Handled keeps the chart from acting on it.
            xmDataChart.PreviewMouseDown += (x, ev) =>
            {
                if (!GetIsEnabled(xmDataChart))
                {
                    return;
                }

                foreach (HorizontalAxisLabelPanel horizontalAxisLabelPanel in WPFUtility.FindVisualChildren<HorizontalAxisLabelPanel>(xmDataChart).ToList())
                {
                    // The title TextBlock, whose DataContext is TitleSettings, is used as the hit
                    // target. When there is none, the whole panel counts.
                    FrameworkElement fe = (FrameworkElement)WPFUtility.FindVisualChildren<TextBlock>(horizontalAxisLabelPanel).FirstOrDefault(tb => tb.DataContext is TitleSettings) ?? horizontalAxisLabelPanel;
                    Point point = ev.GetPosition(fe);
                    // The position is relative to fe, so the click is inside when X lies in [0,
                    // ActualWidth) and Y lies in [0, ActualHeight).
                    if (point.X >= 0 && point.X < fe.ActualWidth && point.Y >= 0 && point.Y < fe.ActualHeight)
                    {
                        // The title comes from the view model, not from the clicked panel, so
                        // every horizontal panel edits the same X axis title.
                        var viewModel = (xmDataChart.DataContext as TypePelriTecModel)?.XAxisViewModel;
                        if (viewModel != null)
                        {
                            // Updation of labels on click on the labels
                            var dialogViewModel = new LabelNameDialogViewModel() { LabelName = viewModel.Title.Text };
                            var dialog = new LabelNameDialog() { DataContext = dialogViewModel, Owner = Window.GetWindow(xmDataChart), ResizeMode = ResizeMode.NoResize };
                            var result = dialog.ShowDialog();
                            // ShowDialog returns null or false when the dialog is cancelled. Only
                            // an accepted, changed name is stored, and it goes into CustomText.
                            if (result.HasValue && result.Value && viewModel.Title.Text != dialogViewModel.LabelName)
                            {
                                viewModel.Title.CustomText = dialogViewModel.LabelName;
                            }
                            ev.Handled = true;
                            // This break leaves only the horizontal loop. The vertical panels
                            // below are still processed on the same click.
                            break;
                        }
                    }
                }

                List<VerticalAxisLabelPanel> panels = WPFUtility.FindVisualChildren<VerticalAxisLabelPanel>(xmDataChart).ToList();
                foreach (VerticalAxisLabelPanel panel in panels)
                {
                    // This runs on every click, hit or not: the last child of each vertical panel
                    // is centred if it is a TextBlock.
                    if (panel.Children.Count > 0 && panel.Children[panel.Children.Count - 1] is TextBlock tbLabel)
                    {
                        tbLabel.TextAlignment = TextAlignment.Center;
                    }

                    // The rotated axis title is taken to be the first immediate TextBlock that has
                    // a RenderTransform.
                    TextBlock tb = WPFUtility.FindVisualImmediateChildren<TextBlock>(panel).FirstOrDefault(t => t.RenderTransform != null);

                    if (tb != null)
                    {
                        Point point = ev.GetPosition(tb);
                        if (point.X >= 0 && point.X < tb.ActualWidth && point.Y >= 0 && point.Y < tb.ActualHeight)
                        {
                            int index = panels.IndexOf(panel);
                            // Panel order is taken to match the order of NumericYAxis in Axes. The
                            // nth panel edits the nth Y axis.
                            IYAxisViewModel axisViewModel = xmDataChart.Axes.OfType<NumericYAxis>().ElementAt(index).Tag as IYAxisViewModel;
                            // An axis without an IYAxisViewModel tag, or a hidden one, leaves the
                            // click unhandled. Later panels are still checked.
                            if (axisViewModel != null && axisViewModel.IsYAxisVisible)
                            {
                                // ShowAllTitles decides which text is edited: the axis title, or
                                // the single alternative title.
                                if (axisViewModel.ShowAllTitles)
                                {
                                    // Updation of labels on clicking the labels on the axis
                                    TextBoxViewModel viewModel = axisViewModel.Title;
                                    UpdateCurveContainer(xmDataChart, viewModel);
                                }
                                else
                                {
                                    // Updation of labels on clicking the alternative label on the axis
                                    UpdateAlternativeTitle(xmDataChart, axisViewModel);
                                }

                                ev.Handled = true;
                                // Returning ends the handler, so later panels are neither
                                // hit-tested nor centred on this click.
                                return;
                            }
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Method to show the alternative title
        /// </summary>
        /// <param name="xmDataChart">XamDataChart</param>
        /// <param name="axisViewModel">IYAxisViewModel</param>
        private static void UpdateAlternativeTitle(XamDataChart xmDataChart, IYAxisViewModel axisViewModel)
        {
            var alterViewModel = new LabelNameDialogViewModel() { LabelName = axisViewModel.AlternativeTitle };
            var alterDialog = new LabelNameDialog()
            {
                DataContext = alterViewModel,
                Owner = Window.GetWindow(xmDataChart),
                ResizeMode = ResizeMode.NoResize
            };

            var alterResult = alterDialog.ShowDialog();
            // The alternative title is written only when the dialog is accepted and the name
            // differs.
            if (alterResult.HasValue && alterResult.Value && axisViewModel.AlternativeTitle != alterViewModel.LabelName)
            {
                axisViewModel.AlternativeTitle = alterViewModel.LabelName;
            }
        }

        /// <summary>
        /// Method to show the curve container
        /// </summary>
        /// <param name="xmDataChart">XamDataChart</param>
        /// <param name="viewModel">TextBoxViewModel</param>
        private static void UpdateCurveContainer(XamDataChart xmDataChart, TextBoxViewModel viewModel)
        {
            if (viewModel == null)
                return;

            var dialogViewModel = new LabelNameDialogViewModel() { LabelName = viewModel.Text };
            var dialog = new LabelNameDialog()
            {
                DataContext = dialogViewModel,
                Owner = Window.GetWindow(xmDataChart),
                ResizeMode = ResizeMode.NoResize
            };

            var result = dialog.ShowDialog();
            // The dialog is seeded from Text but compared against CustomText. Accepting the
            // default unchanged still writes it when CustomText differs.
            if (result.HasValue && result.Value && viewModel.CustomText != dialogViewModel.LabelName)
            {
                viewModel.CustomText = dialogViewModel.LabelName;
                // After a custom name is set, the aggregated titles collapse to the title's
                // current Text alone.
                viewModel.AggregatedTitles = new[] { viewModel.Text };
                // A blank or whitespace name clears IsCustomText, while the blank is still stored
                // in CustomText.
                viewModel.IsCustomText = !string.IsNullOrWhiteSpace(dialogViewModel.LabelName);
            }
        }
    }
}
