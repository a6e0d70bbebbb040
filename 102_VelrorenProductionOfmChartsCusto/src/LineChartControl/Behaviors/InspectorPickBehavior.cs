/*
 * Attached behavior that turns mouse clicks on chart parts into inspector picks. Setting IsEnabled
 * to true on a supported element subscribes mouse handlers to it. Each handler checks IsEnabled at
 * click time and, for most elements, the inspector and interaction services. It then resolves the
 * view model under the click (a curve, annotations, an axis, the legend, a dimension or the whole
 * chart). InspectProperty wraps that view model in a PickInfo and passes it to
 * InspectorService.Pick. The static AnalysisImage is shared by every element and read at pick
 * time, so a pick carries whichever image was set last.
 */
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.AnnotationSeries;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.CustomSeries.LimitSeries;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using Series = Infragistics.Controls.Charts.Series;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Analysis = Velroren.Production.Ofm.Api.PlugIn.Analysis;
using Point = System.Windows.Point;
using System;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Behaviors
{
	public class InspectorPickBehavior : DependencyObject
	{
		public static readonly DependencyProperty IsEnabledProperty =
			DependencyProperty.RegisterAttached("IsEnabled", typeof(bool), typeof(InspectorPickBehavior),
				new PropertyMetadata(false, IsEnabledChangedCallBack));

		/// <summary>
		/// Static and shared by every grid; each click on a grid overwrites it with that grid's
		/// DataContext, or with null when the DataContext is not an IDimension.
		/// </summary>
		private static IDimension dimension;

		/// <summary>
		/// Set by the change callback and by the series and legend handlers before they pick. The
		/// grid and axis handlers never set it, so their picks use whatever image an earlier chart
		/// or legend left here.
		/// </summary>
		private static ImageSource AnalysisImage { get; set; }

		public static bool GetIsEnabled(DependencyObject obj)
		{
			return (bool)obj.GetValue(IsEnabledProperty);
		}

		public static void SetIsEnabled(DependencyObject obj, bool value)
		{
			obj.SetValue(IsEnabledProperty, value);
		}

		/// <summary>
		/// Per-element flag that stops handlers being subscribed twice when IsEnabled goes from
		/// false back to true. Handlers stay subscribed and check GetIsEnabled on every event
		/// instead.
		/// </summary>
		private static readonly DependencyProperty HandlersAttachedProperty =
			DependencyProperty.RegisterAttached("HandlersAttached", typeof(bool), typeof(InspectorPickBehavior), new PropertyMetadata(false));

		private static void IsEnabledChangedCallBack(DependencyObject d, DependencyPropertyChangedEventArgs et)
		{
			// Handlers are attached once, the first time IsEnabled becomes true, and do nothing
			// while IsEnabled is false.
			var attach = (bool)et.NewValue && !(bool)d.GetValue(HandlersAttachedProperty);
			if (attach)
				d.SetValue(HandlersAttachedProperty, true);

			if (attach && d is DockLegend.DockLegend dockLegend)
				ApplyInspection(dockLegend);

			if (attach && d is XamDataChart xmDataChart)
				ApplyInspection(xmDataChart);

			if (attach && d is PositionableItemsControl positionalItemsControl)
				ApplyInspection(positionalItemsControl);

			if (attach && d is Grid grid)
				ApplyInspection(grid);

			// Runs on every change of IsEnabled, including a change to false, but only a
			// XamDataChart placed inside a DataChartControl can refresh the image here.
			var chartViewModel = (d as XamDataChart)?.FindVisualAncestor<DataChartControl>()?.GraphViewModel;

			if (chartViewModel != null)
			{
				// ReSharper disable once AssignNullToNotNullAttribute
				AnalysisImage = ImageUtility.GetAnalysisImage(chartViewModel.AssociatedAnalysis.GetType());
			}
		}

		private static void ApplyInspection(XamDataChart xmDataChart)
		{
			xmDataChart.SeriesMouseLeftButtonDown += (s, e) =>
			{
				// A click does nothing unless the inspector is active, no interaction mode is
				// active and IsEnabled is still true on this chart.
				if (!DataChartControl.InspectorService.IsActivated || DataChartControl.InteractionService.IsActivated || !GetIsEnabled(xmDataChart))
					return;

				var chartViewModel = (s as XamDataChart)?.FindVisualAncestor<DataChartControl>()?.GraphViewModel;

				if (chartViewModel == null)
					return;

				// ReSharper disable once AssignNullToNotNullAttribute
				AnalysisImage = ImageUtility.GetAnalysisImage(chartViewModel.AssociatedAnalysis.GetType());

				ICurveViewModel curveViewModel = null;
				IYAxisViewModel yAxisViewModel = null;
				// The position is relative to the clicked series; GetSeriesUnderMouse uses it to
				// find the sub-series under the cursor.
				var point = e.GetPosition(e.Series);

				var multiChart = xmDataChart.DataContext as IMultiChartViewModel;

				// These type checks are independent ifs rather than else-ifs, so when several
				// match, a later match overwrites curveViewModel and yAxisViewModel.
				if (e.Series is CurveContainerSeries curveContainerSeries)
				{
					var mouseOverSeries = curveContainerSeries.GetSeriesUnderMouse(point);
					yAxisViewModel = curveContainerSeries.YAxis.Tag as IYAxisViewModel;
					// A non-aggregate series on a line-chart axis picks the curve under the mouse;
					// otherwise the container's own view model is used, unless its container
					// variable is invalid.
					if (yAxisViewModel != null && yAxisViewModel.IsLineChart && !curveContainerSeries.IsAggregateSeries)
						curveViewModel = mouseOverSeries.GetCurve();
					else
					{
						curveViewModel = curveContainerSeries.GetViewModel();
						// coz the dataseries not contains x axys data
						if (curveViewModel != null && !curveViewModel.ContainerVariable.IsValid())
						{
							curveViewModel = mouseOverSeries.GetCurve();
						}
					}
				}

				if (e.Series is ThreePointSeries threePointSeries)
				{
					yAxisViewModel = threePointSeries.YAxis.Tag as IYAxisViewModel;
					// The pick is the DCA fit curve of the first curve container on the axis; it
					// is null when the axis has no containers.
					curveViewModel = (yAxisViewModel?.CurveContainers?.FirstOrDefault() as ICurveContainer)?.DcaFitCurveViewModel;
				}

				if (e.Series is ScatterSeries scatterSeries)
				{
					yAxisViewModel = scatterSeries.YAxis.Tag as IYAxisViewModel;
					curveViewModel = e.Series.GetCurve();
				}

				if (e.Series is ScatterLineSeries scatterLineSeries)
				{
					yAxisViewModel = scatterLineSeries.YAxis.Tag as IYAxisViewModel;
					curveViewModel = e.Series.GetCurve();
				}

				// Curve picks need an IMultiChartViewModel DataContext, because its analysis
				// becomes the pick's analysis.
				if (e.Series != null && curveViewModel != null && multiChart != null)
				{
					var additionalItems = new Dictionary<string, object>
					{
						{ nameof(GraphViewModelBase), chartViewModel },
						{ nameof(IMultiChartViewModel), multiChart },
						{ nameof(IYAxisViewModel), yAxisViewModel },
					};
					InspectProperty(curveViewModel, multiChart.AssociatedAnalysis, curveViewModel.DisplayTitle, additionalItems);
					e.Handled = true;
				}

				if (e.Series is OfmAnnotationSeries && chartViewModel is IAnnotationServiceReceiver annotationServiceReceiver)
				{
					InspectProperty(annotationServiceReceiver.AnnotationsViewModel, chartViewModel.AssociatedAnalysis, "Annotations");
					e.Handled = true;
				}

				// Vertical and horizontal series pick even without a multi-chart; InspectProperty
				// then returns early, because the analysis is null.
				if (e.Series is VerticalSeries verticalSeries)
				{
					yAxisViewModel = verticalSeries.YAxis.Tag as IYAxisViewModel;
					curveViewModel = e.Series.GetCurve();
					var additionalItems = new Dictionary<string, object>
					{
						{ nameof(GraphViewModelBase), chartViewModel },
						{ nameof(IMultiChartViewModel), multiChart },
						{ nameof(IYAxisViewModel), yAxisViewModel },
					};
					InspectProperty(curveViewModel, multiChart?.AssociatedAnalysis, curveViewModel.DisplayTitle, additionalItems);
					e.Handled = true;
				}

				if (e.Series is HorizontalSeries horizontalSeries)
				{
					yAxisViewModel = horizontalSeries.YAxis.Tag as IYAxisViewModel;
					curveViewModel = e.Series.GetCurve();
					var additionalItems = new Dictionary<string, object>
					{
						{ nameof(GraphViewModelBase), chartViewModel },
						{ nameof(IMultiChartViewModel), multiChart },
						{ nameof(IYAxisViewModel), yAxisViewModel },
					};
					InspectProperty(curveViewModel, multiChart?.AssociatedAnalysis, curveViewModel.DisplayTitle, additionalItems);
					e.Handled = true;
				}
			};

			// Handles clicks anywhere on the chart. It tries the horizontal axis labels first,
			// then the vertical axis labels, and finally the whole chart; each axis branch returns
			// after the first panel that is hit.
			xmDataChart.MouseDown += (s, e) =>
			{
				if (!DataChartControl.InspectorService.IsActivated || DataChartControl.InteractionService.IsActivated || !GetIsEnabled(xmDataChart))
					return;

				var horizontalAxisPanels = xmDataChart.FindVisualChildren<HorizontalAxisLabelPanel>().ToList();
				var multiChart = xmDataChart.DataContext as IMultiChartViewModel;

				if (multiChart == null)
					return;

				foreach (var labelPanel in horizontalAxisPanels)
				{
					var point = e.GetPosition(labelPanel);

					// Hit test with a 5-pixel margin on every side. For a panel 40 wide, X = -4
					// passes (-4 + 5 = 1 ≥ 0) and X = 44 passes (44 < 45).
					if (point.X + 5 >= 0 && point.X < (labelPanel).ActualWidth + 5 &&
						point.Y + 5 >= 0 && point.Y < (labelPanel).ActualHeight + 5)
					{
						// The object name depends on the axis type, so date and numeric X axes are
						// reported under different names.
						var objName = multiChart.XAxisType == ChartXAxisType.Date ?
							DataChartControlExtensions.XAxisDateName : DataChartControlExtensions.XAxisNumericName;

						InspectProperty(multiChart.XAxis, multiChart.AssociatedAnalysis, objName,
							new Dictionary<string, object> { { nameof(AnalysisDataOptions), multiChart.Parent } });

						return;
					}
				}

				var panels = xmDataChart.FindVisualChildren<VerticalAxisLabelPanel>().ToList();
				// Because the loop returns after the first hit, an axis without an IYAxisViewModel
				// tag is always named "Y Axis 3".
				var count = 3;

				foreach (var labelPanel in panels)
				{
					var point = e.GetPosition(labelPanel);

					if (point.X + 5 >= 0 && point.X < (labelPanel).ActualWidth + 5 &&
						point.Y + 5 >= 0 && point.Y < (labelPanel).ActualHeight + 5)
					{
						// When the panel exposes no Axis, the NumericYAxis at the panel's position
						// in the panel list is used. For example, the second panel maps to the
						// second NumericYAxis.
						var yAxis = (labelPanel.GetPropertyValue("Axis") as NumericYAxis) ??
						            xmDataChart.Axes.OfType<NumericYAxis>().ElementAt(panels.IndexOf(labelPanel));

						if (yAxis != null)
						{
							var objectName = "";

							// Generate For Y Axis

							if (yAxis.Tag is IYAxisViewModel yAxisViewModel)
								objectName = $"Y Axis {yAxisViewModel.Title.Text}";
							else
							{
								objectName = $"Y Axis {count}";
								count++;
							}

							InspectProperty(yAxis.Tag, multiChart.AssociatedAnalysis, objectName);
						}

						// Returns even when no axis was resolved, so a click on a vertical label
						// panel never falls through to the chart-level pick.
						return;
					}
				}

				// Last Option - Inspect the Chart

				InspectProperty((((xmDataChart).Tag ?? multiChart) as IMultiChartViewModel)?.Parent, multiChart.AssociatedAnalysis);
			};
		}

		private static void ApplyInspection(PositionableItemsControl positionalItemsControl)
		{
			positionalItemsControl.PreviewMouseDown += (s, e) =>
			{
			};
		}

		private static void ApplyInspection(DockLegend.DockLegend dockLegend)
		{
			dockLegend.PreviewMouseDown += (s, e) =>
			{
				// Unlike the chart handlers, this handler does not check whether the inspector is
				// activated.
				if (DataChartControl.InteractionService.IsActivated || !GetIsEnabled(dockLegend))
					return;

				// Only a click that lands directly on the legend's ScrollViewer background picks
				// the legend.
				if (!(Mouse.DirectlyOver is ScrollViewer))
					return;

				var viewModel = dockLegend.DataContext as GraphViewModelBase;
				var legendViewModel = (viewModel as ILegendable)?.LegendViewModel;

				if (legendViewModel == null)
					return;

				var dockPanel = (e.OriginalSource as UIElement)?.FindVisualAncestor<DockPanel>();

				// Clicks inside a DockPanel whose DataContext type name contains
				// "DcaLegendItemInfo" are ignored, so those legend items do not pick the whole
				// legend.
				if (dockPanel?.DataContext.GetType().ToString().Contains("DcaLegendItemInfo") == true)
					return;

				// ReSharper disable once AssignNullToNotNullAttribute
				AnalysisImage = ImageUtility.GetAnalysisImage(viewModel.AssociatedAnalysis.GetType());

				InspectProperty(legendViewModel, viewModel.AssociatedAnalysis, "Legend");
			};
		}

		/// <summary>
		/// Picks the IDimension bound to the grid. Only IsEnabled is checked, not the inspector or
		/// interaction services.
		/// </summary>
		private static void ApplyInspection(Grid grid)
		{
			grid.PreviewMouseDown += (s, e) =>
			{
				if (!GetIsEnabled(grid))
					return;

				dimension = grid.DataContext as IDimension;

				if (dimension == null)
					return;

				InspectProperty(dimension, dimension.AssociatedAnalysis, dimension.DisplayName);
			};
		}

		/// <summary>
		/// Does nothing when either obj or analysis is null. The analysis always goes into
		/// ExtraDataItems under the key "Analysis", and the pick also carries the shared
		/// AnalysisImage.
		/// </summary>
		private static void InspectProperty(object obj, Analysis analysis, string objectName = null,
			Dictionary<string, object> extraItems = null)
		{
			if (obj == null || analysis == null)
				return;

			var pickInfo = new PickInfo(obj)
			{
				ChartName = analysis.Name,
				ObjectName = objectName,
				ImageSource = AnalysisImage,
				ExtraDataItems =
				{
					[nameof(Analysis)] = analysis
				}
			};

			// Caller entries are written through the indexer, so a duplicate key, including
			// "Analysis", replaces the earlier value rather than throwing.
			if (extraItems != null)
			{
				foreach (var entry in extraItems)
				{
					pickInfo.ExtraDataItems[entry.Key] = entry.Value;
				}
			}

			DataChartControl.InspectorService.Pick(pickInfo);
		}
	}
}
