/*
 * Builds the inspector property groups for a picked scatter series item whose pick carries a
 * BubblePlotViewModel in its extra data. AddCustomItemsCore reads that plot's X variable and Y
 * curve and adds these groups in order: info, variable, style, label and XY-pair. It then stores
 * the curve, the plot and the dimensions. RecreateStyleGroup rebuilds the style group from that
 * stored state, so it yields a group only after a full build and before Closing clears the plot.
 * Edits in the groups are written straight back to the curve or plot view models through Save
 * callbacks.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using GroupItem = Velroren.Production.Ofm.Common.Inspection.ViewModels.GroupItem;

namespace Velroren.Production.Ofm.Charts.ScatterChart.InspectorGadgets
{
    public class ScatterChartCurveGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// Display names of the three style properties built in CreateStyleGroup.
        /// </summary>
        protected const string PointColorProperty = "Point Color";
        protected const string PointShapeProperty = "Point Shape";
        protected const string PointSizeProperty = "Point Size";

        /// <summary>
        /// Key under which the pick's extra data holds the plot. It is the type's simple name, not
        /// its full name.
        /// </summary>
        private static readonly string BubblePlotViewModelTypeName = typeof(BubblePlotViewModel).Name;
        /// <summary>
        /// Overwritten on every call to AddCustomItemsCore, even when that call later returns
        /// early.
        /// </summary>
        protected BubblePlotViewModel bubblePlotViewModel;
        /// <summary>
        /// Shared by all instances and filled on first access through OfmPointTypes.
        /// </summary>
        private static IEnumerable<OfmPointType> _ofmPointTypes;
        /// <summary>
        /// Needs the picked object to be a ScatterSeriesItem and the extra-data entry under the
        /// plot key to be a BubblePlotViewModel. A null pickInfo yields false through the
        /// null-conditional.
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is ScatterSeriesItem && pickInfo.ExtraDataItems.ContainsKey(BubblePlotViewModelTypeName) &&
                   pickInfo.ExtraDataItems[BubblePlotViewModelTypeName] is BubblePlotViewModel;
        }

        /// <summary>
        /// Curve from the last completed build, which RecreateStyleGroup reuses.
        /// </summary>
        private ScatterCurveViewModel currentScatterCurveViewModel { get; set; }

        /// <summary>
        /// Null before the first completed build and after Closing; RecreateStyleGroup checks this
        /// to decide whether it can rebuild.
        /// </summary>
        private BubblePlotViewModel CurrentBubblePlotViewModel
        {
            get;
            set;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // The unchecked cast depends on IsApplicable having already confirmed the entry's
            // type.
            bubblePlotViewModel = (BubblePlotViewModel)pickInfo.ExtraDataItems[BubblePlotViewModelTypeName];
            var xAxis = bubblePlotViewModel.XAxisViewModel;
            // Without an X variable nothing is added, not even the info group, and any state
            // stored by an earlier build stays in place.
            if (xAxis?.VariableViewModel == null)
            {
                return;
            }
            var xBinary = xAxis.VariableViewModel;
            var curve = bubblePlotViewModel.YAxisViewModel.Curve;
            // The curve must have a variable and dimensions, because CreateStyleGroup reads the
            // dimensions without a null check.
            if (xBinary == null || curve == null || curve.VariableViewModel == null || curve.DimensionsViewModel == null)
            {
                return;
            }
            var yBinary = curve.VariableViewModel;

            allItems.Add(CreateInfoGroup(bubblePlotViewModel, xBinary, yBinary, curve.SplitByCategoryName));

            // A variable group is skipped when an item with the same property name is already in
            // the list, so no property name is added twice.
            var variableGroup = CreateEnhancedVariableGroup(bubblePlotViewModel, xBinary, "XVariable", false, " - XAxis");
            if (variableGroup != null && allItems.All(x => x.PropertyName != variableGroup.PropertyName))
            {
                allItems.Add(variableGroup);
            }
            variableGroup = CreateEnhancedVariableGroup(bubblePlotViewModel, yBinary, "YVariable", false, " - YAxis");
            if (variableGroup != null && allItems.All(x => x.PropertyName != variableGroup.PropertyName))
            {
                allItems.Add(variableGroup);
            }

            // Colour-by and size-by variable groups appear only while those dimensions are
            // enabled.
            if (curve.DimensionsViewModel != null && curve.DimensionsViewModel.IsColorByVariableEnabled)
            {
                variableGroup = CreateEnhancedVariableGroup(bubblePlotViewModel, curve.DimensionsViewModel.ColorByVariable, "ColorVariable", false, " - ColorBy");
                if (variableGroup != null && allItems.All(x => x.PropertyName != variableGroup.PropertyName))
                {
                    allItems.Add(variableGroup);
                }
            }
            if (curve.DimensionsViewModel != null && curve.DimensionsViewModel.IsSizeByVariableEnabled)
            {
                variableGroup = CreateEnhancedVariableGroup(bubblePlotViewModel, curve.DimensionsViewModel.SizeByVariable, "SizeVariable", false, " - SizeBy");
                if (variableGroup != null && allItems.All(x => x.PropertyName != variableGroup.PropertyName))
                {
                    allItems.Add(variableGroup);
                }
            }

            allItems.Add(CreateStyleGroup(bubblePlotViewModel, curve, "ScatterStyle"));

            allItems.Add(CreateLabelGroup(bubblePlotViewModel, "ScatterLabel"));

            allItems.Add(CreateXyPairGroup(curve));

            // State is stored only after every group has been added.
            currentScatterCurveViewModel = curve;
            CurrentBubblePlotViewModel = bubblePlotViewModel;
            CurrentDimensionsViewModel = curve.DimensionsViewModel;
        }

        /// <summary>
        /// Lists the axis variable names only for variables that are non-null. The category row is
        /// always added, even with a null name. Each of the three buttons runs one of the plot's
        /// trace methods on the viewModel passed in.
        /// </summary>
        protected GroupItem CreateInfoGroup(BubblePlotViewModel viewModel, ContainerVariableViewModel xVariableViewModel, ContainerVariableViewModel yVariableViewModel, string categoryName)
        {

            var retVal = new GroupItem("Info", "ScatterInfo");
            if (xVariableViewModel != null)
            {
                var item = new BasicValueItem<string>("X Axis Variable", xVariableViewModel.VariableName);
                retVal.Properties.Add(item);
            }
            if (yVariableViewModel != null)
            {
                var item = new BasicValueItem<string>("Y Axis Variable", yVariableViewModel.VariableName);
                retVal.Properties.Add(item);
            }
            var categoryItem = new BasicValueItem<string>("Category", categoryName);
            retVal.Properties.Add(categoryItem);
            var actionItem = new ButtonWithCommand<string>("Turn on Tracelines for highlighted points", "Turn on Tracelines for highlighted points")
            {
                Command = new RelayCommand(i => { viewModel.TraceHighlightedPoints(); })
            };
            retVal.Properties.Add(actionItem);
            actionItem = new ButtonWithCommand<string>("Turn on all Tracelines", "Turn on all Tracelines")
            {
                Command = new RelayCommand(i => { viewModel.TraceAllPoints(); })
            };
            retVal.Properties.Add(actionItem);
            actionItem = new ButtonWithCommand<string>("Turn off all Tracelines", "Turn off all Tracelines")
            {
                Command = new RelayCommand(i => { viewModel.TraceNoPoints(); })
            };
            retVal.Properties.Add(actionItem);
            return retVal;
        }

        /// <summary>
        /// Each control appears only when no dimension drives that attribute. Colour needs both
        /// colour-by-entity and colour-by-variable off, shape needs shape-by-entity off, and size
        /// needs size-by-variable off. The group can therefore come back empty.
        /// </summary>
        private GroupItem CreateStyleGroup(BubblePlotViewModel viewModel, ScatterCurveViewModel curve, string uniqueName)
        {
            var returnGroup = new GroupItem("Style", uniqueName);
            var dimensionsVm = curve.DimensionsViewModel;

            if (!dimensionsVm.IsColorByEntityEnabled && !dimensionsVm.IsColorByVariableEnabled)
            {
                // A missing default or custom brush is shown as black.
                var defaultColor = curve.DefaultMarkerColor?.Color ?? Color.FromRgb(0, 0, 0);
                var customColor = curve.CustomMarkerColor?.Color ?? Color.FromRgb(0, 0, 0);
                var pointColorItem =
                    new CompoundColorValueItem(PointColorProperty, defaultColor, customColor, curve.IsDefaultMarkerColor)
                    {
                        SaveCustomValue = c => { curve.CustomMarkerColor = new SolidColorBrush(c); viewModel.FullRefresh(); },
                        SaveDefaultFlag = c => { curve.IsDefaultMarkerColor = c; viewModel.FullRefresh(); }
                    };
                returnGroup.Properties.Add(pointColorItem);
            }
            if (!dimensionsVm.IsShapeByEntityEnabled)
            {
                var pointTypeItem = new ShapeTypeValueItem(PointShapeProperty, viewModel.PointType, OfmPointTypes)
                {
                    Save = p => { viewModel.PointType = p; }
                };
                returnGroup.Properties.Add(pointTypeItem);
            }
            if (!dimensionsVm.IsSizeByVariableEnabled)
            {
                // Point size edits are bounded to the range 2 to 50.
                var pointSizeItem = new ValueItemWithRange<double>(PointSizeProperty, curve.PointSize, 2, 50)
                {
                    Save = d => { curve.PointSize = d; }
                };
                returnGroup.Properties.Add(pointSizeItem);
            }

            return returnGroup;
        }

        /// <summary>
        /// Flattens every point list of the curve into text pairs formatted with the current UI
        /// culture. A point is skipped when either coordinate is NaN, so (1.5, NaN) is left out. A
        /// null curve list gives an empty pair group.
        /// </summary>
        private GroupItem CreateXyPairGroup(ScatterCurveViewModel curve)
        {
            List<KeyValuePair<string, string>> xyPairList = new List<KeyValuePair<string, string>>();
            if (curve.CurrentCurveList == null)
            {
                return CreateXyPairGroup(xyPairList, "ScatterXyPairs");
            }
            foreach (var list in curve.CurrentCurveList)
            {
                foreach (var point in list)
                {
                    if (!double.IsNaN(point.XValue) && !double.IsNaN(point.YValue))
                    {
                        string xValue = point.XValue.ToString(CultureInfo.CurrentUICulture);
                        string yValue = point.YValue.ToString(CultureInfo.CurrentUICulture);
                        xyPairList.Add(new KeyValuePair<string, string>(xValue, yValue));
                    }
                }
            }
            return CreateXyPairGroup(xyPairList, "ScatterXyPairs");
        }

        /// <summary>
        /// Holds the default shape list with None removed, so the shape picker cannot offer None.
        /// It is built on first access and then reused by every instance.
        /// </summary>
        private static IEnumerable<OfmPointType> OfmPointTypes
        {
            get
            {
                if (_ofmPointTypes == null)
                {
                    var shapes = new List<OfmPointType>(ShapeTypeValueItem.DefaultOfmPointTypes);
                    if (shapes.Contains(OfmPointType.None))
                    {
                        shapes.Remove(OfmPointType.None);
                    }
                    _ofmPointTypes = shapes;
                }
                return _ofmPointTypes;
            }
        }

        /// <summary>
        /// Clearing the plot makes any later RecreateStyleGroup return null.
        /// </summary>
        protected override void Closing()
        {
            base.Closing();
            CurrentBubblePlotViewModel = null;
        }

        /// <summary>
        /// Returns null when no plot is stored, meaning there was no completed build or Closing has
        /// run.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            if (CurrentBubblePlotViewModel == null)
            {
                return null;
            }
            return CreateStyleGroup(CurrentBubblePlotViewModel, currentScatterCurveViewModel, "ScatterStyle");
        }

        /// <summary>
        /// The Yes/No list writes ShowLabels through ToBoolean. The label text-box items are
        /// created with a minimum of 2 and a maximum of 48.
        /// </summary>
        private GroupItem CreateLabelGroup(BubblePlotViewModel viewModel, string uniqueName)
        {
            var labelGroup = new GroupItem("Label", uniqueName);
            var labelVisibilityItem = PropertyHelper.CreateYesNoList("Show Labels", viewModel.ShowLabels, PresentationStyle.Default);
            labelVisibilityItem.Save = s => { viewModel.ShowLabels = s.ToBoolean(); };
            labelGroup.Properties.Add(labelVisibilityItem);
            foreach (var item in PropertyHelper.CreateTextBoxItems(viewModel.Label, minValue: 2, maxValue: 48))
            {
                labelGroup.Properties.Add(item);
            }
            return labelGroup;
        }
    }
}
