/*
 * Static extension helpers that link the Infragistics chart controls to the chart view models.
 * They resolve a series to its curve view model and collect synchronized X axis scales across a
 * view port's dock controls. They size axis label extents so that related axes line up, pick axis
 * label brushes from the curves plotted on an axis, and compute default X and Y data ranges. For
 * ranges, BuildYAxisRanges scans the visible curve items and sets each Y axis scale;
 * SetDefaultXAxisScale or SetDefaultXAxisCumScale then pad the X or date range, and
 * GetFixedDateRange can swap it for a fixed window. Axis view models are read through each axis
 * Tag, and results are written back into other axes' label settings and Y axis default colors.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Infragistics.Controls.Charts;
using Infragistics.Windows;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.ChartTypes;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Interfaces;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Charts.ViewPort.Interface;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;
using ToolTipOptions = Velroren.Production.Ofm.Charts.Common.ToolTipOptions;
using XamDataChart = Infragistics.Controls.Charts.XamDataChart;
using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl
{
	/// <summary>
	/// Extensions to return the curve Viewmodel when requesting from the series or its parent.
	/// Needed to access from Chart generic code and from a Chart container
	/// </summary>
	public static class DataChartControlExtensions
	{
		#region Chart Curves

		/// <summary>
		/// Gets the curve.
		/// </summary>
		/// <param name="series">The series.</param>
		/// <returns></returns>
		public static ICurveViewModel GetCurve(this Series series)
		{
			// A series that is itself a curve series resolves directly to its own Tag.
			CurveSeries.CurveSeries curveSeries = series as CurveSeries.CurveSeries;

			if (curveSeries == null)
			{
				// For a container series, the curve is the one under the current mouse pointer,
				// measured against the container's RootCanvas, so the result depends on where the
				// pointer is when this is called.
				CurveContainerSeries containerSeries = series as CurveContainerSeries;
				curveSeries = containerSeries?.GetSeriesUnderMouse(Mouse.GetPosition(containerSeries.RootCanvas), false) as CurveSeries.CurveSeries;
			}

			// When no curve series is found, the series' own Tag is tried, so a null series or a
			// Tag of another type yields null.
			return curveSeries != null ? curveSeries.Tag as ICurveViewModel : series?.Tag as ICurveViewModel;
		}

		#endregion

		#region Synchronization

		/// <summary>
		/// Gets all axis scales that are part of a sync with the given channel in the same ViewPort as the element.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="syncChannel"></param>
		/// <returns></returns>
		public static List<AxisScaleViewModel> GetSynchronizedXAxisScales(this FrameworkElement element, string syncChannel)
		{
			// The list is returned empty, not null, when the element is not inside a
			// MultiViewPortControl.
			List<AxisScaleViewModel> scaleList = new List<AxisScaleViewModel>();
			var viewPort = WPFUtility.FindVisualAncestor<MultiViewPortControl>(element);
			if (viewPort == null) return scaleList;

			foreach (var dockControl in viewPort.LocalDockControls)
			{
				// A dock control is handled in one of two ways: as an ISyncView, which contributes
				// its SyncAxisScale, or as an IAnalysisView whose data chart view model
				// contributes the X scales of its multi charts.
				var view = dockControl as ISyncView;
				if (view == null)
				{
					var analyView = dockControl as IAnalysisView;
					// A dock control that is neither a sync view nor an analysis view with a data
					// chart view model is skipped, and later dock controls are still examined.
					if (analyView == null) continue;
					var viewModel = analyView.ViewModel as IDataChartViewModel;
					if (viewModel == null) continue;
					foreach (var multiChartViewModel in viewModel.MultiChartViewModels)
					{
						var sync = multiChartViewModel as ISync;
						// Multi charts are taken only when their channel exactly equals the
						// requested one; the channels "None", "Numeric" and "Date" never match
						// here, even when requested.
						if (sync == null || sync.SyncChannel == null || sync.SyncChannel == "None" || sync.SyncChannel == "Numeric" || sync.SyncChannel == "Date" || sync.SyncChannel != syncChannel) continue;
						scaleList.Add(multiChartViewModel.XAxis.AxisScale);
					}

					// The analysis view has been fully handled, so the ISyncView branch below is
					// not reached for it.
					continue;
				}

				if (view.SyncChannel == null || view.SyncChannel == "None") continue;
				// A requested channel of "Line" accepts every sync view with a channel other than
				// "None"; any other request needs an exact channel match.
				if (view.SyncChannel != syncChannel && syncChannel != "Line")
				{
					continue;
				}

				scaleList.Add(view.SyncAxisScale);
			}

			return scaleList;
		}

		#endregion

		#region Axis ranges

		/// <summary>
		/// Gets the axis padding.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <returns></returns>
		public static double GetMultiChartAxisExtent(this StraightNumericAxisBase axis, AxisLabelSettings labelSettings, TitleSettings titleSettings)
		{
			// The axis view model in Tag supplies the label and title used to measure this axis;
			// without it the axis takes no space.
			AxisViewModelBase vm = axis.Tag as AxisViewModelBase;
			if (vm == null) return 0;
			// This axis's own measured extent is the starting maximum that the loops below can
			// only raise.
			double maxAxisExtent = ChartHelper.GetAxisExtent(axis, vm.Label, vm.Title);

			IDataChartContainer chartContainer = WPFUtility.FindVisualAncestor<IDataChartContainer>(axis);
			if (chartContainer == null) return maxAxisExtent;
			// Every XamDataChart inside the container is examined, which lets Y axes of stacked
			// charts share one width.
			var charts = WPFUtility.FindVisualChildren<XamDataChart>(chartContainer as DependencyObject);

			XamDataChart parentChart = WPFUtility.FindVisualAncestor<XamDataChart>(axis);
			var model = parentChart?.DataContext as IMultiChartViewModel;
			if (parentChart == null) return maxAxisExtent;
			if (model == null) return maxAxisExtent;
			// For a numeric X axis, only the chart whose XAxisType equals LastChart keeps its
			// label extent; in every other chart, and when there is no LastChart, the X axis gets
			// zero extent.
			if (axis is NumericXAxis)
			{
				if (model.LastChart == null) return 0;
			}

			if (axis is NumericXAxis)
			{
				if (model.XAxisType != model.LastChart) return 0;
			}

			// Only Y axes whose labels sit on the same side as this axis are compared in the
			// container's charts, so left and right axes are sized separately.
			AxisLabelsLocation side = axis.LabelSettings.Location;
			List<AxisLabelSettings> lst = new List<AxisLabelSettings>();
			foreach (var chart in charts)
			{
				foreach (var item in chart.Axes.OfType<NumericYAxis>().Where(x => x.LabelSettings.Location == side).ToList())
				{
					var yVm = item.Tag as IYAxisViewModel;
					// Hidden axes and this axis itself are left out; this axis's own settings are
					// not in the list, so the caller sets its extent from the return value.
					if (yVm == null || yVm == axis.Tag || !yVm.IsYAxisVisible)
					{
						continue;
					}

					double calculatedExtent = ChartHelper.GetAxisExtent(item, yVm.Label, yVm.Title);
					maxAxisExtent = Math.Max(maxAxisExtent, calculatedExtent);
					// The label settings are kept so that the common maximum can be pushed back
					// into them after all axes are measured.
					lst.Add(item.LabelSettings);
				}
			}

			var mainWindow = WPFUtility.FindVisualAncestor<MultiViewPortControl>(axis);
			if (mainWindow == null) return maxAxisExtent;
			foreach (var dockControl in mainWindow.LocalDockControls)
			{
				var view = dockControl as ISyncView;
				if (view == null || view.SyncChannel == null || view.SyncChannel == "None") continue;
				// The sync channel comes from the multi chart view model when it implements ISync,
				// otherwise from its Parent.
				var sync = (model as ISync) ?? (model.Parent as ISync);
				if (view.SyncChannel != sync.SyncChannel || view.SyncChart == null) continue;
				// Axes of synchronized charts are added without the same-side and visibility
				// filters used for the container's charts.
				foreach (var item in view.SyncChart.Axes.OfType<NumericYAxis>().ToList())
				{
					var yVm = item.Tag as IYAxisViewModel;
					if (yVm == null || yVm == axis.Tag) continue;
					double extent = ChartHelper.GetAxisExtent(item, yVm.Label, yVm.Title);
					maxAxisExtent = Math.Max(maxAxisExtent, extent);
					lst.Add(item.LabelSettings);
				}
			}

			// Writing the common maximum into every collected setting gives all related axes the
			// same label width, e.g. extents 40, 55 and 48 all become 55.
			foreach (var setting in lst)
			{
				if (setting == null) continue;
				setting.Extent = maxAxisExtent;
			}

			return maxAxisExtent;
		}

		/// <summary>
		/// Returns this X axis's measured extent only when it is in a data chart container and the
		/// chart's XAxisType equals LastChart, otherwise zero when there is no LastChart or they
		/// differ.
		/// </summary>
		public static double GetMultiChartXAxisExtent(this NumericXAxis axis, AxisLabelSettings labelSettings, TitleSettings titleSettings)
		{
			AxisViewModelBase vm = axis.Tag as AxisViewModelBase;
			if (vm == null) return 0;
			double maxAxisExtent = ChartHelper.GetAxisExtent(axis, vm.Label, vm.Title);
			if (WPFUtility.FindVisualAncestor<IDataChartContainer>(axis) == null) return maxAxisExtent;
			XamDataChart parentChart = WPFUtility.FindVisualAncestor<XamDataChart>(axis);
			var model = parentChart?.DataContext as IMultiChartViewModel;
			if (parentChart == null) return maxAxisExtent;
			if (model == null) return maxAxisExtent;
			if (model.LastChart == null) return 0;
			if (model.XAxisType != model.LastChart) return 0;
			return maxAxisExtent;
		}

		/// <summary>
		/// Aligns this axis with the Y axes of synchronized views: it starts from its own extent,
		/// raises it to the largest extent among Y axes of sync views on the same channel as the
		/// enclosing analysis view, and writes that maximum into those axes' label settings.
		/// </summary>
		public static double GetLineChartAxisExtent(this StraightNumericAxisBase axis, AxisLabelSettings labelSettings, TitleSettings titleSettings)
		{
			AxisViewModelBase vm = axis.Tag as AxisViewModelBase;
			if (vm == null) return 0;
			double maxAxisExtent = ChartHelper.GetAxisExtent(axis, vm.Label, vm.Title);
			var viewPort = WPFUtility.FindVisualAncestor<MultiViewPortControl>(axis);
			if (viewPort == null) return maxAxisExtent;
			IAnalysisView viewModel = WPFUtility.FindVisualAncestor<IAnalysisView>(axis);
			if (viewModel == null) return maxAxisExtent;
			if (viewModel.ViewModel == null) return maxAxisExtent;
			List<AxisLabelSettings> axisLabels = new List<AxisLabelSettings>();
			foreach (var dockControl in viewPort.LocalDockControls)
			{
				var view = dockControl as ISyncView;
				if (view == null || view.SyncChannel == null || view.SyncChannel == "None") continue;
				// The channel to match comes from the view model of the nearest IAnalysisView
				// ancestor, not from the chart's own view model.
				var sync = viewModel.ViewModel as ISync;
				if (view.SyncChannel != sync.SyncChannel || view.SyncChart == null) continue;
				foreach (var item in view.SyncChart.Axes.OfType<NumericYAxis>().ToList())
				{
					var yVm = item.Tag as IYAxisViewModel;
					if (yVm == null || yVm == axis.Tag) continue;
					double extent = ChartHelper.GetAxisExtent(item, yVm.Label, yVm.Title);
					maxAxisExtent = Math.Max(maxAxisExtent, extent);
					axisLabels.Add(item.LabelSettings);
				}
			}

			foreach (AxisLabelSettings labelSetting in axisLabels)
			{
				if (labelSetting == null) continue;
				labelSetting.Extent = maxAxisExtent;
			}

			return maxAxisExtent;
		}

		/// <summary>
		/// Gets the axis color
		/// </summary>
		/// <param name="axis"></param>
		/// <param name="defaultColor"></param>
		/// <returns></returns>
		public static Brush GetLabelBrush(this StraightNumericAxisBase axis, Color defaultColor)
		{
			//Get color from the right axis when changing this x-axis
			NumericYAxis yAxis = axis as NumericYAxis;
			// Only Y axes attached to a series viewer derive a color from their series; anything
			// else gets the default color.
			if (yAxis?.SeriesViewer == null)
			{
				return new SolidColorBrush(defaultColor);
			}

			List<CurveSeries.CurveSeries> seriesList = new List<CurveSeries.CurveSeries>();

			//Check if there are forecast curves (then return the historical curve color)
			//Since forecast curves are always linked to historical curves
			Brush forecastBrush = GetForecastBrush(axis, defaultColor, yAxis);
			if (forecastBrush != null) return forecastBrush;

			AxisViewModelBase vmYAxis = yAxis.Tag as AxisViewModelBase;

			// Collects the curve series inside container series that are bound to this axis;
			// series bound to other axes are ignored.
			foreach (var curveContainer in yAxis.SeriesViewer.Series.OfType<CurveContainerSeries>())
			{
				if (curveContainer.CurveSeries == null) continue;
				foreach (var curveSeries in curveContainer.CurveSeries)
				{
					if (!Equals(curveSeries.YAxis, axis)) continue;
					seriesList.Add(curveSeries);
				}
			}

			//Check for trend lines
			ScatterSeries seriesItem = yAxis.SeriesViewer.Series.OfType<ScatterSeries>().FirstOrDefault();
			if (seriesItem != null && Equals(seriesItem.YAxis, axis))
			{
				var solidBrush = seriesItem.Brush as SolidColorBrush;
				if (solidBrush != null)
				{
					if (vmYAxis != null && vmYAxis.DefaultColor != solidBrush.Color)
					{
						vmYAxis.DefaultColor = solidBrush.Color;
					}
				}

				return seriesItem.Brush;
			}

			if (!seriesList.Any()) return new SolidColorBrush(defaultColor);

			SolidColorBrush firstBrush = seriesList.First().Brush as SolidColorBrush;
			// A first curve with a non-solid brush cannot supply a color, so the default color is
			// used.
			if (firstBrush == null) return new SolidColorBrush(defaultColor);
			Color firstSeriesColor = firstBrush.Color;

			// A custom color set on the axis view model overrides the curve colors but leaves
			// DefaultColor unchanged.
			if (vmYAxis != null && !vmYAxis.IsDefaultColor)
			{
				return new SolidColorBrush(vmYAxis.CustomColor);
			}

			// Non-solid brushes are dropped before the comparison. For example, curves red, red
			// give red; red, blue give the default color.
			var allSameColor = seriesList.Select(s => s.Brush).OfType<SolidColorBrush>().All(solidColorBrush => solidColorBrush.Color == firstSeriesColor);
			if (vmYAxis != null)
			{
				// The view model's DefaultColor is kept in step with the color the axis will show,
				// and it is written only when it changes.
				var color = allSameColor ? firstBrush.Color : defaultColor;
				if (vmYAxis.DefaultColor != color)
				{
					vmYAxis.DefaultColor = allSameColor ? firstBrush.Color : defaultColor;
				}
			}

			if (!allSameColor)
			{
				return new SolidColorBrush(defaultColor);
			}

			return firstBrush;
		}

		/// <summary>
		/// Returns null when the axis view model is not a ChartYAxisViewModel or no curve on this
		/// axis has a title starting with "Hist", which tells GetLabelBrush to go on with its other
		/// rules.
		/// </summary>
		private static Brush GetForecastBrush(StraightNumericAxisBase axis, Color defaultColor, NumericYAxis yAxis)
		{
			List<CurveSeries.CurveSeries> seriesList = new List<CurveSeries.CurveSeries>();

			ChartYAxisViewModel vmYAxis = yAxis.Tag as ChartYAxisViewModel;
			if (vmYAxis == null)
			{
				return null;
			}

			foreach (CurveContainerSeries curveContainer in yAxis.SeriesViewer.Series.OfType<CurveContainerSeries>())
			{
				if (curveContainer.CurveSeries == null) continue;
				foreach (var curveSeries in curveContainer.CurveSeries)
				{
					if (!Equals(curveSeries.YAxis, axis)) continue;
					string title = curveSeries.Title as string;
					// Historical curves are found by a case-sensitive "Hist" prefix of their
					// Title; titles that are not strings are skipped.
					if (!string.IsNullOrWhiteSpace(title) && title.StartsWith("Hist") == true)
					{
						seriesList.Add(curveSeries);
					}
				}
			}

			if (seriesList.Count == 0) return null;

			// Historical curves are compared by their marker brush rather than their line brush.
			SolidColorBrush firstBrush = seriesList.First().MarkerBrush;
			// A missing first marker brush returns the default color as a non-null brush, so
			// GetLabelBrush stops here too.
			if (firstBrush == null) return new SolidColorBrush(defaultColor);
			Color firstSeriesColor = firstBrush.Color;
			// A custom axis color still overrides the historical curve colors.
			if (!vmYAxis.IsDefaultColor)
			{
				return new SolidColorBrush(vmYAxis.CustomColor);
			}
			// A later historical curve with no marker brush is left out of the comparison.
			var allSameColor = seriesList.Select(s => s.MarkerBrush).Where(solidColorBrush => solidColorBrush != null).All(solidColorBrush => solidColorBrush.Color == firstSeriesColor);

			if (!allSameColor)
			{
				return new SolidColorBrush(defaultColor);
			}

			return firstBrush;
		}

		public static void UpdateAxisLabelSettingsExtent(this XamDataChart chart)
		{
			// Refreshes the label extent of every straight numeric axis in one chart, using the X
			// axis rule for numeric X axes and the synchronized line chart rule for all others.
			foreach (var axis in chart.Axes)
			{
				var yAxis = axis as NumericYAxis;
				var yVm = yAxis?.Tag as IYAxisViewModel;
				// Each Y axis view model gets its numeric flag set before extents are measured,
				// including axes skipped below.
				yVm?.SetIsNumericFlagOnYAxis();

				StraightNumericAxisBase numericAxis = axis as StraightNumericAxisBase;
				if (numericAxis?.LabelSettings == null) continue;
				// Label settings reporting IsFrozen are left untouched.
				if (numericAxis.LabelSettings.IsFrozen) continue;

				axis.LabelSettings.Extent = axis is NumericXAxis ? GetMultiChartXAxisExtent(numericAxis as NumericXAxis, axis.LabelSettings, axis.TitleSettings) : GetLineChartAxisExtent(numericAxis, axis.LabelSettings, axis.TitleSettings);
			}
		}

		/// <summary>
		/// Works like GetLabelBrush without the historical curve step and without updating the axis
		/// default color from the curves; only a trend line updates it.
		/// </summary>
		public static SolidColorBrush LabelBrush(this StraightNumericAxisBase axis, Color defaultColor)
		{
			//Get color from the right axis when changing this x-axis
			NumericYAxis yAxis = axis as NumericYAxis;
			if (yAxis?.SeriesViewer == null)
			{
				return new SolidColorBrush(defaultColor);
			}

			List<CurveSeries.CurveSeries> seriesList = new List<CurveSeries.CurveSeries>();

			AxisViewModelBase vmYAxis = yAxis.Tag as AxisViewModelBase;

			foreach (var curveContainer in yAxis.SeriesViewer.Series.OfType<CurveContainerSeries>())
			{
				if (curveContainer.CurveSeries == null) continue;
				foreach (var curveSeries in curveContainer.CurveSeries)
				{
					if (!Equals(curveSeries.YAxis, axis)) continue;
					seriesList.Add(curveSeries);
				}
			}

			//Check for trend lines
			ScatterSeries seriesItem = yAxis.SeriesViewer.Series.OfType<ScatterSeries>().FirstOrDefault();
			if (seriesItem != null && Equals(seriesItem.YAxis, axis))
			{
				var solidBrush = seriesItem.Brush as SolidColorBrush;
				if (solidBrush != null)
				{
					if (vmYAxis != null && vmYAxis.DefaultColor != solidBrush.Color)
					{
						vmYAxis.DefaultColor = solidBrush.Color;
					}
				}

				// A trend line with a non-solid brush yields null here, because the result is cast
				// to SolidColorBrush.
				return seriesItem.Brush as SolidColorBrush;
			}

			if (!seriesList.Any()) return new SolidColorBrush(defaultColor);

			SolidColorBrush firstBrush = seriesList.First().Brush as SolidColorBrush;
			if (firstBrush == null) return new SolidColorBrush(defaultColor);
			Color firstSeriesColor = firstBrush.Color;
			if (vmYAxis != null && !vmYAxis.IsDefaultColor)
			{
				return new SolidColorBrush(vmYAxis.CustomColor);
			}

			var allSameColor = seriesList.Select(s => s.Brush).OfType<SolidColorBrush>().All(solidColorBrush => solidColorBrush.Color == firstSeriesColor);

			if (!allSameColor)
			{
				return new SolidColorBrush(defaultColor);
			}

			return firstBrush;
		}

		#endregion

		#region Data Range

		/// <summary>
		/// Builds the x value and date ranges of all visible curves and sets the default scale of each y axis.
		/// </summary>
		/// <param name="yAxes"></param>
		/// <param name="xAxis"></param>
		/// <param name="lockZeroMin"></param>
		/// <returns></returns>
		public static Tuple<RangeDouble, RangeDateTime> BuildYAxisRanges(this IYAxisCollectionViewModel yAxes, XAxisViewModel xAxis, bool lockZeroMin = false)
		{
			// With no Y axes, both ranges come back as the default ranges.
			if (yAxes == null)
				return new Tuple<RangeDouble, RangeDateTime>(RangeDouble.DefaultRange, RangeDateTime.DefaultRange);

			var xValueRange = RangeDouble.DefaultRange;
			var dateRange = RangeDateTime.DefaultRange;
			// Collects the parents of curves that have no dates, so they can be stretched over the
			// date range once every other curve is known.
			List<ICurveContainer> staticVariableContainers = new List<ICurveContainer>();

			foreach (IOfmViewModel yAxis in yAxes)
			{
				// Each Y axis starts from a fresh value range, while the X and date ranges are
				// shared across all axes.
				var yValueRange = RangeDouble.DefaultRange;

				var vm = yAxis as IYAxisViewModel;
				if (vm != null)
				{
					var curveContainers = vm.CurveContainers;
					foreach (var container in curveContainers)
					{
						var curveContainer = container as ICurveContainer;
						if (curveContainer == null) continue;

						var items = curveContainer.GetCurves();
						foreach (var item in items)
						{
							SetCurveDateRange(item, yValueRange, xValueRange, dateRange, xAxis, vm, staticVariableContainers);
						}
					}

					// The axis scale is set from the Y values of its own visible curves only.
					CurveType.SetDefaultYAxisScale(vm, yValueRange);
				}
			}

			// Runs after all axes are scanned, so dateless curves span the full date range of the
			// dated curves.
			SetDatesForStaticCurves(staticVariableContainers, xAxis, dateRange);

			// Gridlines are aligned across all Y axes after their individual scales are set;
			// lockZeroMin is passed through.
			yAxes.OfType<IYAxisViewModel>().ToList().FindCommonScaleGridlines(lockZeroMin);

			return new Tuple<RangeDouble, RangeDateTime>(xValueRange, dateRange);
		}

		/// <summary>
		/// Widens the Y, X and date ranges by one curve's items; the bounds are copied into locals,
		/// widened per item, then written back through the range parameters' MinValue and MaxValue.
		/// </summary>
		private static void SetCurveDateRange(ICurveViewModel curve, RangeDouble yValueRange, RangeDouble xValueRange, RangeDateTime dateRange, XAxisViewModel xAxis, IYAxisViewModel yAxis, List<ICurveContainer> staticVariableContainers)
		{
			// Null, hidden and empty curves leave all three ranges unchanged.
			if (curve == null) return;
			if (!curve.IsCurveVisible) return;
			if (curve.CurveItems == null) return;

			bool xLogScaleCheck = xAxis.AxisScale.ScaleType == "Logarithmic";
			bool yLogScaleCheck = yAxis.AxisScale.ScaleType == "Logarithmic";

			var xMin = xValueRange.MinValue;
			var xMax = xValueRange.MaxValue;

			var yMin = yValueRange.MinValue;
			var yMax = yValueRange.MaxValue;

			var dateMin = dateRange.MinValue;
			var dateMax = dateRange.MaxValue;

			bool isVariable = xAxis.AxisScale.IsVariableDate;
			foreach (var item in curve.CurveItems)
			{
				// Items with NaN Y values or Y values below -1e+60 are skipped entirely, as are
				// non-positive Y values on a logarithmic Y axis.
				if (double.IsNaN(item.YValue) || item.YValue < -1e+60) continue;
				if (yLogScaleCheck && item.YValue <= 0) continue;
				// On a variable date axis, an item without an X value cannot be placed, so it does
				// not affect even the Y range.
				if (isVariable && double.IsNaN(item.XValue)) continue;

				if (item.YValue < yMin)
					yMin = item.YValue;
				if (item.YValue > yMax)
					yMax = item.YValue;

				// A DateTime.MinValue date marks a curve with no date. Its container is recorded
				// once, and scanning stops before that item widens the X or date ranges.
				if (item.Date == DateTime.MinValue && !xAxis.AxisScale.IsNumericAxis)
				{
					staticVariableContainers.Add(curve.Parent);
					break;
				}

				// On a numeric axis, the X range is taken from XValue; a logarithmic axis only
				// takes points whose Value is positive.
				if (xAxis.AxisScale.IsNumericAxis)
				{
					if (double.IsNaN(item.XValue)) continue;
					if (xLogScaleCheck)
					{
						if (item.XValue < xMin && item.Value > 0)
							xMin = item.XValue;
						if (item.XValue > xMax && item.Value > 0)
							xMax = item.XValue;
					}
					else
					{
						if (item.XValue < xMin)
							xMin = item.XValue;
						if (item.XValue > xMax)
							xMax = item.XValue;
					}
				}
				else if (isVariable)
				{
					if (double.IsNaN(item.XValue)) continue;
					if (xLogScaleCheck)
					{
						if (item.XValue < xMin && item.Value > 0)
							xMin = item.XValue;
						if (item.XValue > xMax && item.Value > 0)
							xMax = item.XValue;
					}
					else
					{
						if (item.XValue < xMin)
							xMin = item.XValue;
						if (item.XValue > xMax)
							xMax = item.XValue;
					}
				}
				else
				{
					// On a plain date axis, X is the item's date as an OLE Automation day number.
					var xDate = item.Date.ToOADate();
					if (xDate < xMin)
						xMin = xDate;
					if (xDate > xMax)
						xMax = xDate;
				}

				// The date range follows item dates whichever kind of X axis is active.
				if (item.Date.CompareTo(dateMin) < 0)
					dateMin = item.Date;
				if (item.Date.CompareTo(dateMax) > 0)
					dateMax = item.Date;
			}

			xValueRange.MinValue = xMin;
			xValueRange.MaxValue = xMax;

			yValueRange.MinValue = yMin;
			yValueRange.MaxValue = yMax;

			dateRange.MinValue = dateMin;
			dateRange.MaxValue = dateMax;
		}

		private static void SetDatesForStaticCurves(List<ICurveContainer> staticVariableContainers, XAxisViewModel xAxis, RangeDateTime dateRange)
		{
			// Does nothing when no dateless curves were found, the X variable is not a date, or
			// the date range was never widened from its default.
			if (staticVariableContainers.Count <= 0) return;
			if (!xAxis.VariableViewModel.IsVariableTypeDate) return;
			if (dateRange == RangeDateTime.DefaultRange) return;

			foreach (ICurveContainer vmCurveContainer in staticVariableContainers)
			{
				if (vmCurveContainer == null) continue;
				foreach (ICurveViewModel curve in vmCurveContainer.GetCurves())
				{
					// Each curve is reduced to two copies of its first item, placed at the start
					// and end of the date range, so a dateless value draws across the whole span.
					// A repeated container gives the same two points again.
					var scatterSeriesItems = curve?.CurveItems?.FirstOrDefault();
					if (scatterSeriesItems != null)
					{
						var item1 = scatterSeriesItems.Clone();
						item1.XValue = dateRange.MinValue.ToOADate();
						item1.Date = dateRange.MinValue;
						var item2 = scatterSeriesItems.Clone();
						item2.XValue = dateRange.MaxValue.ToOADate();
						item2.Date = dateRange.MaxValue;
						curve.CurveItems = new List<ScatterSeriesItem> { item1, item2 };
					}
				}
			}
		}

		/// <summary>
		/// Converts the mouse pointer's horizontal position into an axis value, or returns
		/// double.MinValue when the axis has no series viewer or the expected content presenters
		/// are missing.
		/// </summary>
		public static double GetAxisXValue(this Infragistics.Controls.Charts.Axis axis)
		{
			if (axis.SeriesViewer == null)
				return Double.MinValue;
			Rect windowRect = axis.SeriesViewer.WindowRect;
			double unscaledValue = Double.MinValue;
			// The first ContentPresenter under the viewer is taken as the axes area, and the first
			// one inside it as the plot area.
			ContentPresenter axesCP = Infragistics.Windows.Utilities.GetDescendantFromType(axis.SeriesViewer, typeof(ContentPresenter), false) as ContentPresenter;
			if (axesCP == null)
				return unscaledValue;
			ContentPresenter adjustCP = Infragistics.Windows.Utilities.GetDescendantFromType(axesCP, typeof(ContentPresenter), false) as ContentPresenter;
			if (adjustCP == null)
				return unscaledValue;
			Point relativePoint = adjustCP.TranslatePoint(new Point(0, 0), axesCP);
			// The plot rectangle starts at the plot area's X offset within the axes area, with the
			// axis width and the viewer height.
			Rect plotAreaRect = new Rect(relativePoint.X, 0, ((FrameworkElement)axis).ActualWidth, ((FrameworkElement)axis.SeriesViewer).ActualHeight);
			Point pos = Mouse.GetPosition(axesCP);
			// The window rectangle, plot rectangle and inversion flag let the axis map the pixel
			// position back to data units.
			unscaledValue = axis.GetUnscaledValue(pos.X, new ScalerParams(windowRect, plotAreaRect, axis.IsInverted));
			return unscaledValue;
		}

		public static Tuple<DateTime, DateTime> SetDefaultXAxisScale(this XAxisViewModel xAxis, IAnnotationServiceReceiver serviceReceiver, RangeDouble xValueRange, RangeDateTime dateRange, ElapsedOptions elapsedTime)
		{
			// The default dates come back unchanged whenever no date range is calculated.
			DateTime maxDate = DefaultMaxDate;
			DateTime minDate = DefaultMinDate;

			// Any elapsed option other than Date, or a non-date X variable, makes the axis
			// numeric.
			bool isElapsed = elapsedTime != ElapsedOptions.Date;

			bool isNumericAxis = !xAxis.VariableViewModel.IsVariableTypeDate || isElapsed;
			if (xAxis.AxisScale.IsNumericAxis != isNumericAxis)
			{
				xAxis.AxisScale.IsNumericAxis = isNumericAxis;
			}

			if (isNumericAxis && xValueRange != null)
			{
				// A range never widened from its default leaves the calculated values as they are.
				if (xValueRange == RangeDouble.DefaultRange)
				{
					return new Tuple<DateTime, DateTime>(minDate, maxDate);
				}
				var logScale = xAxis.AxisScale.ScaleType == "Logarithmic";
				// Padding comes from GetPaddingForChartRange using percentChartPadding and the
				// scale type, and it is added above the maximum and subtracted below the minimum.
				var xOffSet = xValueRange.MinValue.GetPaddingForChartRange(xValueRange.MaxValue, logScale, percentChartPadding);
				xAxis.AxisScale.CalculatedMaxValue = xValueRange.MaxValue.AddOffset(logScale, xOffSet);
				xAxis.AxisScale.CalculatedMinValue = xValueRange.MinValue.SubOffset(logScale, xOffSet);
				// Padding may not push the minimum below zero when all data is non-negative; e.g.
				// data from 0 to 50 gets a minimum of 0, not a negative value.
				if (xValueRange.MinValue >= 0 && xAxis.AxisScale.CalculatedMinValue < 0)
				{
					xAxis.AxisScale.CalculatedMinValue = 0;
				}
			}
			else
			{
				// The calculated dates are reset to the defaults first, so a date range without
				// data leaves the axis on the default window.
				xAxis.AxisScale.CalculatedMaxDate = maxDate = DefaultMaxDate;
				xAxis.AxisScale.CalculatedMinDate = minDate = DefaultMinDate;

				if (dateRange == RangeDateTime.DefaultRange)
				{
					return new Tuple<DateTime, DateTime>(minDate, maxDate);
				}

				// Annotations can widen the date range before padding, so they stay visible.
				AdjustDateRangeForAnnotations(serviceReceiver, dateRange);

				//adjust date range
				var dt1 = dateRange.MinValue.ToOADate();
				var dt2 = dateRange.MaxValue.ToOADate();
				// A single date gives zero width, so the day numbers are spread by ten percent,
				// e.g. 100 becomes 90 and 110; the padding uses this spread but is applied to the
				// original dates.
				if (MathUtility.IsEqual(dt1, dt2))
				{
					// only one single xAxis position -> create a range with a certain inset
					dt1 = dt1 * 0.9;
					dt2 = dt2 * 1.1;
				}
				var logScale = xAxis.AxisScale.ScaleType == "Logarithmic";
				var offSet = dt1.GetPaddingForChartRange(dt2, logScale, percentChartPadding);
				xAxis.AxisScale.CalculatedMaxDate = maxDate = DateTime.FromOADate(dateRange.MaxValue.ToOADate().AddOffset(logScale, offSet));
				xAxis.AxisScale.CalculatedMinDate = minDate = DateTime.FromOADate(dateRange.MinValue.ToOADate().SubOffset(logScale, offSet));
			}

			return new Tuple<DateTime, DateTime>(minDate, maxDate);
		}

		/// <summary>
		/// Fixed windows are chosen by data frequency: when no curve container has a sub-daily
		/// period, the variant padded by 15 days is used; otherwise the variant padded by 12 hours
		/// is used.
		/// </summary>
		public static Tuple<RangeDouble, RangeDateTime> GetFixedDateRange(Tuple<RangeDouble, RangeDateTime> rangeTuple, DateRangeOptions option, IYAxisCollectionViewModel yAxes)
		{
			var maxFreq = GetHighestDataFrequency(yAxes);
			if (maxFreq == ResultTimePeriodLength.Daily)
			{
				return GetFixedMonthlyDateRange(rangeTuple, option); 
			}
			
			return GetFixedDailyDateRange(rangeTuple, option);
		}

		private static ResultTimePeriodLength GetHighestDataFrequency(IYAxisCollectionViewModel yAxes)
		{
			// With no Y axes, Event is returned, which selects the 12-hour variant.
			if (yAxes == null) return ResultTimePeriodLength.Event;

			var newValue = ResultTimePeriodLength.Daily;

			foreach (var yAxis in yAxes.OfType<ChartYAxisViewModel>())
			{
				foreach (var curveContainer in yAxis.CurveContainers.OfType<CurveContainer>())
				{
					// The first container with a six-hour, hourly, half-hour, minute or event
					// period ends the search; any other period keeps Daily.
					switch (curveContainer.ContainerVariable.DefaulTimePeriodLength)
					{
						case ResultTimePeriodLength.SixHour:
						case ResultTimePeriodLength.Hourly:
						case ResultTimePeriodLength.HalfHour:
						case ResultTimePeriodLength.Minute:
						case ResultTimePeriodLength.Event:
							newValue = ResultTimePeriodLength.Event;
							return newValue;
					}
				}
			}

			return newValue;
		}

		private static Tuple<RangeDouble, RangeDateTime> GetFixedDailyDateRange(Tuple<RangeDouble, RangeDateTime> rangeTuple, DateRangeOptions option)
		{
			DateTime min = rangeTuple.Item2.MinValue;
			DateTime max = rangeTuple.Item2.MaxValue;

			// A maximum of DateTime.MinValue means there is no data, so the input is returned
			// unchanged; an option not listed also keeps the original dates.
			if (max == DateTime.MinValue) return rangeTuple;

			var newTuple = new Tuple<DateTime, DateTime>(rangeTuple.Item2.MinValue, rangeTuple.Item2.MaxValue);
			switch (option)
			{
				case DateRangeOptions.OneDay:
					// The end moves 12 hours past the last data date and the window counts back
					// from there; a last date at midnight with OneDay gives noon the day before to
					// noon that day.
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddDays(-1), max);
					break;
				case DateRangeOptions.ThreeDays:
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddDays(-3), max);
					break;
				case DateRangeOptions.FiveDays:
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddDays(-5), max);
					break;
				case DateRangeOptions.OneMonth:
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddMonths(-1), max);
					break;
				case DateRangeOptions.ThreeMonths:
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddMonths(-3), max);
					break;
				case DateRangeOptions.SixMonths:
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddMonths(-6), max);
					break;
				case DateRangeOptions.OneYear:
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddYears(-1), max);
					break;
				case DateRangeOptions.ThreeYears:
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddYears(-3), max);
					break;
				case DateRangeOptions.FiveYears:
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddYears(-5), max);
					break;
				case DateRangeOptions.TenYears:
					max = max.AddHours(12);
					newTuple = new Tuple<DateTime, DateTime>(max.AddYears(-10), max);
					break;
				case DateRangeOptions.YTD:
					// Year to date ignores the data and runs from January 1 of the year of
					// tomorrow's date up to the current time plus one day.
					max = DateTime.Now.AddDays(1);
					newTuple = new Tuple<DateTime, DateTime>(new DateTime(max.Year, 1, 1), max);
					break;
			}

			// The X range holds the same window as OLE Automation day numbers, so X and date
			// ranges agree.
			RangeDouble xRange = new RangeDouble(newTuple.Item1.ToOADate(), newTuple.Item2.ToOADate());
			RangeDateTime dateRange = new RangeDateTime(newTuple.Item1, newTuple.Item2);

			return new Tuple<RangeDouble, RangeDateTime>(xRange, dateRange);
		}

		private static Tuple<RangeDouble, RangeDateTime> GetFixedMonthlyDateRange(Tuple<RangeDouble, RangeDateTime> rangeTuple, DateRangeOptions option)
		{
			DateTime min = rangeTuple.Item2.MinValue;
			DateTime max = rangeTuple.Item2.MaxValue;

			if (max == DateTime.MinValue) return rangeTuple;

			var newTuple = new Tuple<DateTime, DateTime>(rangeTuple.Item2.MinValue, rangeTuple.Item2.MaxValue);
			switch (option)
			{
				case DateRangeOptions.OneDay:
					// The end moves 15 days past the last data date, and the day-based options all
					// widen to one month.
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddMonths(-1), max);
					break;
				case DateRangeOptions.ThreeDays:
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddMonths(-1), max);
					break;
				case DateRangeOptions.FiveDays:
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddMonths(-1), max);
					break;
				case DateRangeOptions.OneMonth:
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddMonths(-1), max);
					break;
				case DateRangeOptions.ThreeMonths:
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddMonths(-3), max);
					break;
				case DateRangeOptions.SixMonths:
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddMonths(-6), max);
					break;
				case DateRangeOptions.OneYear:
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddYears(-1), max);
					break;
				case DateRangeOptions.ThreeYears:
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddYears(-3), max);
					break;
				case DateRangeOptions.FiveYears:
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddYears(-5), max);
					break;
				case DateRangeOptions.TenYears:
					max = max.AddDays(15);
					newTuple = new Tuple<DateTime, DateTime>(max.AddYears(-10), max);
					break;
				case DateRangeOptions.YTD:
					max = DateTime.Now.AddDays(1);
					newTuple = new Tuple<DateTime, DateTime>(new DateTime(max.Year, 1, 1), max);
					break;
			}

			RangeDouble xRange = new RangeDouble(newTuple.Item1.ToOADate(), newTuple.Item2.ToOADate());
			RangeDateTime dateRange = new RangeDateTime(newTuple.Item1, newTuple.Item2);

			return new Tuple<RangeDouble, RangeDateTime>(xRange, dateRange);
		}

		/// <summary>
		/// Pads a cumulative X range in the same way as the numeric branch of SetDefaultXAxisScale,
		/// and leaves a default range unchanged.
		/// </summary>
		public static void SetDefaultXAxisCumScale(this XAxisViewModel xAxis, RangeDouble xValueRange)
		{
			if (xValueRange == RangeDouble.DefaultRange)
			{
				return;
			}
			var logScale = xAxis.AxisScale.ScaleType == "Logarithmic";
			var xOffSet = xValueRange.MinValue.GetPaddingForChartRange(xValueRange.MaxValue, logScale, percentChartPadding);
			xAxis.AxisScale.CalculatedMaxValue = xValueRange.MaxValue.AddOffset(logScale, xOffSet);
			xAxis.AxisScale.CalculatedMinValue = xValueRange.MinValue.SubOffset(logScale, xOffSet);
			if (xValueRange.MinValue >= 0 && xAxis.AxisScale.CalculatedMinValue < 0)
			{
				xAxis.AxisScale.CalculatedMinValue = 0;
			}
		}

		#endregion

		/// <summary>
		/// Widens the date range in place to cover the annotations that overlap it; it does nothing
		/// when there are no annotations or they are hidden.
		/// </summary>
		static void AdjustDateRangeForAnnotations(IAnnotationServiceReceiver serviceReceiver, RangeDateTime dateRange)
		{
			if (serviceReceiver?.AssociatedAnnotations == null || serviceReceiver.IsAnnotationsVisible == AnnotationDisplayState.None
				|| !serviceReceiver.AssociatedAnnotations.Any())
			{
				return;
			}
			 
			DateTime minDate = dateRange.MinValue;
			DateTime maxDate = dateRange.MaxValue;

			// Annotations ending after the range start can pull the start back to their earliest
			// start date.
			var minDateAnnotations = serviceReceiver.AssociatedAnnotations.Where(x => x.EndDate > minDate).ToList();

			if (minDateAnnotations.Any())
			{
				var minStartDate = minDateAnnotations.Min(x => x.StartDate);
				dateRange.MinValue = MinDateTime(dateRange.MinValue, minStartDate);
			}

			// Annotations starting before the range end can push the end out to their latest end
			// date.
			var maxDateAnnotations = serviceReceiver.AssociatedAnnotations.Where(x => x.StartDate < maxDate).ToList();
			if (maxDateAnnotations.Any())
			{
				var maxEndDate = maxDateAnnotations.Max(x => x.EndDate);
				dateRange.MaxValue = MaxDateTime(dateRange.MaxValue, maxEndDate);
			}
		}

		static DateTime MinDateTime(DateTime date1, DateTime date2)
		{
			return date1 < date2 ? date1 : date2;
		}

		static DateTime MaxDateTime(DateTime date1, DateTime date2)
		{
			return date1 < date2 ? date2 : date1;
		}

		/// <summary>
		/// Passed to GetPaddingForChartRange by every range padding calculation in this class.
		/// </summary>
		static readonly int percentChartPadding = 3;

		/// <summary>
		/// Both default dates are computed once, when the class is first used: the maximum is the
		/// first day of the following month and the minimum is twelve months before it.
		/// </summary>
		static readonly DateTime DefaultMaxDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1);
		static readonly DateTime DefaultMinDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddMonths(-12);
		public static string XAxisDateName = "X Axis: Date";
		public static string XAxisNumericName = "X Axis: Numeric";

		/// <summary>
		/// Builds label settings from the axis view model's font when the axis has none, then
		/// refreshes the extent unless the settings report IsFrozen.
		/// </summary>
		public static void ResetXAxisExtent(this NumericXAxis axis, IMultiChartViewModel viewModel)
		{
			if (axis == null) return;
			if (axis.LabelSettings == null)
			{
				var vm = axis.Tag as AxisViewModelBase;
				if (vm != null)
				{
					AxisLabelSettings labelSettingX = new AxisLabelSettings
					{
						FontFamily = GetFontFamily(vm.Label.Font.Name),
						FontSize = vm.Label.Font.Size,
						FontWeight = GetFontWeight(vm.Label.Font.IsBold),
						FontStyle = GetFontStyle(vm.Label.Font.IsItalic),
						Visibility = Visibility.Visible,
						HorizontalAlignment = HorizontalAlignment.Center,
						VerticalAlignment = VerticalAlignment.Center,
						Foreground = axis.GetXAxisForegroundBrush(viewModel)
					};
					axis.LabelSettings = labelSettingX;
				}
			}

			if (axis.LabelSettings == null) return;
			if (axis.LabelSettings.IsFrozen) return;

			axis.LabelSettings.Extent = axis.GetMultiChartXAxisExtent(viewModel);
		}

		private static Brush GetXAxisForegroundBrush(this NumericXAxis axis, IMultiChartViewModel viewModel)
		{
			// Without a LastChart the X labels are transparent; otherwise they take the axis label
			// brush with black as the default.
			if (viewModel.LastChart == null)
			{
				return Brushes.Transparent;
			}

			return axis.LabelBrush(Colors.Black);
		}

		/// <summary>
		/// Gets the axis padding.
		/// </summary>
		/// <param name="axis">The axis.</param>
		/// <returns></returns>
		private static double GetMultiChartXAxisExtent(this NumericXAxis axis, IMultiChartViewModel viewModel)
		{
			AxisViewModelBase vm = axis.Tag as AxisViewModelBase;
			if (vm == null) return 0;
			double maxAxisExtent = ChartHelper.GetAxisExtent(axis, vm.Label, vm.Title);
			if (viewModel == null) return maxAxisExtent;
			// Zero extent when there is no LastChart, matching the transparent labels from
			// GetXAxisForegroundBrush.
			if (viewModel.LastChart == null) return 0;
			return maxAxisExtent;
		}

		public static FontFamily GetFontFamily(string name)
		{
			return Velroren.Production.Ofm.Charts.Common.Extensions.ChartExtensions.ToFontFamily(name);
		}

		public static FontWeight GetFontWeight(bool isBold)
		{
			return isBold ? FontWeights.Bold : FontWeights.Normal;
		}

		public static FontStyle GetFontStyle(bool isItalic)
		{
			return isItalic ? FontStyles.Italic : FontStyles.Normal;
		}

		#region Misc

		/// <summary>
		/// Sets the excluded flag of the curve items from the excluded list, as far as both lists reach
		/// </summary>
		/// <param name="curveItems"></param>
		/// <param name="excludedList"></param>
		public static void SetExcluded(this IList<ScatterSeriesItem> curveItems, List<bool> excludedList)
		{
			if (curveItems == null) return;
			if (excludedList == null) return;
			int curveItemCount = curveItems.Count;
			int excludedCount = excludedList.Count;
			// Only the overlapping part is copied, e.g. 5 items and 3 flags set the first three
			// items and leave the last two untouched.
			var count = Math.Min(curveItemCount, excludedCount);
			for (int i = 0; i < count; i++)
			{

				curveItems[i].IsExcluded = excludedList[i];
			}
		}

		#endregion

		#region IMultiChartViewModel

		/// <summary>
		/// Enumerates all Yaxis viewmodels of a List of Multichart Viewmodel Items 
		/// </summary>
		/// <param name="charts"></param>
		/// <returns></returns>
		public static IEnumerable<IYAxisViewModel> ToYAxes(this IEnumerable<IMultiChartViewModel> charts)
		{
			// Null charts and charts without Y axes are skipped, and entries that are not
			// IYAxisViewModel are ignored.
			foreach (IMultiChartViewModel multiChartViewModel in charts)
			{
				if (multiChartViewModel?.YAxes != null)
				{
					foreach (IYAxisViewModel yAxis in multiChartViewModel.YAxes.OfType<IYAxisViewModel>())
					{
						yield return yAxis;
					}
				}
			}
		}

		/// <summary>
		/// Enumerates all curve container viewmodels of a List of Multichart Viewmodel Items 
		/// </summary>
		/// <param name="charts"></param>
		/// <returns></returns>
		public static IEnumerable<ICurveContainer> ToContainers(this ImmutableList<IMultiChartViewModel> charts)
		{
			// Yields containers in chart order, then axis order, then container order, skipping
			// charts without Y axes.
			foreach (IMultiChartViewModel multiChartViewModel in charts)
			{
				if (multiChartViewModel?.YAxes != null)
				{
					foreach (IYAxisViewModel yAxis in multiChartViewModel.YAxes.OfType<IYAxisViewModel>())
					{
						foreach (var curveContainer in yAxis.CurveContainers.OfType<ICurveContainer>())
						{
							yield return curveContainer;
						}
					}
				}
			}
		}

		/// <summary>
		/// Checks if the list of multi charts contains a curve container of the specified type
		/// </summary>
		/// <param name="charts"></param>
		/// <param name="containerType">the container type to search.</param>
		/// <returns></returns>
		public static bool HasContainerType(this ImmutableList<IMultiChartViewModel> charts, CurveContainerType containerType)
		{
			foreach (IMultiChartViewModel multiChartViewModel in charts)
			{
				foreach (IYAxisViewModel yAxis in multiChartViewModel.YAxes.OfType<IYAxisViewModel>())
				{
					foreach (var curveContainer in yAxis.CurveContainers.OfType<ICurveContainer>())
					{
						// Returns on the first matching container.
						if (curveContainer.ContainerType == containerType) return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns the chart that contains this Container
		/// </summary>
		/// <param name="charts"></param>
		/// <param name="container"></param>
		/// <returns></returns>
		public static IMultiChartViewModel ToChart(this ImmutableList<IMultiChartViewModel> charts, ICurveContainer container)
		{
			foreach (IMultiChartViewModel multiChartViewModel in charts)
			{
				foreach (IYAxisViewModel yAxis in multiChartViewModel.YAxes.OfType<IYAxisViewModel>())
				{
					// Containers are matched by Id, and the first chart holding a match is
					// returned; null means none does.
					if (yAxis.CurveContainers.OfType<ICurveContainer>().Any(x => x.Id == container.Id)) return multiChartViewModel;
				}
			}

			return null;
		}

		#endregion

		#region IMultiChartViewModel

		/// <summary>
		/// Enumerates all curve container viewmodels of a Multichart Viewmodel Item 
		/// </summary>
		/// <param name="chart"></param>
		/// <returns></returns>
		public static IEnumerable<ICurveContainer> ToContainers(this IMultiChartViewModel chart)
		{
			// A null chart or one without Y axes yields nothing.
			if (chart?.YAxes == null)
			{
				yield break;
			}

			foreach (IYAxisViewModel yAxis in chart.YAxes.OfType<IYAxisViewModel>())
			{
				foreach (var curveContainer in yAxis.CurveContainers.OfType<ICurveContainer>())
				{
					yield return curveContainer;
				}
			}
		}

		/// <summary>
		/// Returns the number of all curves in a Multi Chart
		/// </summary>
		/// <param name="chart"></param>
		/// <returns></returns>
		public static int ToCurveNumber(this IMultiChartViewModel chart)
		{
			if (chart?.YAxes == null)
			{
				return 0;
			}

			var numberCurves = 0;
			foreach (IYAxisViewModel yAxis in chart.YAxes.OfType<IYAxisViewModel>())
			{
				foreach (var curveContainer in yAxis.CurveContainers.OfType<ICurveContainer>())
				{
					// Counts by enumerating every curve, since GetCurves is only enumerated here.
					foreach (var _ in curveContainer.GetCurves())
					{
						numberCurves++;
					}
				}
			}

			return numberCurves;
		}

		#endregion

		#region ICurveContainer

		/// <summary>
		/// Enumerates all Curves of a List of Multichart
		/// </summary>
		/// <param name="charts"></param>
		/// <returns></returns>
		public static IEnumerable<ICurveViewModel> ToCurves(this ImmutableList<IMultiChartViewModel> charts)
		{
			// Yields every curve of every container in chart, axis and container order.
			foreach (IMultiChartViewModel multiChartViewModel in charts)
			{
				foreach (IYAxisViewModel yAxis in multiChartViewModel.YAxes.OfType<IYAxisViewModel>())
				{
					foreach (var curveContainer in yAxis.CurveContainers.OfType<ICurveContainer>())
					{
						foreach (var curve in curveContainer.GetCurves())
						{
							yield return curve;
						}
					}
				}
			}
		} 
		#endregion

		#region Miscellaneous

		/// <summary>
		/// Returns a list of ICurveSeries representing all curve series contained in the xamDataChart, including those inside CurveContainerSeries
		/// </summary>
		/// <param name="xamDataChart">An xamDataChart containing curve series or CurveContainerSeries</param>
		/// <returns>A list of all ICurveSeries in the xamDataChart</returns>
		public static List<Infragistics.Controls.Charts.Series> GetCurveSeries(this XamDataChart xamDataChart)
		{
			List<Infragistics.Controls.Charts.Series> curveList = new List<Infragistics.Controls.Charts.Series>();

			// Only curve series nested in CurveContainerSeries are collected; a top-level series
			// that is not a container is not added.
			foreach (Infragistics.Controls.Charts.Series series in xamDataChart.Series)
			{
				CurveContainerSeries container = series as CurveContainerSeries;
				if (container?.CurveSeries != null)
				{
					foreach (CurveSeries.CurveSeries curve in container.CurveSeries)
					{
						curveList.Add(curve);
					}
				}
			}
			return curveList;
		}

		/// <summary>
		/// Returns the current tooltip option.
		/// </summary>
		/// <param name="xamDataChart">An xamDataChart containing curve series or CurveContainerSeries</param>
		/// <returns>Current tooltip option of the viewmodel</returns>
		public static ToolTipOptions TooltipOption(this XamDataChart xamDataChart)
		{
			if (xamDataChart == null) return ToolTipOptions.None;
			// The option is read from the graph view model of the nearest DataChartControl
			// ancestor; None is returned when the chart, that control or an ITooltip view model is
			// missing.
			ITooltip dataChartViewModel = WPFUtility.FindVisualAncestor<DataChartControl>(xamDataChart)?.GraphViewModel as ITooltip;
			if(dataChartViewModel == null) return ToolTipOptions.None;
			return dataChartViewModel.SelectedToolTipOption;
		}
		#endregion

		#region ICurveViewModel
		/// <summary>
		/// Gets the viewmodel
		/// </summary>
		/// <param name="series"></param>
		/// <returns></returns>
		public static ICurveViewModel GetViewModel(this Series series)
		{
			// Resolves a series exactly as GetCurve does: a curve series maps to its Tag, a
			// container to the curve under the mouse, and anything else to its own Tag.
			CurveSeries.CurveSeries curveSeries = series as CurveSeries.CurveSeries;

			if (curveSeries == null)
			{
				CurveContainerSeries containerSeries = series as CurveContainerSeries;
				curveSeries = containerSeries?.GetSeriesUnderMouse(Mouse.GetPosition(containerSeries.RootCanvas), false) as CurveSeries.CurveSeries;
			}

			return curveSeries != null ? curveSeries.Tag as ICurveViewModel : series?.Tag as ICurveViewModel;
		}

		#endregion
	}
}
