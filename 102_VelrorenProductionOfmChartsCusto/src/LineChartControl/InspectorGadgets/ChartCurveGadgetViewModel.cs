/*
 * Fills the chart inspector with property groups for a picked curve on a graph view model of type
 * T. AddCustomItemsCore requires a y-axis view model in the pick's extra data.
 * AddLineCurveCustomItemsCore then resolves the graph, X variable and curve container, and appends
 * these groups: info, X/Y variable, style and the X/Y value listing. Each editable item's Save
 * callback writes the new value onto the curve view model and sets RefreshSeries. GraphViewModel
 * is stored during that build and read afterwards by AddLineValues, so the build must run first.
 * Closing drops the stored marker shape item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Common.Views;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Helpers;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.InspectorGadgets
{
	public class ChartCurveGadgetViewModel<T> : BaseCurveGadgetViewModel where T : GraphViewModelBase
	{
		/// <summary>
		/// Hides the base check: the picked object must be a curve and the "GraphViewModelBase"
		/// extra item must be a T. A null pickInfo makes the first test false and short-circuits
		/// the rest.
		/// </summary>
		public static new bool IsApplicable(PickInfo pickInfo)
		{
			return pickInfo?.PickedObject is ICurveViewModel && pickInfo.ExtraDataItems.ContainsKey("GraphViewModelBase")
			       && pickInfo.ExtraDataItems["GraphViewModelBase"] is T;
		}

		protected override bool IsApplicableCoreExt(PickInfo pickInfo)
		{
			return IsApplicable(pickInfo);
		}

		protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
		{
			// Without a y-axis entry no items are added at all.
			if (!pickInfo.ExtraDataItems.ContainsKey("IYAxisViewModel"))
			{
				return;
			}

			if (pickInfo.PickedObject is ICurveViewModel && pickInfo.ExtraDataItems["IYAxisViewModel"] is IYAxisViewModel)
			{
				AddLineCurveCustomItemsCore(allItems, pickInfo);
			}
		}

		private void AddLineCurveCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
		{
			ICurveViewModel curveViewModel = (ICurveViewModel) pickInfo.PickedObject;
			// Stored on the instance because AddLineValues later reads its DataOptions.
			GraphViewModel = pickInfo.GetExtraDataItem<T>("GraphViewModelBase");
			IYAxisViewModel yAxisViewModel = pickInfo.GetExtraDataItem<IYAxisViewModel>("IYAxisViewModel");
			IDataChartViewModel dataChartViewModel = GraphViewModel as IDataChartViewModel;
			if (dataChartViewModel == null)
			{
				return;
			}

			// The X variable always comes from the first multi-chart's X axis; First throws if
			// there are none.
			var xVariableViewModel = dataChartViewModel.MultiChartViewModels.First().XAxis?.VariableViewModel;
			if (xVariableViewModel == null)
			{
				return;
			}

		    // With no matching container, both the Y variable and the dimensions stay null, and
		    // the style group is skipped.
		    var curveContainerViewModel = GetYContainerViewModel(curveViewModel, yAxisViewModel);
			ContainerVariableViewModel curveContainerYVariableViewModel = null;
			DimensionsViewModel ydimensionsViewModel = null;
			if (curveContainerViewModel != null)
			{
				curveContainerYVariableViewModel = curveContainerViewModel.ContainerVariable;
				ydimensionsViewModel = curveContainerViewModel.DimensionsViewModel;
			}

			// The category is empty when the curve has no entity; the cast assumes every picked
			// curve also implements ICurveLegend.
			string categoryName = ((ICurveLegend)curveViewModel).Entity != null ? WorkspaceUtilities.GetCategoryName(((ICurveLegend)curveViewModel).Entity) : string.Empty;
			GroupItem infoGroup = CreateLineInfoGroup(GraphViewModel as IPersistCurve, curveViewModel,
				xVariableViewModel, curveContainerYVariableViewModel, categoryName, "LineInfo", yAxisViewModel.ChartType);
			// CreateLineInfoGroup returns null for a step or line curve that is not an
			// IPersistableCurve.
			if (infoGroup != null)
			{
				allItems.Add(infoGroup);
			}
			
			// Agg series do not have variables.
			if (!LineSeriesExtensions.IsAggregateSeries(yAxisViewModel.ChartType))
			{
				GroupItem varGroup = CreateEnhancedVariableGroup((IRebuildSeriesData)GraphViewModel, xVariableViewModel, "XVariable", false,
					string.Empty, true);
				// A group is added only if no existing item has the same property name, so an X or
				// Y group already present is not duplicated.
				if (varGroup != null && allItems.All(x => x.PropertyName != varGroup.PropertyName))
				{
					allItems.Add(varGroup);
				}

				varGroup = CreateEnhancedVariableGroup((IRebuildSeriesData)GraphViewModel, curveContainerYVariableViewModel, "YVariable", false,
					string.Empty, true);
				if (varGroup != null && allItems.All(x => x.PropertyName != varGroup.PropertyName))
				{
					allItems.Add(varGroup);
				}
			}

			if (curveContainerViewModel != null)
			{
				// Bar, stacked bar and unstacked bar charts get no style group.
				if (yAxisViewModel.ChartType != OfmChartType.Bar.ToString() && yAxisViewModel.ChartType != OfmChartType.StackedBar.ToString() && yAxisViewModel.ChartType != OfmChartType.UnstackedBar.ToString())
				{
					allItems.Add(CreateStyleGroup(GraphViewModel as IPersistCurve, curveViewModel,
						curveContainerViewModel.DimensionsViewModel, "LineStyle", yAxisViewModel.ChartType));
				}
			}
			// The X/Y pair group is added even when it contains no pairs.
			allItems.Add(CreateXyPairGroup(curveViewModel, xVariableViewModel.IsVariableTypeDate, yAxisViewModel.ChartType));

			// Set to null when no container was found.
			CurrentDimensionsViewModel = ydimensionsViewModel;
        }


		/// <summary>
		/// Line colour and marker fill colour are offered only when colours are neither locked nor
		/// driven by entity or variable colouring. Marker items appear only for Line, Sum and
		/// Average charts.
		/// </summary>
		GroupItem CreateStyleGroup(IPersistCurve persistViewModel, ICurveViewModel curveViewModel, DimensionsViewModel dimensionsViewModel, string uniqueName, string chartType)
		{
			GroupItem group = new GroupItem("Style", uniqueName);
			if (curveViewModel == null)
			{
				return group;
			}

			group.Properties.Add(CreateDefaultCustomList(persistViewModel, curveViewModel, PresentationStyle.ComboBox));

			if (!curveViewModel.LockDefaultColor && !dimensionsViewModel.IsColorByEntityEnabled && !dimensionsViewModel.IsColorByVariableEnabled)
			{
				var lineColorItem = new HiddenCompoundColorValueItem("Line Color", curveViewModel.LineColor)
				{
					SaveCustomValue = c =>
					{
						// Clearing IsDefaultColor makes the custom colour take effect;
						// RefreshSeries requests a redraw.
						curveViewModel.LineColor.IsDefaultColor = false;
						curveViewModel.LineColor.CustomColor = c;
						curveViewModel.RefreshSeries = true;
					}
				};
				// Seeds the recent-colour list with the colour currently shown.
				lineColorItem.RecentColors.Add(curveViewModel.LineColor.Color);
				group.Properties.Add(lineColorItem);
			}

			var lineTypeValueItem = new LineTypeValueItem("Line Type", curveViewModel.LineType)
			{
				Save = l =>
				{
					curveViewModel.LineType.CustomValue = l.ToString();
					curveViewModel.RefreshSeries = true;
				}
			};
			group.Properties.Add(lineTypeValueItem);

			// Thickness is limited to 1 through 19.
			ValueItemWithRange<double> lineThicknessValueItem = new ValueItemWithRange<double>("Line Thickness", curveViewModel.LineThickness, 1, 19)
			{
				Save = d =>
				{
					curveViewModel.LineThickness.IsDefaultValue = false;               
					curveViewModel.LineThickness.CustomValue = d;
					curveViewModel.RefreshSeries = true;
				}
			};
			group.Properties.Add(lineThicknessValueItem);
			if (chartType == OfmChartType.Line.ToString() || chartType == OfmChartType.Sum.ToString() || chartType == OfmChartType.Average.ToString())
			{
				if (!curveViewModel.LockDefaultColor && !dimensionsViewModel.IsColorByEntityEnabled && !dimensionsViewModel.IsColorByVariableEnabled)
				{
					var markerFillColorItem = new HiddenCompoundColorValueItem("Marker Fill Color", curveViewModel.MarkerColor)
					{
						SaveCustomValue = c =>
						{
							curveViewModel.MarkerColor.IsDefaultColor = false;
							curveViewModel.MarkerColor.CustomColor = c;
							curveViewModel.RefreshSeries = true;
						}
					};
					markerFillColorItem.RecentColors.Add(curveViewModel.MarkerColor.Color);
					group.Properties.Add(markerFillColorItem);
				}

				if (dimensionsViewModel == null || !dimensionsViewModel.IsShapeByEntityEnabled)
				{
					// When shape is driven by entity, the property is cleared instead, so no stale
					// item stays referenced.
					MarkerShapeTypeValueItem = new ShapeTypeValueItem("Marker Shape", curveViewModel.MarkerType, curveViewModel.MarkerType.Value.Parse(), null)
					{
						Save = pointType =>
						{
							curveViewModel.MarkerType.IsDefaultValue = false;
							curveViewModel.MarkerType.CustomValue = pointType.ToString();
							// When the marker is set to None while the line type is also None, the
							// line type's default becomes Solid.
							if (curveViewModel.MarkerType.Value == OfmPointType.None.ToString())
							{
								if (curveViewModel.LineType.Value == OfmLineType.None.ToString())
								{
									curveViewModel.LineType.DefaultValue = OfmLineType.Solid.ToString();
								}
							}
							curveViewModel.RefreshSeries = true;
						}
					};
					group.Properties.Add(MarkerShapeTypeValueItem);
				}
				else
					MarkerShapeTypeValueItem = null;

				if (dimensionsViewModel == null || !dimensionsViewModel.IsSizeByVariableEnabled)
				{
					// Marker size is limited to 1 through 40.
					ValueItemWithRange<double> markerSizeValueItem = new ValueItemWithRange<double>("Marker Size", curveViewModel.MarkerSize, 1, 40)
					{
						Save = d =>
						{
							curveViewModel.MarkerSize.IsDefaultValue = false;
							curveViewModel.MarkerSize.CustomValue = d;
							curveViewModel.RefreshSeries = true;
						}
					};
					group.Properties.Add(markerSizeValueItem);
				}
			}
			return group;
		}

		/// <summary>
		/// Returns null when the curve is not an IPersistableCurve. Otherwise it offers the choices
		/// "Default" and "Custom", preselected from IsDefaultCurveStyle.
		/// </summary>
		public ValueItemWithSelectionList CreateDefaultCustomList(IPersistCurve persistViewModel, ICurveViewModel curveViewModel, PresentationStyle style)
		{
			List<string> dataSources = new List<string>
			{
				"Default",
				"Custom"
			};

			IPersistableCurve persistableViewModel = curveViewModel as IPersistableCurve;
			if (persistableViewModel == null)
				return null;
			string currentValue = persistableViewModel.IsDefaultCurveStyle ? "Default" : "Custom";
			return new ValueItemWithSelectionList("Style Type", currentValue, dataSources, style)
			{
				Save = s =>
				{
				    // Choosing "Default" sets every style flag to default. Choosing "Custom"
				    // clears the flags except where a lock applies: with LockDefaultShape true,
				    // MarkerType stays default while LineType uses its custom value. The curve is
				    // then persisted, redrawn and the legend regenerated when the graph is
				    // ILegendable.
				    persistableViewModel.IsDefaultCurveStyle = s == "Default";
				    curveViewModel.LineColor.IsDefaultColor = curveViewModel.LockDefaultColor || persistableViewModel.IsDefaultCurveStyle;
					curveViewModel.LineType.IsDefaultValue = persistableViewModel.IsDefaultCurveStyle;
					curveViewModel.LineThickness.IsDefaultValue = persistableViewModel.IsDefaultCurveStyle;
					curveViewModel.MarkerType.IsDefaultValue = curveViewModel.LockDefaultShape || persistableViewModel.IsDefaultCurveStyle;
					curveViewModel.MarkerSize.IsDefaultValue =  curveViewModel.LockDefaultSize || persistableViewModel.IsDefaultCurveStyle;
					curveViewModel.MarkerColor.IsDefaultColor = curveViewModel.LockDefaultColor || persistableViewModel.IsDefaultCurveStyle;
					curveViewModel.MarkerBorderColor.IsDefaultColor = curveViewModel.LockDefaultColor || persistableViewModel.IsDefaultCurveStyle;
					persistViewModel.PersistCurve(persistableViewModel);
					curveViewModel.RefreshSeries = true;
					(persistViewModel as ILegendable)?.GenerateLegend();
				}
			};
		}

		/// <summary>
		/// Lists read-only X variable, Y variable and category entries. Step and line curves also
		/// get Yes/No options for step line, fill and labels, each of which persists and redraws
		/// when saved.
		/// </summary>
		protected GroupItem CreateLineInfoGroup(IPersistCurve persistViewModel, ICurveViewModel curveViewModel, ContainerVariableViewModel xVariableViewModel,
			ContainerVariableViewModel yVariableViewModel, string categoryName, string uniqueName, string chartType)
		{
			GroupItem group = new GroupItem("Info", uniqueName);
			if (curveViewModel == null)
			{
				return group;
			}
			if (xVariableViewModel != null)
			{
				BasicValueItem<string> xVariableValueItem = new BasicValueItem<string>("X Axis Variable", xVariableViewModel.VariableName);
				group.Properties.Add(xVariableValueItem);
			}

			// Aggregate series have no Y variable to show.
			if (yVariableViewModel != null && !LineSeriesExtensions.IsAggregateSeries(chartType))
			{
				BasicValueItem<string> yVariableValueItem = new BasicValueItem<string>("Y Axis Variable", yVariableViewModel.VariableName);
				group.Properties.Add(yVariableValueItem);
			}

			if (LineSeriesExtensions.IsAggregateSeries(chartType))
			{
				// For aggregate series the chart type itself is shown as the category.
				BasicValueItem<string> categoryValueItem = new BasicValueItem<string>("Category", chartType);
				group.Properties.Add(categoryValueItem);
			}
			else
			{
				BasicValueItem<string> categoryValueItem = new BasicValueItem<string>("Category", categoryName);
				group.Properties.Add(categoryValueItem);
			}

			if (curveViewModel.CurveSeriesType == CurveSeriesType.Step || curveViewModel.CurveSeriesType == CurveSeriesType.Line)
			{
				var pvm = curveViewModel as IPersistableCurve;
				// Returns null, discarding the partly built group, when the curve cannot be
				// persisted.
				if (pvm == null)
					return null;
				ValueItemWithSelectionList stepLineProperty = PropertyHelper.CreateYesNoList("Step Line", curveViewModel.SeriesType == "StepLine", PresentationStyle.ComboBox);
				stepLineProperty.Save = s =>
				{
					// Yes selects the "StepLine" series type; anything else reverts to "Line".
					curveViewModel.SeriesType = s.ToBoolean() ? "StepLine" : "Line";
					persistViewModel.PersistCurve(pvm);
					curveViewModel.RefreshSeries = true;
				};
				group.Properties.Add(stepLineProperty);
				if (chartType == OfmChartType.Line.ToString() || chartType == OfmChartType.Sum.ToString() || chartType == OfmChartType.Average.ToString())
				{
					ValueItemWithSelectionList isAreaChartProperty = PropertyHelper.CreateYesNoList("Fill Line", curveViewModel.IsAreaChart, PresentationStyle.ComboBox);
					isAreaChartProperty.Save = s =>
					{
						curveViewModel.IsAreaChart = s.ToBoolean();
						persistViewModel.PersistCurve(pvm);
						curveViewModel.RefreshSeries = true;
					};
					group.Properties.Add(isAreaChartProperty);
				}

				// Label options are shown only when the curve has a parent, and their values are
				// written to that parent.
				if (((ICurveParent)curveViewModel).Parent != null)
				{
					ValueItemWithSelectionList showLabelsProperty = PropertyHelper.CreateYesNoList("Show Labels", ((ICurveParent)curveViewModel).Parent.ShowLabels, PresentationStyle.ComboBox);
					showLabelsProperty.Save = s =>
					{
						((ICurveParent)curveViewModel).Parent.ShowLabels = s.ToBoolean();
						curveViewModel.RefreshSeries = true;
					};
					group.Properties.Add(showLabelsProperty);

					ValueItemWithSelectionList spaceLabelsProperty = PropertyHelper.CreateYesNoList("Use Dynamic Labels", ((ICurveParent)curveViewModel).Parent.SpaceLabels, PresentationStyle.ComboBox);
					spaceLabelsProperty.Save = s =>
					{
						((ICurveParent)curveViewModel).Parent.SpaceLabels = s.ToBoolean();
						curveViewModel.RefreshSeries = true;
					};
					group.Properties.Add(spaceLabelsProperty);
				}
			}
			return group;
		}

		/// <summary>
		/// Aggregate chart types take their pairs from aggregate items, all others from curve
		/// items. Both lists feed the base overload under the name "LineXYPairs".
		/// </summary>
		GroupItem CreateXyPairGroup(ICurveViewModel curveViewModel, bool isXDateVariable, string chartType)
		{
			List<KeyValuePair<string, string>> xyPairs = new List<KeyValuePair<string, string>>();

			if (LineSeriesExtensions.IsAggregateSeries(chartType))
			{
				AddAggregateValues(curveViewModel, isXDateVariable, xyPairs);
			}
			else
			{
				AddLineValues(curveViewModel, isXDateVariable, xyPairs);
			}
			return CreateXyPairGroup(xyPairs, "LineXYPairs");
		}

        /// <summary>
        /// Only curves that are Curve instances with aggregate items contribute. A point is skipped
        /// when Y is NaN, when X is NaN, or when X is a date that converts to DateTime.MinValue or
        /// MaxValue. A date X is stored as an OLE Automation value and shown through
        /// ValueConverters. Numbers use the current UI culture.
        /// </summary>
        static void AddAggregateValues(ICurveViewModel iCurveViewModel, bool isXDateVariable, List<KeyValuePair<string, string>> xyPairs)
        {
            Curve curveViewModel = iCurveViewModel as Curve;
            if (curveViewModel == null)
            {
                return;
            }

            if (curveViewModel.AggregateItems == null)
            {
                return;
            }
            foreach (var item in curveViewModel.AggregateItems)
            {
                if (double.IsNaN(item.YValue))
                {
                    continue;
                }

                string y = item.YValue.ToString(CultureInfo.CurrentUICulture);
                string x;
                if (isXDateVariable)
                {
                    if (double.IsNaN(item.XValue))
                    {
                        continue;
                    }
                    // FromOADate throws for values outside the OLE Automation date range.
                    DateTime date = DateTime.FromOADate(item.XValue);
                    if (date == DateTime.MinValue || date == DateTime.MaxValue)
                    {
                        continue;
                    }
                    x = ValueConverters.ToDisplayText(date, true);
                }
                else
                {
                    if (double.IsNaN(item.XValue))
                    {
                        continue;
                    }
                    x = item.XValue.ToString(CultureInfo.CurrentUICulture);
                }
                xyPairs.Add(new KeyValuePair<string, string>(x, y));
            }
        }

        /// <summary>
        /// Unlike the aggregate path, X is shown as a date only when the variable is a date and the
        /// elapsed-time option is Date. The date is then read from item.Date rather than XValue. In
        /// every other case X is shown as a number, and NaN values are skipped. The foreach casts
        /// each item to ScatterSeriesItem.
        /// </summary>
        void AddLineValues(ICurveViewModel curveViewModel, bool isXDateVariable, List<KeyValuePair<string, string>> xyPairs)
        {
            if (curveViewModel.CurveItems == null)
            {
                return;
            }

            // Reads GraphViewModel, which AddLineCurveCustomItemsCore sets before calling
            // CreateXyPairGroup.
            bool isNonSpaciality = GraphViewModel.DataOptions.ElapsedTime == Velroren.Production.Ofm.Charts.Common.DataCache.ElapsedOptions.Date;
            foreach (ScatterSeriesItem item in curveViewModel.CurveItems)
            {
                if (double.IsNaN(item.YValue))
                {
                    continue;
                }

                string y = item.YValue.ToString(CultureInfo.CurrentUICulture);
                string x;
                if (isXDateVariable && isNonSpaciality)
                {
                    if (item.Date == DateTime.MinValue || item.Date == DateTime.MaxValue)
                    {
                        continue;
                    }
                    x = ValueConverters.ToDisplayText(item.Date, true);
                }
                else
                {
                    if (double.IsNaN(item.XValue))
                    {
                        continue;
                    }
                    x = item.XValue.ToString(CultureInfo.CurrentUICulture);
                }
                xyPairs.Add(new KeyValuePair<string, string>(x, y));
            }
        }

		/// <summary>
		/// An aggregate axis maps to its first container, or to null if that container is not an
		/// ICurveContainer. Other axes return the first container that holds this exact curve
		/// instance, or null if none does.
		/// </summary>
		private ICurveContainer GetYContainerViewModel(ICurveViewModel curveViewModel, IYAxisViewModel yAxisViewModel)
		{
		    if (LineSeriesExtensions.IsAggregateSeries(yAxisViewModel.ChartType))
			{
                return yAxisViewModel.CurveContainers.FirstOrDefault() as ICurveContainer;
			}
			foreach (ICurveContainer cc in yAxisViewModel.CurveContainers.OfType<ICurveContainer>())
			{
				if (cc.GetCurves().Any(c => c == curveViewModel))
				{
					return cc;
				}
			}
			return null;
		}

		/// <summary>
		/// Releases the marker shape item once the base cleanup has run.
		/// </summary>
		protected override void Closing()
		{
			base.Closing();
			MarkerShapeTypeValueItem = null;
		}

		/// <summary>
		/// Holds the marker shape item built by CreateStyleGroup; null when shape is driven by
		/// entity or after closing.
		/// </summary>
		private ShapeTypeValueItem MarkerShapeTypeValueItem { get; set; }

		GraphViewModelBase GraphViewModel { get; set; }
	}
}
