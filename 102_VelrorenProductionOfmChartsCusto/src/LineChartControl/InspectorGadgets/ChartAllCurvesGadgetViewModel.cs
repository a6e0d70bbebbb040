/*
 * Builds the inspector panel for a picked all-curves object, so one set of Info and Style settings
 * drives every curve on the chart, or on one Y axis. AddCustomItemsCore makes a new line curve in
 * its own container and Y axis, outside the chart's curves, and seeds it from the values the
 * chart's curves share. It then builds the property groups around that editing curve. Each Save
 * handler first writes to the editing curve, then copies the value to the real curves through
 * UpdateAllCurves, which also persists them and requests series refreshes.
 * CurrentAllCurvesViewModel and CurrentGraphViewModelBase are set first in AddCustomItemsCore and
 * read by the default lookups and by every Save handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Charts.CustomSeries.CurveSeries.Builders;
using Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.InspectorGadgets
{
	/// <summary>
	/// T1 limits which graph view model types this gadget accepts; IsApplicable tests the pick's
	/// "GraphViewModelBase" extra item against it.
	/// </summary>
	public class ChartAllCurvesGadgetViewModel<T1> : BaseCurveGadgetViewModel where T1 : GraphViewModelBase
	{
		/// <summary>
		/// The graph whose curves are read and updated. Several Save handlers use this field rather
		/// than their graphViewModel parameter; both are the same object when the groups come from
		/// AddCustomItemsCore.
		/// </summary>
		private IYAxes CurrentGraphViewModelBase { get; set; }

		/// <summary>
		/// Supplies AreAxisCurvesOnly: when true, defaults and updates cover only its
		/// YAxisViewModel, otherwise every Y axis of the graph.
		/// </summary>
		private AllCurvesViewModel CurrentAllCurvesViewModel { get; set; }

		/// <summary>
		/// Kept so the line-type handler can switch the marker through the shape item. It is null
		/// when shape-by-entity hides that item, and after Closing.
		/// </summary>
		private ShapeTypeValueItem MarkerShapeTypeValueItem { get; set; }

		/// <summary>
		/// A null pick gives false through the null-conditional. Otherwise the picked object must
		/// be an AllCurvesViewModel and the "GraphViewModelBase" extra item must exist and be a T1.
		/// </summary>
		public static new bool IsApplicable(PickInfo pickInfo)
		{
			return pickInfo?.PickedObject is AllCurvesViewModel && pickInfo.ExtraDataItems.ContainsKey("GraphViewModelBase") &&
			       pickInfo.ExtraDataItems["GraphViewModelBase"] is T1;
		}

		/// <summary>
		/// Instance hook for the base class; it delegates to the static test so both give the same
		/// answer.
		/// </summary>
		protected override bool IsApplicableCoreExt(PickInfo pickInfo)
		{
			return IsApplicable(pickInfo);
		}

		protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
		{
			if (pickInfo == null) return;
			// These fields must be set before FillInCurveViewModelDefaults, whose lookups read
			// CurrentAllCurvesViewModel, and before any Save handler runs.
			var allCurvesViewModel = pickInfo.PickedObject as AllCurvesViewModel;
			CurrentAllCurvesViewModel = allCurvesViewModel;
			var curve = pickInfo.GetExtraDataItem<IYAxes>("GraphViewModelBase");
			CurrentGraphViewModelBase = curve;
			// The factory is optional: TryGetValue leaves fac null when the key is absent, and
			// that null is passed to the constructors below.
			pickInfo.ExtraDataItems.TryGetValue("Factory", out var fac);
			var factory = fac as OfmViewModelFactory;
			// The editing curve gets its own Y axis, built over an OfmYAxis named "Line". Its
			// container's variable is the workspace's none variable.
			var container = new ChartYAxisViewModel(factory, new OfmYAxis("Line"));
			var x = new CurveContainer(factory,
				new OfmCurveContainer(new ContainerVariableViewModel(DataChartControl.WorkspaceService.GetNoneVariable())));
			var curveViewModel = new LineCurveViewModel(new EntityPair(), x, container.ChartType);
			// Seeds colors, line type, thickness, marker settings and lock flags from the in-scope
			// curves before the groups read them.
			FillInCurveViewModelDefaults(curve, curveViewModel);
			var curves = new List<ICurveViewModel>
			{
				curveViewModel
			};
			foreach (var c in curves)
			{
				x.AddCurve(c);
			}
			// The container must already hold the curve, because GetYContainerViewModel finds the
			// container by searching for it.
			container.CurveContainers.Add(x);
			var xVariableViewModel = (curve as IXAxis)?.XAxisDate?.VariableViewModel;
			// Without an X axis variable, no groups are added, although the editing curve and
			// container were already built.
			if (xVariableViewModel == null) return;
			var lineViewModel = GetYContainerViewModel(curveViewModel, container);
			var dimensionsViewModel = lineViewModel.DimensionsViewModel;
			CurrentDimensionsViewModel = dimensionsViewModel;
			// These four aggregates scan every Y axis of the graph, even when AreAxisCurvesOnly
			// limits the other defaults to one axis.
			curveViewModel.SeriesType = GetAllCurvesSeriesType(curve);
			curveViewModel.IsAreaChart = GetAllCurvesIsAreaChart(curve);
			curveViewModel.IsDefaultLineStyle = GetAllCurvesIsDefaultLineStyle(curve);
			if (curveViewModel.Parent != null)
			{
				curveViewModel.Parent.ShowLabels = GetAllCurvesShowLabels(curve);
			}
			allItems.Add(CreateLineInfoGroup(curve, curveViewModel, xVariableViewModel, curveViewModel.CategoryName, "LineInfo", container.ChartType));
			// Bar, StackedBar and UnstackedBar chart types get only the Info group.
			if (container.ChartType != OfmChartType.Bar.ToString() &&
			    container.ChartType != OfmChartType.StackedBar.ToString() &&
			    container.ChartType != OfmChartType.UnstackedBar.ToString())
			{
				allItems.Add(CreateStyleGroup(curve, curveViewModel, lineViewModel.DimensionsViewModel, "LineStyle", container.ChartType));
			}
		}
		
		/// <summary>
		/// True when at least one curve uses the default line style; a graph with no curves gives
		/// false. The break leaves only the innermost loop, which does not change the result.
		/// </summary>
		private bool GetAllCurvesIsDefaultLineStyle(IYAxes yAxesViewModel)
		{
			var isLine = false;
			foreach (var model in yAxesViewModel.YAxes)
			{
				foreach (var containerViewModel in ((IYAxisViewModel)model).CurveContainers)
				{
					var containers = (ICurveContainer)containerViewModel;
					foreach (var curveViewModel in containers.GetCurves())
					{
						if (!curveViewModel.IsDefaultLineStyle) continue;
						isLine = true;
						break;
					}
				}
			}
			return isLine;
		}

		/// <summary>
		/// True only when every curve is an area chart, so a graph with no curves gives true and
		/// one non-area curve gives false.
		/// </summary>
		private bool GetAllCurvesIsAreaChart(IYAxes yAxesViewModel)
		{
			var isAreaChart = true;
			foreach (var model in yAxesViewModel.YAxes)
			{
				foreach (var containerViewModel in ((IYAxisViewModel)model).CurveContainers)
				{
					var containers = (ICurveContainer)containerViewModel;
					foreach (var curveViewModel in containers.GetCurves())
					{
						if (curveViewModel.IsAreaChart) continue;
						isAreaChart = false;
						break;
					}
				}
			}
			return isAreaChart;
		}

		/// <summary>
		/// True unless some curve that has a parent shows no labels. Curves without a parent are
		/// ignored, and no curves gives true.
		/// </summary>
		private bool GetAllCurvesShowLabels(IYAxes yAxesViewModel)
		{
			var showLabels = true;
			foreach (var model in yAxesViewModel.YAxes)
			{
				foreach (var containerViewModel in ((IYAxisViewModel)model).CurveContainers)
				{
					var containers = (ICurveContainer)containerViewModel;
					foreach (var curveViewModel in containers.GetCurves())
					{
						if (curveViewModel.Parent == null ||
						    curveViewModel.Parent.ShowLabels) continue;
						showLabels = false;
						break;
					}
				}
			}
			return showLabels;
		}

		/// <summary>
		/// Returns "StepLine" when all curves, or none, use it. Any other type anywhere, for
		/// example one StepLine curve and one Line curve, gives "Line".
		/// </summary>
		private string GetAllCurvesSeriesType(IYAxes yAxesViewModel)
		{
			var seriesType = "StepLine";
			foreach (var model in yAxesViewModel.YAxes)
			{
				foreach (var containerViewModel in ((IYAxisViewModel)model).CurveContainers)
				{
					var containers = (ICurveContainer)containerViewModel;
					foreach (var curveViewModel in containers.GetCurves())
					{
						if (curveViewModel.SeriesType == "StepLine") continue;
						seriesType = "Line";
						break;
					}
				}
			}
			return seriesType;
		}
		
		/// <summary>
		/// The group holds the X axis variable name and, only when the curve has a parent, the Step
		/// Line, Fill Line and Show Labels yes/no items.
		/// </summary>
		protected GroupItem CreateLineInfoGroup(IYAxes lineGraphViewModel, ICurveViewModel curveViewModel, ContainerVariableViewModel xVariableViewModel, string categoryName, string uniqueName, string chartType)
		{
			var group = new GroupItem("Info", uniqueName) { IsOpen = true };
			if (xVariableViewModel != null)
			{
				var xVariableDisplayUnitValueItem = new BasicValueItem<string>("X Axis Variable", xVariableViewModel.VariableName);
				group.Properties.Add(xVariableDisplayUnitValueItem);
			}
			if (curveViewModel?.Parent != null)
			{
				var stepLineValueItem = PropertyHelper.CreateYesNoList("Step Line",
					curveViewModel.SeriesType == "StepLine", PresentationStyle.Compact);
				// Each Save here sets the editing curve, then copies its new value to the real
				// curves. The inner guard skips curves that already hold that value.
				stepLineValueItem.Save = s =>
				{
					// A yes answer maps to "StepLine" and a no answer to "Line", the same strings
					// GetAllCurvesSeriesType reads.
					curveViewModel.SeriesType = ValueConverters.ToBoolean(s) ? "StepLine" : "Line";

					// apply change to all curve view models
					UpdateAllCurves(lineGraphViewModel, curveViewModel.SeriesType, (curve, value) =>
					{
						if (curve.SeriesType == value)
							return;
						curve.SeriesType = value;
					});
				};
				group.Properties.Add(stepLineValueItem);
				// Fill Line is offered only for the Line, Sum and Average chart types.
				if (chartType == OfmChartType.Line.ToString() 
				    || chartType == OfmChartType.Sum.ToString() 
				    || chartType == OfmChartType.Average.ToString())
				{
					var fillLineValueItem = PropertyHelper.CreateYesNoList("Fill Line",
						curveViewModel.IsAreaChart, PresentationStyle.Compact);
					fillLineValueItem.Save = s =>
					{
						var flag = ValueConverters.ToBoolean(s);
						curveViewModel.IsAreaChart = flag;
						UpdateAllCurves(lineGraphViewModel, curveViewModel.IsAreaChart, (curve, value) =>
						{
							if (curve.IsAreaChart == value)
								return;
							curve.IsAreaChart = value;
						});
					};
					group.Properties.Add(fillLineValueItem);
				}

				var showLabelsValueItem = PropertyHelper.CreateYesNoList("Show Labels", curveViewModel.Parent.ShowLabels,
					PresentationStyle.Compact);
				showLabelsValueItem.Save = s =>
				{
					var flag = ValueConverters.ToBoolean(s);
					curveViewModel.Parent.ShowLabels = flag;
					// Curves without a parent are skipped, as GetAllCurvesShowLabels skips them
					// when building the initial answer.
					UpdateAllCurves(lineGraphViewModel, curveViewModel.Parent.ShowLabels, (curve, value) =>
					{
						if (curve.Parent == null || curve.Parent.ShowLabels == value)
							return;
						curve.Parent.ShowLabels = value;
					});
				};
				group.Properties.Add(showLabelsValueItem);
			}

			return group;
		}
		
		/// <summary>
		/// The Style group holds the Default/Custom choice, line color, type and thickness. For
		/// Line, Sum and Average charts it adds marker color, shape and size, each shown only when
		/// locks and dimensions allow it.
		/// </summary>
		private GroupItem CreateStyleGroup(IYAxes graphViewModel, ICurveViewModel curveViewModel, DimensionsViewModel dimensionsViewModel, string uniqueName, string chartType)
		{
			var group = new GroupItem("Style", uniqueName) { IsOpen = true };

			// create default/custom item
			var defaultCustomItem = CreateDefaultCustomList(graphViewModel, curveViewModel, PresentationStyle.Compact);
			group.Properties.Add(defaultCustomItem);

			// create line group
			if (!curveViewModel.LockDefaultColor && !dimensionsViewModel.IsColorByEntityEnabled && !dimensionsViewModel.IsColorByVariableEnabled)
			{
				var lineColorItem = new HiddenCompoundColorValueItem("Line Color", curveViewModel.LineColor)
				{
					SaveCustomValue = c =>
					{
						curveViewModel.LineColor.CustomColor = c;
						UpdateAllCurves(graphViewModel, curveViewModel.LineColor.CustomColor,
							(curve, value) =>
							{
								// Only the real curves have IsDefaultColor cleared here; the
								// editing curve's flag is left unchanged.
								curve.LineColor.IsDefaultColor = false;
								curve.LineColor.CustomColor = value;
							});
					}
				};
				// Seeds the picker's recent colors with the editing curve's current color.
				lineColorItem.RecentColors.Add(curveViewModel.LineColor.Color);
				group.Properties.Add(lineColorItem);
			}
			var lineStyleItem = new LineTypeValueItem("Line Type", curveViewModel.LineType)
			{
				Save = l =>
				{
					curveViewModel.LineType.CustomValue = l.ToString();
					// apply change to all curve view models
					UpdateAllCurves(CurrentGraphViewModelBase, curveViewModel.LineType.CustomValue,
						(curve, value) =>
						{
							curve.LineType.IsDefaultValue = false;
							curve.LineType.CustomValue = value;
						});
					// When the editing curve now has both line type None and marker None, the
					// marker becomes Circle. With the shape item present, the change goes through
					// its SelectedShapeType. Otherwise MarkerType.Value is set and copied to every
					// curve directly.
					if (curveViewModel.MarkerType.Value == OfmPointType.None.ToString())
					{
						if (curveViewModel.LineType.Value == OfmLineType.None.ToString())
						{
							if (MarkerShapeTypeValueItem != null)
							{
								MarkerShapeTypeValueItem.SelectedShapeType = OfmPointType.Circle;
							}
							else
							{
								curveViewModel.MarkerType.Value = OfmPointType.Circle.ToString();
								UpdateAllCurves(graphViewModel, curveViewModel.MarkerType.Value, (curve, value) =>
								{
									curve.MarkerType.Value = value;
								});
							}
						}
					}

					// The legend is rebuilt only when the graph implements ILegendable.
					if (graphViewModel is ILegendable legendable)
					{
						legendable.GenerateLegend();
					}
				}
			};
			group.Properties.Add(lineStyleItem);

			// Thickness is limited to the range 1 to 19, the same range as marker size.
			var lineThicknessItem = new ValueItemWithRange<double>("Line Thickness", curveViewModel.LineThickness, 1, 19)
			{
				Save = d =>
				{
					curveViewModel.LineThickness.CustomValue = d;
					// apply change to all curve view models
					UpdateAllCurves(CurrentGraphViewModelBase, curveViewModel.LineThickness.CustomValue,
						(curve, value) =>
						{
							curve.LineThickness.IsDefaultValue = false;
							curve.LineThickness.CustomValue = value;
						});
					
					if (graphViewModel is ILegendable legendable)
					{
						legendable.GenerateLegend();
					}
				}
			};
			group.Properties.Add(lineThicknessItem);

			// create marker group
			if (chartType == OfmChartType.Line.ToString() 
			    || chartType == OfmChartType.Sum.ToString() 
			    || chartType == OfmChartType.Average.ToString())
			{
				// Marker fill color follows the same lock and color-dimension rule as line color.
				if (!curveViewModel.LockDefaultColor && !dimensionsViewModel.IsColorByEntityEnabled && !dimensionsViewModel.IsColorByVariableEnabled)
				{
					var markerColorItem = new HiddenCompoundColorValueItem("Marker Fill Color", curveViewModel.MarkerColor)
					{
						SaveCustomValue = c =>
						{
							curveViewModel.MarkerColor.CustomColor = c;
							UpdateAllCurves(CurrentGraphViewModelBase, curveViewModel.MarkerColor.CustomColor,
								(curve, value) =>
								{
									curve.MarkerColor.IsDefaultColor = false;
									curve.MarkerColor.CustomColor = value;
								});
							
							if (graphViewModel is ILegendable legendable)
							{
								legendable.GenerateLegend();
							}
						}
					};
					markerColorItem.RecentColors.Add(curveViewModel.MarkerColor.Color);
					group.Properties.Add(markerColorItem);
				}
				// Marker shape is hidden when shapes come from entities. The field is then
				// cleared, so the line-type handler takes its direct path.
				if (dimensionsViewModel == null || !dimensionsViewModel.IsShapeByEntityEnabled)
				{
					MarkerShapeTypeValueItem = new ShapeTypeValueItem("Marker Shape", curveViewModel.MarkerType, curveViewModel.MarkerType.Value.Parse(), null)
					{
						Save = pointType =>
						{
							curveViewModel.MarkerType.CustomValue = pointType.ToString();

							// apply change to all curve view models
							UpdateAllCurves(CurrentGraphViewModelBase, curveViewModel.MarkerType.CustomValue,
								(curve, value) =>
								{
									curve.MarkerType.IsDefaultValue = false;
									curve.MarkerType.CustomValue = value;

									// A curve left with marker None and line None gets Solid as
									// its default line type. The same check then runs on the
									// editing curve below.
									if (curve.MarkerType.Value == OfmPointType.None.ToString())
									{
										if (curve.LineType.Value == OfmLineType.None.ToString())
										{
											curve.LineType.DefaultValue = OfmLineType.Solid.ToString();
										}
									}
								});

							if (curveViewModel.MarkerType.Value == OfmPointType.None.ToString())
							{
								if (curveViewModel.LineType.Value == OfmLineType.None.ToString())
								{
									curveViewModel.LineType.DefaultValue = OfmLineType.Solid.ToString();
								}
							}

							// RefreshSeries is also set on the editing curve here.
							curveViewModel.RefreshSeries = true;

							if (graphViewModel is ILegendable legendable)
							{
								legendable.GenerateLegend();
							}
						}
					};
					group.Properties.Add(MarkerShapeTypeValueItem);
				}
				else
				{
					MarkerShapeTypeValueItem = null;
				}
				// Marker size is hidden when a dimension sizes markers by variable; when shown, it
				// is limited to 1 to 19.
				if (dimensionsViewModel == null || !dimensionsViewModel.IsSizeByVariableEnabled)
				{
					var markerSizeItem = new ValueItemWithRange<double>("Marker Size", curveViewModel.MarkerSize, 1, 19)
					{
						Save = d =>
						{
							curveViewModel.MarkerSize.CustomValue = d;
							UpdateAllCurves(CurrentGraphViewModelBase, curveViewModel.MarkerSize.CustomValue,
								(curve, value) =>
								{
									curve.MarkerSize.IsDefaultValue = false;
									curve.MarkerSize.CustomValue = value;
								});
							// After the size update, RefreshSeries is set once more on the curves
							// of the same scope that UpdateAllCurves used.
							if (CurrentAllCurvesViewModel.AreAxisCurvesOnly)
							{
								CurrentAllCurvesViewModel.YAxisViewModel.Curve.RefreshSeries = true;
							}
							else
							{
								foreach (IYAxisViewModel yAxisViewModel in graphViewModel.YAxes)
								{
									yAxisViewModel.Curve.RefreshSeries = true;
								}
							}
						}
					};
					group.Properties.Add(markerSizeItem);
				}
			}

			return group;
		}
		
		/// <summary>
		/// Returns null when there is no curve. "Default" resets every style part to its default.
		/// "Custom" lets each part use its custom value unless a lock keeps it at default. Example:
		/// LockDefaultColor true with "Custom" leaves line, marker and border colors default while
		/// type, thickness, shape and size turn custom.
		/// </summary>
		public ValueItemWithSelectionList CreateDefaultCustomList(IYAxes graphViewModel, ICurveViewModel curveViewModel,
			PresentationStyle style)
		{
			if (curveViewModel == null)
				return null;

			var defaultCustomList = new List<string> {"Default", "Custom"};
			var defaultCustomValue = curveViewModel.IsDefaultLineStyle ? "Default" : "Custom";
			var defaultCustomItem = new ValueItemWithSelectionList("Style Type", defaultCustomValue, defaultCustomList, style)
			{
				Save = d =>
				{
					curveViewModel.IsDefaultLineStyle = d == "Default";
					curveViewModel.LineColor.IsDefaultColor = curveViewModel.LockDefaultColor || curveViewModel.IsDefaultLineStyle;
					curveViewModel.LineType.IsDefaultValue = curveViewModel.IsDefaultLineStyle;
					curveViewModel.LineThickness.IsDefaultValue = curveViewModel.IsDefaultLineStyle;
					curveViewModel.MarkerType.IsDefaultValue = curveViewModel.LockDefaultShape || curveViewModel.IsDefaultLineStyle;
					curveViewModel.MarkerSize.IsDefaultValue = curveViewModel.LockDefaultSize || curveViewModel.IsDefaultLineStyle;
					curveViewModel.MarkerColor.IsDefaultColor = curveViewModel.LockDefaultColor || curveViewModel.IsDefaultLineStyle;
					curveViewModel.MarkerBorderColor.IsDefaultColor = curveViewModel.LockDefaultColor || curveViewModel.IsDefaultLineStyle;
					curveViewModel.RefreshSeries = true;
					// The action sets each real curve from the captured choice d, the same way the
					// editing curve was set above.
					UpdateAllCurves(CurrentGraphViewModelBase, curveViewModel.MarkerSize.CustomValue,
						(curve, value) =>
						{
							curve.IsDefaultLineStyle = d == "Default";
							curve.LineColor.IsDefaultColor = curve.LockDefaultColor || curve.IsDefaultLineStyle;
							curve.LineType.IsDefaultValue = curve.IsDefaultLineStyle;
							curve.LineThickness.IsDefaultValue = curve.IsDefaultLineStyle;
							curve.MarkerType.IsDefaultValue = curve.LockDefaultShape || curve.IsDefaultLineStyle;
							curve.MarkerSize.IsDefaultValue = curve.LockDefaultSize || curve.IsDefaultLineStyle;
							curve.MarkerColor.IsDefaultColor = curve.LockDefaultColor || curve.IsDefaultLineStyle;
							curve.MarkerBorderColor.IsDefaultColor = curve.LockDefaultColor || curve.IsDefaultLineStyle;
						});

					if (graphViewModel is ILegendable legendable)
					{
						legendable.GenerateLegend();
					}
				}
			};
			return defaultCustomItem;
		}
		
		/// <summary>
		/// Aggregate chart types return the axis's first container, cast to CurveContainer. Other
		/// types return the first CurveContainer that holds this exact curve instance, or null when
		/// none does.
		/// </summary>
		private CurveContainer GetYContainerViewModel(ICurveViewModel curveViewModel, IYAxisViewModel yAxisViewModel)
		{
			if (yAxisViewModel.ChartType.IsAggregateSeries())
			{
				return yAxisViewModel.CurveContainers.FirstOrDefault() as CurveContainer;
			}

			foreach (var lineViewModel in yAxisViewModel.CurveContainers.OfType<CurveContainer>()
				         .Where(lineViewModel => lineViewModel.GetCurves().Any(c => c == curveViewModel)))
			{
				return lineViewModel;
			}

			return null;
		}
		
		/// <summary>
		/// Dropping the shape item means a later line-type change uses the direct marker path
		/// instead of an item from a closed panel.
		/// </summary>
		protected override void Closing()
		{
			base.Closing();
			MarkerShapeTypeValueItem = null;
		}

		/// <summary>
		/// With AreAxisCurvesOnly, only the picked axis is changed; otherwise every axis of the
		/// passed graph is. Per axis, DisableSeries stays set while its curves change, then it is
		/// cleared and RefreshSeries is raised.
		/// </summary>
		private void UpdateAllCurves<T>(IYAxes viewModel, T value, Action<ICurveViewModel, T> action)
		{
			if (CurrentAllCurvesViewModel.AreAxisCurvesOnly)
			{
				var yAxisViewModel = CurrentAllCurvesViewModel.YAxisViewModel;

				yAxisViewModel.Curve.DisableSeries = true;
				UpdateAllYAxisViewModelCurves(yAxisViewModel, value, action);
				yAxisViewModel.Curve.DisableSeries = false;
				yAxisViewModel.Curve.RefreshSeries = true;
			}
			else
			{
				foreach (IYAxisViewModel yAxisViewModel in viewModel.YAxes)
				{
					yAxisViewModel.Curve.DisableSeries = true;
					UpdateAllYAxisViewModelCurves(yAxisViewModel, value, action);
					yAxisViewModel.Curve.DisableSeries = false;
					yAxisViewModel.Curve.RefreshSeries = true;
				}
			}
		}

		/// <summary>
		/// The action runs on every curve of every container on the axis. When the current graph
		/// implements IPersistCurve, each changed curve is then passed to PersistCurve as an
		/// IPersistableCurve.
		/// </summary>
		private void UpdateAllYAxisViewModelCurves<T>(IYAxisViewModel yAxisViewModel, T value, Action<ICurveViewModel, T> action)
		{
			var persistCurveGraphViewModel = CurrentGraphViewModelBase as IPersistCurve;
			foreach (IOfmViewModel containerViewModel in yAxisViewModel.CurveContainers)
			{
				var containers = (ICurveContainer)containerViewModel;
				foreach (var curveViewModel in containers.GetCurves())
				{
					action.Invoke(curveViewModel, value);
					var persistableCurve = curveViewModel as IPersistableCurve;
					persistCurveGraphViewModel?.PersistCurve(persistableCurve);
				}
			}
		}
		
		/// <summary>
		/// Each property takes the value shared by every curve in scope, or the given fallback when
		/// curves differ or none exist. LineColor.DefaultColor is taken from the curves' Color, not
		/// their DefaultColor. Lock flags are set when any curve in scope is locked.
		/// </summary>
		private void FillInCurveViewModelDefaults(IYAxes yAxesViewModel, ICurveViewModel curveViewModel)
		{
			curveViewModel.LineColor.IsDefaultColor = GetCommonDefault(yAxesViewModel, true,
				curve => curve.LineColor.IsDefaultColor);
			curveViewModel.LineColor.DefaultColor = GetCommonDefault(yAxesViewModel, Colors.Transparent,
				curve => curve.LineColor.Color);
			curveViewModel.LineColor.CustomColor = GetCommonDefault(yAxesViewModel, Colors.Transparent,
				curve => curve.LineColor.CustomColor);
			curveViewModel.LineType.IsDefaultValue = GetCommonDefault(yAxesViewModel, true,
				curve => curve.LineType.IsDefaultValue);
			curveViewModel.LineType.DefaultValue = GetCommonDefault(yAxesViewModel, OfmLineType.Solid.ToString(),
				curve => curve.LineType.DefaultValue);
			curveViewModel.LineType.CustomValue = GetCommonDefault(yAxesViewModel, OfmLineType.Solid.ToString(),
				curve => curve.LineType.CustomValue);
			curveViewModel.LineThickness.IsDefaultValue = GetCommonDefault(yAxesViewModel, true,
				curve => curve.LineThickness.IsDefaultValue);
			curveViewModel.LineThickness.DefaultValue = GetCommonDefault(yAxesViewModel, 1.0,
				curve => curve.LineThickness.DefaultValue);
			curveViewModel.LineThickness.CustomValue = GetCommonDefault(yAxesViewModel, 1.0,
				curve => curve.LineThickness.CustomValue);
			curveViewModel.MarkerColor.IsDefaultColor = GetCommonDefault(yAxesViewModel, true,
				curve => curve.MarkerColor.IsDefaultColor);
			curveViewModel.MarkerColor.DefaultColor = GetCommonDefault(yAxesViewModel, Colors.Transparent,
				curve => curve.MarkerColor.DefaultColor);
			curveViewModel.MarkerColor.CustomColor = GetCommonDefault(yAxesViewModel, Colors.Transparent,
				curve => curve.MarkerColor.CustomColor);
			curveViewModel.MarkerType.IsDefaultValue = GetCommonDefault(yAxesViewModel, true,
				curve => curve.MarkerType.IsDefaultValue);
			curveViewModel.MarkerType.DefaultValue = GetCommonDefault(yAxesViewModel, OfmPointType.None.ToString(),
				curve => curve.MarkerType.DefaultValue);
			curveViewModel.MarkerType.CustomValue = GetCommonDefault(yAxesViewModel, OfmPointType.None.ToString(),
				curve => curve.MarkerType.CustomValue);
			curveViewModel.MarkerSize.IsDefaultValue = GetCommonDefault(yAxesViewModel, true,
				curve => curve.MarkerSize.IsDefaultValue);
			curveViewModel.MarkerSize.DefaultValue = GetCommonDefault(yAxesViewModel, 4.0,
				curve => curve.MarkerSize.DefaultValue);
			curveViewModel.MarkerSize.CustomValue = GetCommonDefault(yAxesViewModel, 4.0,
				curve => curve.MarkerSize.CustomValue);

			curveViewModel.LockDefaultColor = GetCommonFlagDefault(yAxesViewModel, curve => curve.LockDefaultColor);
			curveViewModel.LockDefaultShape = GetCommonFlagDefault(yAxesViewModel, curve => curve.LockDefaultShape);
			curveViewModel.LockDefaultSize = GetCommonFlagDefault(yAxesViewModel, curve => curve.LockDefaultSize);
		}
		
		/// <summary>
		/// Chooses the scope: only the picked axis when AreAxisCurvesOnly is set, otherwise the
		/// whole graph.
		/// </summary>
		private T GetCommonDefault<T>(IYAxes graphViewModel, T defaultValue, Func<ICurveViewModel, T> action)
		{
			if (CurrentAllCurvesViewModel.AreAxisCurvesOnly)
			{
				var yAxisViewModel = CurrentAllCurvesViewModel.YAxisViewModel;
				return GetYAxisDefault(yAxisViewModel, defaultValue, action);
			}
			return GetChartDefault(graphViewModel, defaultValue, action);
		}

		/// <summary>
		/// Axes without containers are skipped. With no contributing axes, the fallback is
		/// returned.
		/// </summary>
		private T GetChartDefault<T>(IYAxes viewModel, T defaultValue, Func<ICurveViewModel, T> action)
		{
			var defaults = new List<T>();
			foreach (IYAxisViewModel yAxisViewModel in viewModel.YAxes)
			{
				if (yAxisViewModel.CurveContainers.Count > 0)
				{
					defaults.Add(GetYAxisDefault(yAxisViewModel, defaultValue, action));
				}
			}
			return GetDistinctValue(defaults, defaultValue);
		}

		/// <summary>
		/// A container with no curves contributes the fallback. Example: containers with thickness
		/// 3 and an empty one give [3, 1.0], which is mixed, so the result is 1.0.
		/// </summary>
		private T GetYAxisDefault<T>(IYAxisViewModel yAxisViewModel, T defaultValue, Func<ICurveViewModel, T> action)
		{
			var defaults = new List<T>();
			foreach (IOfmViewModel containerViewModel in yAxisViewModel.CurveContainers)
			{
				var container = (ICurveContainer)containerViewModel;
				defaults.Add(GetCurveContainerDefault(container, defaultValue, action));
			}
			return GetDistinctValue(defaults, defaultValue);
		}

		/// <summary>
		/// Collects the selector's value for each curve in the container and reduces them to one
		/// value.
		/// </summary>
		private T GetCurveContainerDefault<T>(ICurveContainer containerViewModel, T defaultValue, Func<ICurveViewModel, T> action)
		{
			var defaults = new List<T>();
			foreach (var curveViewModel in containerViewModel.GetCurves())
			{
				defaults.Add(action(curveViewModel));
			}
			return GetDistinctValue(defaults, defaultValue);
		}

		/// <summary>
		/// Example: [2, 2, 2] reduces to 2, while [1, 2] and an empty list both return the
		/// fallback. Distinct uses the type's default equality. Because each level reduces the
		/// results of the level below, one differing curve anywhere makes the whole result the
		/// fallback.
		/// </summary>
		private static T GetDistinctValue<T>(List<T> list, T defaultValue)
		{
			if (list.Count == 0)
				return defaultValue;

			// if we have same defaults for all, use first one.  otherwise, use provided "default"
			var distinctList = list.Distinct().ToList();
			if (distinctList.Count != 1)
			{
				return defaultValue;
			}
			return (T) Convert.ChangeType(distinctList[0], typeof(T));
		}

		/// <summary>
		/// Uses the same scope rule as GetCommonDefault, but combines flags with any-of instead of
		/// agreement, so no curves gives false.
		/// </summary>
		private bool GetCommonFlagDefault(IYAxes graphViewModel, Func<ICurveViewModel, bool> action)
		{
			if (CurrentAllCurvesViewModel.AreAxisCurvesOnly)
			{
				var yAxisViewModel = CurrentAllCurvesViewModel.YAxisViewModel;
				return GetYAxisFlagDefault(yAxisViewModel, action);
			}
			return GetChartFlagDefault(graphViewModel, action);
		}

		/// <summary>
		/// Axes without containers are skipped; the result is true when any remaining axis reports
		/// true.
		/// </summary>
		private bool GetChartFlagDefault(IYAxes viewModel, Func<ICurveViewModel, bool> action)
		{
			var defaults = new List<bool>();
			foreach (IYAxisViewModel yAxisViewModel in viewModel.YAxes)
			{
				if (yAxisViewModel.CurveContainers.Count > 0)
				{
					defaults.Add(GetYAxisFlagDefault(yAxisViewModel, action));
				}
			}
			return defaults.Any(x => x);
		}

		/// <summary>
		/// True when any container on the axis has a curve whose flag is set.
		/// </summary>
		private bool GetYAxisFlagDefault(IYAxisViewModel yAxisViewModel, Func<ICurveViewModel, bool> action)
		{
			var defaults = new List<bool>();
			foreach (IOfmViewModel lineViewModel in yAxisViewModel.CurveContainers)
			{
				var curveContainerViewModel = (ICurveContainer)lineViewModel;
				defaults.Add(GetCurveContainerFlagDefault(curveContainerViewModel, action));
			}
			return defaults.Any(x => x);
		}

		/// <summary>
		/// True when any curve in the container has the flag; an empty container gives false.
		/// </summary>
		private bool GetCurveContainerFlagDefault(ICurveContainer containerViewModel, Func<ICurveViewModel, bool> action)
		{
			var defaults = new List<bool>();
			foreach (var curveViewModel in containerViewModel.GetCurves())
			{
				defaults.Add(action(curveViewModel));
			}
			return defaults.Any(x => x);
		}
	}
}
