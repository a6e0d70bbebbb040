/*
 * Builds the inspector groups for a single curve picked inside a bar chart. The pick must carry
 * its owning BarChartViewModel in ExtraDataItems, keyed by that type's name. AddCustomItemsCore
 * finds the curve's container by scanning the chart's Y axes, then adds the info, variable, style
 * and data label groups; the style group depends on the series type and the category split. The
 * picked curve and its container are kept in properties so that RecreateStyleGroup can rebuild the
 * style group later. Closing clears the container, and after that RecreateStyleGroup returns null.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Charts.BarChart.ViewModels;
using Velroren.Production.Ofm.Charts.CustomSeries.BarSeries;
using System.Linq;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.BarChart.InspectorGadgets
{
    public class BarChartCurveGadgetViewModel : BaseCurveGadgetViewModel
    {
        protected const string DataLabelGroup = "Data Label";
        protected const string PointColorProperty = "Series Color";

        /// <summary>
        /// This is the key used to look up the owning chart in PickInfo.ExtraDataItems.
        /// </summary>
        private static readonly string BarChartViewModelTypeName = typeof (BarChartViewModel).Name;

        private CurveViewModel CurrentBarCurveViewModel { get;  set; }

        public static bool IsApplicable(PickInfo pickInfo)
        {
            // All three conditions must hold. The ContainsKey test runs before the indexer, so a
            // pick without the key returns false instead of throwing.
            return (pickInfo?.PickedObject as CurveViewModel) != null &&
                   pickInfo.ExtraDataItems.ContainsKey(BarChartViewModelTypeName) &&
                   pickInfo.ExtraDataItems[BarChartViewModelTypeName] is BarChartViewModel;
        }

        private CurveContainerViewModel CurrentContainerViewModel { get; set; }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            CurrentBarCurveViewModel = pickInfo.PickedObject as CurveViewModel;
            // The direct cast relies on IsApplicable having confirmed that the entry is a
            // BarChartViewModel.
            var barChartViewModel = (BarChartViewModel) pickInfo.ExtraDataItems[BarChartViewModelTypeName];

            // The result is used directly on the next lines, so the curve is expected to belong to
            // a container under one of the chart's Y axes.
            var containerViewModel = GetYContainerViewModel(CurrentBarCurveViewModel, barChartViewModel);

            var yVariable = containerViewModel.ContainerVariable;

            allItems.Add(CreateInfoGroup(yVariable, containerViewModel.SplitByCategory.CategoryValueName));

            var variableGroup = CreateEnhancedVariableGroup(barChartViewModel, yVariable, "BarVariable", false);
            // The variable group is skipped when allItems already holds an item with the same
            // PropertyName, so it is never added twice.
            if (variableGroup != null && (allItems.All(x => x.PropertyName != variableGroup.PropertyName)))
            {
                allItems.Add(variableGroup);
            }

            // A curve without a parent is treated as a plain Bar series.
            var seriesType = CurrentBarCurveViewModel.Parent != null ? CurrentBarCurveViewModel.Parent.SeriesType : OfmCategoryChartTypeEnum.Bar.ToString();
            // Uniform coloring is allowed only when the curve has no parent or the parent's
            // category split is "None".
            var allowUniformColoring = CurrentBarCurveViewModel.Parent == null || CurrentBarCurveViewModel.Parent.SplitByCategory.CategoryValueName == "None";
            // Line, LineFill, Spline and SplineFill get a style group only when uniform coloring
            // is allowed. Bar, LinePercent, StepLine and StepLineFill always get one. Any other
            // series type gets no style group.
            switch (seriesType)
            {
                case "Line":
                    if (!allowUniformColoring) break;
                    allItems.Add(CreateStyleGroup(CurrentBarCurveViewModel));
                    break;
                case "Bar":
                    allItems.Add(CreateStyleGroup(CurrentBarCurveViewModel));
                    break;
                case "LineFill":
                    if (!allowUniformColoring) break;
                    allItems.Add(CreateStyleGroup(CurrentBarCurveViewModel));

                    break;
                case "LinePercent":
                    allItems.Add(CreateStyleGroup(CurrentBarCurveViewModel));
                    break;
                case "Spline":
                    if (!allowUniformColoring) break;
                    allItems.Add(CreateStyleGroup(CurrentBarCurveViewModel));
             
                    break;
                case "SplineFill":
                    if (!allowUniformColoring) break;
                    allItems.Add(CreateStyleGroup(CurrentBarCurveViewModel));

                    break;
                case "StepLine":
                    allItems.Add(CreateStyleGroup(CurrentBarCurveViewModel));
                    break;
                case "StepLineFill":
                    allItems.Add(CreateStyleGroup(CurrentBarCurveViewModel));
                    break;
            }
            
            // The data label group uses the container's SeriesType, not the seriesType derived
            // from Parent above.
            allItems.Add(CreateDataLabelGroup(CurrentBarCurveViewModel, containerViewModel.SeriesType));

            // The container is stored only after all groups are built. RecreateStyleGroup treats a
            // non-null value as meaning a curve is being inspected.
            CurrentContainerViewModel = containerViewModel;

            CurrentDimensionsViewModel = CurrentContainerViewModel.DimensionsViewModel;
        }

        protected GroupItem CreateInfoGroup(ContainerVariableViewModel yVariableViewModel, string categoryName)
        {
            var parentGroup = new GroupItem("Info", "BarInfo");
            var variableItem = new BasicValueItem<string>("Y Axis Variable", yVariableViewModel.VariableName);
            parentGroup.Properties.Add(variableItem);

            // A null or empty category name is shown as "None".
            var catItem = new BasicValueItem<string>("Category", string.IsNullOrEmpty(categoryName) ? "None" : categoryName);
            parentGroup.Properties.Add(catItem);

            return parentGroup;
        }


        internal Charts.Common.ViewModels.CurveContainerViewModel GetYContainerViewModel(Charts.Common.ViewModels.CurveViewModel curveViewModel, BarChartViewModel barChartViewModel)
        {
            // Walks each Y axis and each of its curve containers in order, matching by curve Id.
            // The first container that holds the curve is returned, and null means none matched.
            foreach (YAxisViewModel y in barChartViewModel.YAxes.OfType<YAxisViewModel>())
            {
                foreach (CurveContainerViewModel cvm in y.CurveContainers.OfType<CurveContainerViewModel>())
                {
                    if (cvm.Curves.Any(c => c.Id == curveViewModel.Id))
                    {
                        return cvm;
                    }
                }
            }
            return null;
        }
        
        private GroupItem CreateStyleGroup(CurveViewModel curveViewModel)
        {
            var groupItem = new GroupItem("Style", "BarStyle");

            // The stored custom color is converted with ToColor for the editor, and an edited
            // color is converted back with ToOfmColor when saved.
            var selectedColor = curveViewModel.CustomColor.ToColor();
            var lineColorItem = new CompoundColorValueItem(PointColorProperty, curveViewModel.DefaultColor.Color, selectedColor, curveViewModel.IsDefaultColor)
            {
                SaveCustomValue = (c) => { curveViewModel.CustomColor = c.ToOfmColor(); },
                SaveDefaultFlag = (c) =>
                {
                    // A single flag drives both IsDefaultColor and IsDefaultLine, so the two
                    // always change together.
                    curveViewModel.IsDefaultColor = c;
                    curveViewModel.IsDefaultLine = c;
                }
            };
            groupItem.Properties.Add(lineColorItem);

            return groupItem;

        }


        protected GroupItem CreateDataLabelGroup(CurveViewModel curveViewModel, string seriesType)
        {
            var parentGroup = new GroupItem(DataLabelGroup, "BarLabel");

            // For non-Bar series, a "Use Dynamic Labels" option bound to the parent's SpaceLabels
            // is inserted right after the "Show" text box item.
            foreach (var item in Charts.Common.InspectorGadgets.PropertyHelper.CreateTextBoxItems(curveViewModel.SeriesLabel, "Show"))
            {
                parentGroup.Properties.Add(item);
                if (item.PropertyName == "Show" && seriesType != OfmCategoryChartTypeEnum.Bar.ToString())
                {
                    var dynamicLabelsOption = Charts.Common.InspectorGadgets.PropertyHelper.CreateYesNoList("Use Dynamic Labels", curveViewModel.Parent.SpaceLabels);
                    dynamicLabelsOption.Save = s => curveViewModel.Parent.SpaceLabels = ValueConverters.ToBoolean(s);
                    parentGroup.Properties.Add(dynamicLabelsOption);
                }

            }

            var colorItem = new CompoundColorValueItem("Font Color", curveViewModel.DefaultSeriesLabelColor, curveViewModel.CustomSeriesLabelColor,
                curveViewModel.IsDefaultSeriesLabelColor)
            {
                SaveCustomValue = (c) => { curveViewModel.CustomSeriesLabelColor = c; },
                SaveDefaultFlag = (b) => { curveViewModel.IsDefaultSeriesLabelColor = b; },
            };
            parentGroup.Properties.Add(colorItem);

            // Only Bar series get the label position choice.
            if (seriesType == OfmCategoryChartTypeEnum.Bar.ToString())
            {
                var group = CreatePositionList(curveViewModel.LabelPosition, PresentationStyle.ComboBoxReadonly);
                group.Save = s => curveViewModel.LabelPosition = s;
                parentGroup.Properties.Add(group);
            }

            return parentGroup;
        }

        public static ValueItemWithSelectionList CreatePositionList(string selectedScaleType, PresentationStyle style)
        {
            // Only two positions are offered, Inside and Top, stored as their enum names.
            var scaleEntries = new List<string> {PlotIndicatorPosition.Inside.ToString(), PlotIndicatorPosition.Top.ToString()};
            var scaleItem = new ValueItemWithSelectionList("Position", selectedScaleType, scaleEntries, style);
            return scaleItem;
        }

        protected override void Closing()
        {
            base.Closing();
            // Only the container is cleared; CurrentBarCurveViewModel keeps its value, but
            // RecreateStyleGroup now returns null.
            CurrentContainerViewModel = null;
        }

        internal override GroupItem RecreateStyleGroup()
        {

            // Returns null before any curve has been inspected and after Closing.
            if (CurrentContainerViewModel == null)
            {
                return null;
            }

            return CreateStyleGroup(CurrentBarCurveViewModel);
        }

    }
}
