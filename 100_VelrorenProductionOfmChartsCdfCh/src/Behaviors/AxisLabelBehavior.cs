/*
 * Lets a XamDataChart edit its axis titles by clicking them. Setting the attached IsEnabled
 * property to true adds a PreviewMouseDown handler that hit-tests the click against the horizontal
 * axis label panels first, then the vertical ones. A horizontal hit opens a LabelNameDialog for
 * the x-axis title of a CdfChartViewModel data context. A vertical hit finds the NumericYAxis at
 * the same position and, through the view model in its Tag, edits either its title or its
 * alternative title. The private IsAttached flag on the chart keeps the handler from being added
 * twice.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.Views;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CdfChart.Behaviors
{
	public class AxisLabelBehavior : DependencyObject
	{
		public static readonly DependencyProperty IsEnabledProperty = DependencyProperty.RegisterAttached("IsEnabled",
			typeof (bool),
			typeof (AxisLabelBehavior),
			new PropertyMetadata(false, IsEnabledChangedCallBack));

		private static readonly DependencyProperty IsAttachedProperty =
			DependencyProperty.RegisterAttached("IsAttached", typeof (bool), typeof (AxisLabelBehavior), new PropertyMetadata(false));

		public static bool GetIsEnabled(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsEnabledProperty);
		}

		public static void SetIsEnabled(DependencyObject obj, bool value)
		{
			obj.SetValue(IsEnabledProperty, value);
		}

		/// <summary>
		/// Attaches the PreviewMouseDown handler once, the first time the value becomes true; the
		/// handler does nothing while the value is false.
		/// </summary>
		private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
		{
			// Only a XamDataChart gets the handler; on any other element the value is stored but
			// does nothing.
			var chart = d as XamDataChart;
			if (chart != null && (bool)et.NewValue && !(bool)chart.GetValue(IsAttachedProperty))
			{
				chart.SetValue(IsAttachedProperty, true);
				ApplyAxisLabelBehavior(chart);
			}
		}

		private static void ApplyAxisLabelBehavior(XamDataChart xmDataChart)
		{
			xmDataChart.PreviewMouseDown += (x, ev) =>
			{
				// IsEnabled is read on each click, so turning it off disables the handler without
				// removing it.
				if (!GetIsEnabled(xmDataChart))
				{
					return;
				}

				foreach (var panel in WPFUtility.FindVisualChildren<HorizontalAxisLabelPanel>(xmDataChart).ToList())
				{
					// The hit area is the panel's TextBlock bound to a TitleSettings, or the whole
					// panel if there is none. A click hits when its position relative to that
					// element is within [0, ActualWidth) and [0, ActualHeight): (10, 3) in a
					// 120×16 block hits, and (10, 16) does not.
					var target = (FrameworkElement)WPFUtility.FindVisualChildren<TextBlock>(panel).FirstOrDefault(tb => tb.DataContext is TitleSettings) ?? panel;
					var pointInLabelPanel = ev.GetPosition(target);
					if (pointInLabelPanel.X >= 0 &&
						pointInLabelPanel.X < target.ActualWidth &&
						pointInLabelPanel.Y >= 0 &&
						pointInLabelPanel.Y < target.ActualHeight)
					{
						// Without a CdfChartViewModel data context the hit is ignored and the next
						// panel is tried.
						var xAxisViewModel = (xmDataChart.DataContext as CdfChartViewModel)?.XAxis;
						if (xAxisViewModel != null)
						{
							// Begin Edit Label Name
							var editViewModel = new LabelNameDialogViewModel()
							{
								LabelName = xAxisViewModel.Title.Text
							};
							var editView = new LabelNameDialog
							{
								DataContext = editViewModel,
								Owner = Window.GetWindow(xmDataChart),
								ResizeMode = ResizeMode.NoResize
							};
							var dialogResult = editView.ShowDialog();
							// Only an accepted dialog (true) with a changed name writes the title;
							// false or null leaves it as it was.
							if (dialogResult.HasValue &&
								dialogResult.Value &&
								xAxisViewModel.Title.Text != editViewModel.LabelName)
							{
								xAxisViewModel.Title.CustomText = editViewModel.LabelName;
							}

							// Marking the click handled keeps later handlers of this routed event
							// from seeing it. The break only leaves the horizontal loop, so the
							// vertical panels below are still processed.
							ev.Handled = true;

							// End of Edit Label Name
							break;
						}
					}
				}

				var panels = xmDataChart.FindVisualChildren<VerticalAxisLabelPanel>().ToList();
				foreach (var panel in panels)
				{
					// This runs for every vertical panel on every enabled click, wherever the
					// click lands, and centers the panel's last child if it is a TextBlock.
					if (panel.Children.Count > 0)
					{
						var lastTextBlock = panel.Children[panel.Children.Count - 1] as TextBlock;
						if (lastTextBlock != null)
						{
							lastTextBlock.TextAlignment = TextAlignment.Center;
						}
					}

					var textBlock = panel.FindVisualImmediateChildren<TextBlock>().Cast<TextBlock>().FirstOrDefault(t => t.RenderTransform != null);
					if (textBlock != null)
					{
						var pointInLabelPanel = ev.GetPosition(textBlock);
						if (pointInLabelPanel.X >= 0 &&
							pointInLabelPanel.X < textBlock.ActualWidth &&
							pointInLabelPanel.Y >= 0 &&
							pointInLabelPanel.Y < textBlock.ActualHeight)
						{
							// Panels and the chart's NumericYAxis entries are paired by position,
							// so the second vertical panel found maps to the second NumericYAxis.
							var index = panels.IndexOf(panel);
							var axisViewModel = ((FrameworkElement)xmDataChart.Axes.OfType<NumericYAxis>().ElementAt(index)).Tag as IYAxisViewModel;
							if (axisViewModel != null && axisViewModel.IsActive)
							{
								// With ShowAllTitles set, the axis Title view model is edited;
								// otherwise its AlternativeTitle string is.
								if (axisViewModel.ShowAllTitles)
								{
									var viewModel = axisViewModel.Title;
									UpdateCurveContainer(xmDataChart, viewModel);
								}
								else
								{
									UpdateAlternativeTitle(xmDataChart, axisViewModel);
								}

								ev.Handled = true;
								return;
							}
						}
					}
				}
			};
		}

		private static void UpdateAlternativeTitle(XamDataChart xmDataChart, IYAxisViewModel axisViewModel)
		{
			var lineNameDialogViewModel = new LabelNameDialogViewModel()
			{
				LabelName = axisViewModel.AlternativeTitle
			};
			var editDialog = new LabelNameDialog
			{
				DataContext = lineNameDialogViewModel,
				Owner = Window.GetWindow(xmDataChart),
				ResizeMode = ResizeMode.NoResize
			};

			var dialogResult = editDialog.ShowDialog();
			if (dialogResult.HasValue && dialogResult.Value && axisViewModel.AlternativeTitle != lineNameDialogViewModel.LabelName)
			{
				axisViewModel.AlternativeTitle = lineNameDialogViewModel.LabelName;
			}
		}

		private static void UpdateCurveContainer(XamDataChart xmDataChart, TextBoxViewModel viewModel)
		{
			if (viewModel == null)
			{
				return;
			}

			var lineNameDialogViewModel = new LabelNameDialogViewModel()
			{
				LabelName = viewModel.Text
			};
			var editDialog = new LabelNameDialog
			{
				DataContext = lineNameDialogViewModel,
				Owner = Window.GetWindow(xmDataChart),
				ResizeMode = ResizeMode.NoResize
			};

			var dialogResult = editDialog.ShowDialog();
			if (dialogResult.HasValue &&
				dialogResult.Value &&
				viewModel.CustomText != lineNameDialogViewModel.LabelName)
			{
				viewModel.CustomText = lineNameDialogViewModel.LabelName;
				// IsCustomText follows whether the new text has content: accepting "Rate" sets it
				// true, while accepting blanks stores them but sets it false.
				viewModel.IsCustomText = !string.IsNullOrWhiteSpace(lineNameDialogViewModel.LabelName);
			}
		}
	}
}
