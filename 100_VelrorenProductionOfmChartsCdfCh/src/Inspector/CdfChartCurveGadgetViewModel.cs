/*
 * Builds the inspector property groups shown when a curve on a CDF chart is picked, and writes
 * user edits straight back to the curve and chart view models through Save delegates.
 * AddCustomItemsCore reads the curve, chart and Y axis from the pick info, finds the curve's
 * container on that axis, and then adds an Info group, variable or bar-settings groups, a Style
 * group for line charts, and a group listing the plotted X/Y pairs. Many edits set CurvesChanged
 * on the chart view model; bar count edits call UpdateBarCount instead. The picked curve, axis and
 * dimensions are kept so that the Style Type selector can later rebuild the Style group through
 * RecreateStyleGroup, and Closing clears that state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.CdfChart.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.Common;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.CdfChart.Inspector
{
    public class CdfChartCurveGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// Display names for the editable items: the three bar constants label the bar settings
        /// built for non-line charts, and the rest label items in the Style group.
        /// </summary>
        protected const string LineColorProperty = "Line Color";
        protected const string LineTypeProperty = "Line Type";
        protected const string LineThicknessProperty = "Line Thickness";
        protected const string MarkerFillColorProperty = "Marker Fill Color";
        protected const string MarkerShapeProperty = "Marker Shape";
        protected const string MarkerSizeProperty = "Marker Size";
        protected const string NumberOfBarProperty = "Number Of Bars";
        protected const string BarTransparencyProperty = "Bar Transparency";
        protected const string BarColorProperty = "Bar Color";

        /// <summary>
        /// Together with CurrentYAxisViewModel, this is stored at the end of AddCustomItemsCore and
        /// read by RecreateStyleGroup; a null value makes the rebuild return null.
        /// </summary>
        private CurveViewModel CurrentCurveViewModel { get; set; }

        private YAxisViewModel CurrentYAxisViewModel { get; set; }

        /// <summary>
        /// Shared between the Line Type and Marker Shape Save delegates so a line type change can
        /// push a new marker shape through the displayed item; it is null when the Style group
        /// omits the marker shape item.
        /// </summary>
        private ShapeTypeValueItem MarkerShapeTypeValueItem { get; set; }

        /// <summary>
        /// True only when the picked object is a CurveViewModel and the extra data holds a
        /// CdfChartViewModel under the "CdfChartViewModel" key; a null pickInfo yields false
        /// through the null-conditional, and &amp;&amp; short-circuits before any key lookup.
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return
                pickInfo?.PickedObject is CurveViewModel &&
                pickInfo.ExtraDataItems.ContainsKey("CdfChartViewModel") &&
                pickInfo.ExtraDataItems["CdfChartViewModel"] is CdfChartViewModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(
            IList<BaseItem> allItems,
            PickInfo pickInfo)
        {
            // The casts rely on IsApplicable having passed; the "YAxisViewModel" entry is read by
            // key and cast directly, so it must be present and of that type.
            var curveViewModel = (CurveViewModel)pickInfo.PickedObject;
            var cdfGraphViewModel = (CdfChartViewModel)pickInfo.ExtraDataItems["CdfChartViewModel"];
            var yAxisViewModel = (YAxisViewModel)pickInfo.ExtraDataItems["YAxisViewModel"];
            // Must be set before any group is built, because CreateVariableGroup,
            // CreateLineInfoGroup and CreateXyPairGroup all branch on it; it is recomputed for
            // every pick.
            IsLineChart = yAxisViewModel.ChartType == OfmChartType.Line.ToString();
            // May be null when no container on the axis holds the curve, in which case the X
            // variable, the dimension-based groups and the Style group are all skipped.
            var curveCurveViewModel = GetYContainerViewModel(curveViewModel, yAxisViewModel);

            ContainerVariableViewModel ycontainerVariableViewModel = null;
            DimensionsViewModel dimensionsViewModel = null;
            if (curveCurveViewModel != null)
            {
                ycontainerVariableViewModel = curveCurveViewModel.ContainerVariable;
                dimensionsViewModel = curveCurveViewModel.DimensionsViewModel;
            }

            allItems.Add(CreateLineInfoGroup(cdfGraphViewModel, curveViewModel, yAxisViewModel, ycontainerVariableViewModel, curveViewModel.CategoryName, "Info", yAxisViewModel.ChartType));

            // Aggregate series get no variable groups at all, only Info and the X/Y pairs.
            if (!yAxisViewModel.ChartType.IsAggregateSeries())
            {
                var variableGroup = CreateVariableGroup(cdfGraphViewModel, yAxisViewModel, ycontainerVariableViewModel, curveViewModel, "Variable", " - XAxis");
                // A group whose PropertyName matches an item already in the list is not added a
                // second time; the same check guards the color-by and size-by groups below.
                if (variableGroup != null &&
                    allItems.All(x => x.PropertyName != variableGroup.PropertyName))
                {
                    allItems.Add(variableGroup);
                }

                if (IsLineChart)
                {
                    // Color-by and size-by variable groups appear only for line charts, and only
                    // when the matching option is enabled on the container's dimensions.
                    if (dimensionsViewModel != null && dimensionsViewModel.IsColorByVariableEnabled)
                    {
                        variableGroup = CreateVariableGroup(cdfGraphViewModel, yAxisViewModel, dimensionsViewModel.ColorByVariable, curveViewModel, "ColorVariable", " - ColorBy");
                        if (variableGroup != null &&
                            allItems.All(x => x.PropertyName != variableGroup.PropertyName))
                        {
                            allItems.Add(variableGroup);
                        }
                    }

                    if (dimensionsViewModel != null && dimensionsViewModel.IsSizeByVariableEnabled)
                    {
                        variableGroup = CreateVariableGroup(cdfGraphViewModel, yAxisViewModel, dimensionsViewModel.SizeByVariable, curveViewModel, "SizeVariable", " - SizeBy");
                        if (variableGroup != null &&
                            allItems.All(x => x.PropertyName != variableGroup.PropertyName))
                        {
                            allItems.Add(variableGroup);
                        }
                    }
                }
            }

            if (curveCurveViewModel != null && IsLineChart)
            {
                allItems.Add(CreateStyleGroup(curveViewModel, curveCurveViewModel.DimensionsViewModel, "LineStyle"));
            }

            allItems.Add(CreateXyPairGroup(curveViewModel, yAxisViewModel.ChartType));

            // Stored after the groups are built so RecreateStyleGroup can rebuild the Style group
            // for this same curve when the Style Type changes.
            CurrentCurveViewModel = curveViewModel;
            CurrentYAxisViewModel = yAxisViewModel;
            CurrentDimensionsViewModel = dimensionsViewModel;
        }

        /// <summary>
        /// For line charts this delegates to the enhanced variable group for the given variable;
        /// for other chart types the variable and title suffix are not used, and a "Bar Settings"
        /// group is built from the curve itself.
        /// </summary>
        public GroupItem CreateVariableGroup(CdfChartViewModel viewModel, YAxisViewModel yAxisViewModel, ContainerVariableViewModel variableViewModel, CurveViewModel curveViewModel, string groupOpenName, string titleSuffix = "")
        {
            //Scatter series can have all settings
            if (IsLineChart)
            {
                return CreateEnhancedVariableGroup(viewModel, variableViewModel, groupOpenName, false, titleSuffix);
            }

            //all other graphs limited settings
            var groupItem = new GroupItem("Bar Settings", groupOpenName);

            //if null then don't add
            if (curveViewModel == null || yAxisViewModel == null)
            {
                // Returns an empty but non-null group, so callers that only test for null still
                // add it.
                return groupItem;
            }

            // Number of bars
            var barCountProperty =
                new ValueItemWithRange<int>(NumberOfBarProperty, curveViewModel.BarCount, 1, 100, true)
                {
                    Save = d =>
                    {
                        curveViewModel.BarCount = d;
                        viewModel.UpdateBarCount();
                    }
                };
            groupItem.Properties.Add(barCountProperty);

            // Color Transparency
            var barTransProperty = new ValueItemWithRange<double>(BarTransparencyProperty, curveViewModel.ColorTransparency, 0, 1, true)
            {
                Save = d =>
                {
                    curveViewModel.ColorTransparency = d;
                    viewModel.CurvesChanged = true;
                }
            };
            groupItem.Properties.Add(barTransProperty);

            // The color item is offered only when the curve's default color is not locked and
            // neither color-by-entity nor color-by-variable is active, because in those cases
            // colors come from the dimensions. DimensionsViewModel is dereferenced here without a
            // null check.
            if (!curveViewModel.LockDefaultColor && !curveViewModel.DimensionsViewModel.IsColorByEntityEnabled && !curveViewModel.DimensionsViewModel.IsColorByVariableEnabled)
            {
                // The selected entry falls back to black when the curve has no default color; the
                // custom color falls back the same way.
                var listKey = curveViewModel.DefaultColor?.Color ?? Colors.Black;

                var customColor = curveViewModel.CustomColor?.ToColor() ?? Colors.Black;

                var barColorProperty =
                  new CompoundColorValueItem(BarColorProperty, listKey, customColor, curveViewModel.IsDefaultColor)
                  {
                      SaveCustomValue = c => { curveViewModel.CustomColor = c.ToOfmColor(); },
                      SaveDefaultFlag = c => { curveViewModel.IsDefaultColor = c; }
                  };
                groupItem.Properties.Add(barColorProperty);
            }

            return groupItem;
        }

        /// <summary>
        /// Items are added in a fixed order: Style Type, line color, line type, line thickness,
        /// marker color, marker shape and marker size. Most editable items receive !IsDefaultColor
        /// as their last argument, which ties them to the Custom style selection.
        /// </summary>
        private GroupItem CreateStyleGroup(CurveViewModel curveViewModel, DimensionsViewModel dimensionsViewModel, string uniqueName)
        {
            var groupItem = new GroupItem("Style", uniqueName);

            //Mode
            var customListValueItem = CreateDefaultCustomList(curveViewModel, PresentationStyle.ComboDropDown);
            groupItem.Properties.Add(customListValueItem);

            // Color
            if (!curveViewModel.LockDefaultColor && !dimensionsViewModel.IsColorByEntityEnabled && !dimensionsViewModel.IsColorByVariableEnabled)
            {
                var listKey = curveViewModel.DefaultColor?.Color ?? Colors.Black;

                var customColor = curveViewModel.CustomColor?.ToColor() ?? Colors.Black;

                var colorProperty =
                  new HiddenCompoundColorValueItem(LineColorProperty, listKey, customColor, curveViewModel.IsDefaultColor)
                  {
                      SaveCustomValue = c => { curveViewModel.CustomColor = c.ToOfmColor(); },
                      SaveDefaultFlag = c => { curveViewModel.IsDefaultColor = c; }
                  };
                // Seeds the recent colors list with the current default color so it can be picked
                // again directly.
                colorProperty.RecentColors.Add(listKey);
                groupItem.Properties.Add(colorProperty);
            }

            // Line Type
            var lineTypeProperty = new LineTypeValueItem(!curveViewModel.IsDefaultColor, LineTypeProperty, curveViewModel.LineLineType.ParseEnum(OfmLineType.Solid))
            {
                Save = (OfmLineType lineType) =>
                {
                    // When both the marker and the line would end up None, the marker is set to
                    // Triangle so the curve keeps a visible representation. It is set through the
                    // displayed shape item when one exists, otherwise straight on the model.
                    curveViewModel.LineLineType = lineType.ToString();
                    if (curveViewModel.LinePointType == OfmPointType.None.ToString())
                    {
                        if (curveViewModel.LineLineType == OfmLineType.None.ToString())
                        {
                            if (MarkerShapeTypeValueItem != null)
                            {
                                MarkerShapeTypeValueItem.SelectedShapeType = OfmPointType.Triangle;
                            }
                            else
                            {
                                curveViewModel.LinePointType = OfmPointType.Triangle.ToString();
                            }
                        }
                    }
                }
            };
            groupItem.Properties.Add(lineTypeProperty);

            // Line Thickness
            var lineThicknessProperty =
                new ValueItemWithRange<int>(LineThicknessProperty, curveViewModel.LineLineThickness, 1, 19, !curveViewModel.IsDefaultColor)
                {
                    Save = (int d) =>
                    {
                        curveViewModel.LineLineThickness = d;
                    }
                };
            groupItem.Properties.Add(lineThicknessProperty);

            // Marker Color
            if (!curveViewModel.LockDefaultColor && !dimensionsViewModel.IsColorByEntityEnabled && !dimensionsViewModel.IsColorByVariableEnabled)
            {
                var listKey = curveViewModel.DefaultMarkerColor?.Color ?? Colors.Black;

                var customColor = curveViewModel.CustomMarkerColor?.ToColor() ?? Colors.Black;

                // Each time the group is built, the marker color's default flag is reset to match
                // the line color's default flag, before the marker color item reads it.
                curveViewModel.IsDefaultMarkerColor = curveViewModel.IsDefaultColor;

                var markerColorProperty =
                  new HiddenCompoundColorValueItem(MarkerFillColorProperty, listKey, customColor, curveViewModel.IsDefaultMarkerColor)
                  {
                      SaveCustomValue = c => { curveViewModel.CustomMarkerColor = c.ToOfmColor(); },
                      SaveDefaultFlag = c => { curveViewModel.IsDefaultMarkerColor = c; }
                  };
                markerColorProperty.RecentColors.Add(listKey);
                groupItem.Properties.Add(markerColorProperty);
            }

            // Marker Shape Type
            if (dimensionsViewModel == null || !dimensionsViewModel.IsShapeByEntityEnabled)
            {
                MarkerShapeTypeValueItem = new ShapeTypeValueItem(MarkerShapeProperty, curveViewModel.LinePointType.Parse(), null, !curveViewModel.IsDefaultColor)
                {
                    Save = (OfmPointType pointType) =>
                    {
                        // Both the active point type and the custom point type are updated; the
                        // second copy keeps the user's choice for Custom mode.
                        curveViewModel.LinePointType = pointType.ToString();
                        curveViewModel.CustomPointType = pointType.ToString();
                        if (curveViewModel.LinePointType == OfmPointType.None.ToString())
                        {
                            if (curveViewModel.LineLineType == OfmLineType.None.ToString())
                            {
                                // This mirrors the Line Type rule: if the marker is None and the
                                // line is also None, the line type is switched to Solid through
                                // the line type item.
                                lineTypeProperty.SelectedLineType = OfmLineType.Solid;
                            }
                        }
                    }
                };
                groupItem.Properties.Add(MarkerShapeTypeValueItem);
            }
            else
            {
                MarkerShapeTypeValueItem = null;
            }

            // Marker Size
            if (dimensionsViewModel == null || !dimensionsViewModel.IsSizeByVariableEnabled)
            {
                var markerSizeProperty =
                    new ValueItemWithRange<double>(MarkerSizeProperty, curveViewModel.LineMarkerSize, 0.5, 48, !curveViewModel.IsDefaultColor) //minValue = 0.5 to make sure that a negative value isn't passed to setter in GraphLineRenderSeries
                    {
                        Save = (double d) =>
                        {
                            curveViewModel.LineMarkerSize = d;
                        }
                    };
                groupItem.Properties.Add(markerSizeProperty);
            }

            return groupItem;
        }

        /// <summary>
        /// The Info group shows read-only names, then line-only Step Line and Fill Line toggles,
        /// then label settings when the curve has a Parent. The parameter named ViewModel is the
        /// picked curve.
        /// </summary>
        protected GroupItem CreateLineInfoGroup(
            CdfChartViewModel cdfGraphViewModel,
            CurveViewModel ViewModel,
            YAxisViewModel yAxisViewModel,
            ContainerVariableViewModel yVariableViewModel,
            string categoryName,
            string uniqueName,
            string chartType)
        {

            var groupItem = new GroupItem("Info", uniqueName);

            // The item labeled "X Axis Variable" shows the container variable's name, while the Y
            // label comes from the axis title text.
            if (yVariableViewModel != null)
            {
                var xvariableItem = new BasicValueItem<string>("X Axis Variable", yVariableViewModel.VariableName);
                groupItem.Properties.Add(xvariableItem);
            }
            if (yAxisViewModel != null)
            {
                var yvariableItem = new BasicValueItem<string>("Y Axis Variable", yAxisViewModel.Title.Text);
                groupItem.Properties.Add(yvariableItem);
            }

            // Aggregate series have no per-curve category, so the category row is left out for
            // them.
            if (!chartType.IsAggregateSeries())
            {
                var categoryItem = new BasicValueItem<string>("Category", categoryName);
                groupItem.Properties.Add(categoryItem);
            }

            //ScatterSeries Check
            if (ViewModel != null && IsLineChart)
            {
                // StepLine
                var steplineProperty = PropertyHelper.CreateYesNoList("Step Line", ViewModel.SeriesType == "StepLine");
                steplineProperty.Save = (s) =>
                {
                    // A Yes answer stores "StepLine"; any other answer stores "Line", so turning
                    // Step Line off always restores a plain line.
                    ViewModel.SeriesType = s.ToBoolean() ? "StepLine" : "Line";
                    cdfGraphViewModel.CurvesChanged = true;
                };
                groupItem.Properties.Add(steplineProperty);

                // Fill Line
                var areaChartProperty = PropertyHelper.CreateYesNoList("Fill Line", ViewModel.IsAreaChart);
                areaChartProperty.Save = (s) =>
                {
                    ViewModel.IsAreaChart = s.ToBoolean();
                    cdfGraphViewModel.CurvesChanged = true;
                };
                groupItem.Properties.Add(areaChartProperty);
            }

            if (ViewModel != null && ViewModel.Parent != null)
            {
                //Show Labels
                var showLabelsProperty = PropertyHelper.CreateYesNoList("Show Labels", ViewModel.Parent.ShowLabels);
                showLabelsProperty.Save = (s) =>
                {
                    ViewModel.Parent.ShowLabels = s.ToBoolean();
                    cdfGraphViewModel.CurvesChanged = true;
                };
                groupItem.Properties.Add(showLabelsProperty);

                // Label
                var labelProperty = PropertyHelper.CreateLabelTypeList("Label", ViewModel.Parent.LabelType, PresentationStyle.TextFieldWithDropDowm);
                // The label type is parsed case-insensitively from the entered text; text that
                // does not parse leaves the current label type unchanged and does not flag
                // CurvesChanged. Label Location below follows the same rule.
                labelProperty.Save = (s) =>
                {
                    OfmLabelType newLabelType;
                    if (Enum.TryParse(s, true, out newLabelType))
                    {
                        ViewModel.Parent.LabelType = newLabelType;
                        cdfGraphViewModel.CurvesChanged = true;
                    }
                };
                groupItem.Properties.Add(labelProperty);

                // Label Location
                var labelLocationProperty = PropertyHelper.CreateLabelLocationList("Label Location", ViewModel.Parent.LabelLocation, PresentationStyle.TextFieldWithDropDowm);
                labelLocationProperty.Save = (s) =>
                {
                    OfmLabelLocation newLabelLocation;
                    if (Enum.TryParse(s, true, out newLabelLocation))
                    {
                        ViewModel.Parent.LabelLocation = newLabelLocation;
                        cdfGraphViewModel.CurvesChanged = true;
                    }
                };
                groupItem.Properties.Add(labelLocationProperty);

                // Use Dynamic Label Placement
                var dynamiclabelProperty = PropertyHelper.CreateYesNoList("Use Dynamic Labels", ViewModel.Parent.SpaceLabels);
                dynamiclabelProperty.Save = (s) =>
                {
                    ViewModel.Parent.SpaceLabels = s.ToBoolean();
                    cdfGraphViewModel.CurvesChanged = true;
                };
                groupItem.Properties.Add(dynamiclabelProperty);
            }

            return groupItem;
        }

        /// <summary>
        /// The selector has two entries, and only "Default" is treated as default; any other value
        /// switches the curve to Custom.
        /// </summary>
        public ValueItemWithSelectionList CreateDefaultCustomList(CurveViewModel curveViewModel, PresentationStyle style)
        {
            var styleTypeList = new List<string> { "Default", "Custom" };
            var currentValue = curveViewModel.IsDefaultColor ? styleTypeList[0] : styleTypeList[1];
            return new ValueItemWithSelectionList("Style Type", currentValue, styleTypeList, style)
            {
                Save = d =>
                {
                    // Captured before IsDefaultColor changes, so the first switch to Custom can be
                    // told apart from a return to an already initialized custom style.
                    var wasCustomInit = curveViewModel.IsCustomInitialized;
                    curveViewModel.IsDefaultColor = d == "Default";
                    // The series point type from the curve's container variable is used as the
                    // starting marker; ContainerVariable must be non-null here.
                    var currentGlobalChartPointType = curveViewModel.ContainerVariable.SeriesPointType.ToOfmPointType();
                    if (curveViewModel.IsDefaultColor)
                    {
                        // Returning to Default resets the marker. For example, a global point type
                        // of None gives Triangle, while Circle stays Circle; the marker size
                        // becomes 4 and the marker is shown.
                        curveViewModel.PointType = currentGlobalChartPointType == OfmPointType.None ? OfmPointType.Triangle.ToString() : currentGlobalChartPointType.ToString();
                        curveViewModel.MarkerDefaultOverride = true;
                        curveViewModel.LineMarkerSize = 4;
                        curveViewModel.ShowMarker = true;
                    }
                    else if (!wasCustomInit)
                    {
                        // The first switch to Custom seeds the custom point type with the same
                        // global-or-Triangle rule; later switches keep the user's earlier custom
                        // choice.
                        curveViewModel.LinePointType = currentGlobalChartPointType == OfmPointType.None ? OfmPointType.Triangle.ToString() : currentGlobalChartPointType.ToString();
                    }

                    // The Style group is rebuilt so that its items pick up the new IsDefaultColor
                    // flag. A null result, after Closing or when the curve has left the axis,
                    // leaves the shown group unchanged.
                    var newItem = RecreateStyleGroup();
                    if (newItem != null)
                    {
                        ReplaceGroup(newItem);
                    }
                }
            };
        }

        /// <summary>
        /// The source list and formatting depend on the chart type: aggregate items for aggregate
        /// series, curve items as points for line charts, and curve items as X ranges for
        /// everything else. The result is passed to the base helper under the "LineXYPairs" name.
        /// </summary>
        private GroupItem CreateXyPairGroup(CurveViewModel curveViewModel, string chartType)
        {
            var xyPairs = new List<KeyValuePair<string, string>>();

            if (chartType.IsAggregateSeries())
            {
                AddAggregateValues(curveViewModel, xyPairs);
            }
            else if (IsLineChart)
            {
                AddLineValues(curveViewModel, xyPairs);
            }
            else
            {
                AddBarValues(curveViewModel, xyPairs);
            }

            return CreateXyPairGroup(xyPairs, "LineXYPairs");
        }

        //adding values to the line/bar series Y-Values list
        private static void AddAggregateValues(CurveViewModel curveViewModel, List<KeyValuePair<string, string>> xyPairs)
        {
            // A null list yields no pairs, and the group is still created empty.
            if (curveViewModel.AggregateItems == null)
            {
                return;
            }

            foreach (ICurveSeriesItem item in curveViewModel.AggregateItems)
            {
                // Items with a NaN Y or NaN X are skipped entirely, so only complete points are
                // listed. Values are formatted with the current UI culture.
                if (double.IsNaN(item.YValue))
                {
                    continue;
                }

                var yVal = item.YValue.ToString(CultureInfo.CurrentUICulture);
                
                //checking if any X value is present
                if (double.IsNaN(item.XValue))
                {
                    continue;
                }
                var xVal = item.XValue.ToString(CultureInfo.CurrentUICulture);

                xyPairs.Add(new KeyValuePair<string, string>(xVal, yVal));
            }
        }

        //adding values to the scatter series Y-Values list
        private static void AddLineValues(CurveViewModel curveViewModel, List<KeyValuePair<string, string>> xyPairs)
        {
            if (curveViewModel.CurveItems == null)
            {
                return;
            }

            // Each item is cast to ScatterSeriesItem by the foreach, so an item of another type
            // throws InvalidCastException.
            foreach (ScatterSeriesItem item in curveViewModel.CurveItems)
            {
                if (double.IsNaN(item.YValue))
                {
                    continue;
                }

                var yVal = item.YValue.ToString(CultureInfo.CurrentUICulture);
                
                //checking if any X value is present
                if (double.IsNaN(item.XValue))
                {
                    continue;
                }
                var xVal = item.XValue.ToString(CultureInfo.CurrentUICulture);

                xyPairs.Add(new KeyValuePair<string, string>(xVal, yVal));
            }
        }

        //adding values to the bar series Y-Values list
        private static void AddBarValues(CurveViewModel curveViewModel, List<KeyValuePair<string, string>> xyPairs)
        {
            if (curveViewModel.CurveItems == null)
            {
                return;
            }

            // The same item type and NaN rules as the line listing apply here, but the key shows
            // the item's X range instead of its X value.
            foreach (ScatterSeriesItem item in curveViewModel.CurveItems)
            {
                if (double.IsNaN(item.YValue))
                {
                    continue;
                }

                var yVal = item.YValue.ToString(CultureInfo.CurrentUICulture);

                //checking if any X value is present
                if (double.IsNaN(item.XValue))
                {
                    continue;
                }
                var xRange = item.XValueRange;
                // For example, a range from 10 to 20 becomes "[10 , 20]". The bounds use default
                // string conversion, that is the current culture, not CurrentUICulture.
                var xVal = "[" + xRange.MinValue + " , " + xRange.MaxValue + "]";

                xyPairs.Add(new KeyValuePair<string, string>(xVal, yVal));
            }
        }

        /// <summary>
        /// Returns the container on the axis that owns the curve, or null. Aggregate series use the
        /// axis's first container, which is null when there is none or when it is not a
        /// CurveContainerViewModel.
        /// </summary>
        private CurveContainerViewModel GetYContainerViewModel(CurveViewModel curveViewModel, YAxisViewModel yAxisViewModel)
        {
            if (yAxisViewModel.ChartType.IsAggregateSeries())
            {
                return yAxisViewModel.CurveContainers.FirstOrDefault() as CurveContainerViewModel;
            }

            // The reference-identity pass runs over every container first, so an exact match
            // always wins over a merely similar curve in an earlier container.
            foreach (var curveContainerViewModel in yAxisViewModel.CurveContainers
                .OfType<CurveContainerViewModel>())
            {
                if (curveContainerViewModel.Curves.Any(c => ReferenceEquals(c, curveViewModel)))
                {
                    return curveContainerViewModel;
                }
            }

            // The fallback pass finds a container whose curve matches by content, for when the
            // picked curve is a different instance that describes the same series.
            foreach (var curveContainerViewModel in yAxisViewModel.CurveContainers
                .OfType<CurveContainerViewModel>())
            {
                if (curveContainerViewModel.Curves.Any(c => AreSimilar(c, curveViewModel)))
                {
                    return curveContainerViewModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Two curves count as similar when the title, container variable text, category, color-by
        /// and size-by variable texts, and color-by and shape-by entity identifiers all match. Null
        /// dimensions compare equal to null dimensions through the null-conditionals and
        /// object.Equals.
        /// </summary>
        private bool AreSimilar(CurveViewModel curveViewModel1, CurveViewModel curveViewModel2)
        {
            if (curveViewModel1.DisplayTitle != curveViewModel2.DisplayTitle)
            {
                return false;
            }

            // ContainerVariable is compared by its ToString text and must be non-null on both
            // curves.
            if (curveViewModel1.ContainerVariable.ToString() != curveViewModel2.ContainerVariable.ToString())
            {
                return false;
            }

            if (curveViewModel1.CategoryName != curveViewModel2.CategoryName)
            {
                return false;
            }

            if (curveViewModel1.DimensionsViewModel?.ColorByVariable?.ToString() !=
                curveViewModel2.DimensionsViewModel?.ColorByVariable?.ToString())
            {
                return false;
            }

            if (curveViewModel1.DimensionsViewModel?.SizeByVariable?.ToString() !=
                curveViewModel2.DimensionsViewModel?.SizeByVariable?.ToString())
            {
                return false;
            }

            if (!Equals(curveViewModel1.DimensionsViewModel?.ColorByCategory?.EntityIdentifier,
                curveViewModel2.DimensionsViewModel?.ColorByCategory?.EntityIdentifier))
            {
                return false;
            }

            if (!Equals(curveViewModel1.DimensionsViewModel?.ShapeByCategory?.EntityIdentifier,
                curveViewModel2.DimensionsViewModel?.ShapeByCategory?.EntityIdentifier))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set in AddCustomItemsCore from the Y axis chart type; true only when that type equals
        /// the Line chart type name.
        /// </summary>
        protected bool IsLineChart { get; set; }

        /// <summary>
        /// Clearing the stored curve and axis makes any later RecreateStyleGroup call return null,
        /// and dropping the shape item stops the line type delegate from updating a discarded item.
        /// </summary>
        protected override void Closing()
        {
            base.Closing();
            CurrentCurveViewModel = null;
            CurrentYAxisViewModel = null;
            MarkerShapeTypeValueItem = null;
        }

        internal override GroupItem RecreateStyleGroup()
        {
            if (CurrentCurveViewModel == null || CurrentYAxisViewModel == null)
            {
                return null;
            }

            // If the curve is no longer found on the axis, the stored state is dropped so later
            // rebuilds also return null.
            if (GetYContainerViewModel(CurrentCurveViewModel, CurrentYAxisViewModel) == null)
            {
                CurrentCurveViewModel = null;
                CurrentYAxisViewModel = null;
                return null;
            }

            // Uses the dimensions stored at pick time rather than re-reading them from the
            // container.
            return CreateStyleGroup(CurrentCurveViewModel, CurrentDimensionsViewModel, "LineStyle");
        }
    }
}
