/*
 * Builds the inspector property groups for a scatter chart area when the picked object is a
 * BubblePlotViewModel. IsApplicableCoreExt defers to the static IsApplicable test.
 * AddCustomItemsCore then appends groups to allItems in a fixed order: title, subtitle, style,
 * cross hair and fit curves. Each property item is seeded with the current value from a view
 * model, and its Save delegate writes edits straight back to that same model. Because of this,
 * every item keeps a reference to the model it was built from.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.ScatterChart.ViewModels;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.ScatterChart.InspectorGadgets
{
    public class ScatterChartAreaGadgetViewModel : ChartAreaGadgetViewModel
    {
        /// <summary>
        /// Display names for the groups and properties in this gadget. The same strings appear as
        /// the item labels in the inspector.
        /// </summary>
        private const string CrossHairGroup = "Cross Hair";
        private const string ThicknessProperty = "Thickness";
        private const string CrossHairVisibilityProperty = "Show Cross Hair";
        private const string XValueProperty = "X Value";
        private const string YValueProperty = "Y Value";
        private const string CrossHairColorProperty = "Cross Hair Color";
        private const string FitCurvesGroup = "Fit Curves";
        private const string FitCurvesVisibilityProperty = "Show Fit Curves";

        /// <summary>
        /// Returns false for a null pickInfo, through the null-conditional, and for any picked
        /// object that is not a BubblePlotViewModel.
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is BubblePlotViewModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // The as cast means any other picked type adds nothing rather than throwing.
            var viewModel = pickInfo.PickedObject as BubblePlotViewModel;

            if (viewModel == null)
            {
                return;
            }

            allItems.Add(CreateTitleGroup(viewModel));
            allItems.Add(CreateSubTitleGroup(viewModel));

            GroupItem styleGroup = CreateStyleGroup(viewModel);
            allItems.Add(styleGroup);

            // The overload is chosen by argument type. The CrossHairViewModel argument builds the
            // cross hair group, and the BubblePlotViewModel argument builds the fit curves group.
            allItems.Add(CreateCrossHairGroup(viewModel.CrossHairViewModel));
            allItems.Add(CreateCrossHairGroup(viewModel));
        }

        /// <summary>
        /// Builds the "Fit Curves" group with one yes/no item, bound to IsFitCurvesVisible on the
        /// plot's Y axis view model.
        /// </summary>
        private GroupItem CreateCrossHairGroup(BubblePlotViewModel vm)
        {
            GroupItem crossHairGroup = new GroupItem(FitCurvesGroup, "ScatterFitCurves");

            var fitCurveVisibility = PropertyHelper.CreateYesNoList(FitCurvesVisibilityProperty, vm.YAxisViewModel.IsFitCurvesVisible);
            // The chosen yes/no string is turned into a bool with ToBoolean before it is stored.
            fitCurveVisibility.Save = s => vm.YAxisViewModel.IsFitCurvesVisible = s.ToBoolean();
            crossHairGroup.Properties.Add(fitCurveVisibility);

            return crossHairGroup;
        }

        /// <summary>
        /// Builds the cross hair group: visibility, X and Y position, thickness and colour, each
        /// writing back to the same CrossHairViewModel.
        /// </summary>
        private GroupItem CreateCrossHairGroup(CrossHairViewModel crossHair)
        {
            GroupItem crossHairGroup = new GroupItem(CrossHairGroup, "ScatterCrosshair");

            var crossHairVisibility = PropertyHelper.CreateYesNoList(CrossHairVisibilityProperty, crossHair.IsVisible);
            crossHairVisibility.Save = s => crossHair.IsVisible = s.ToBoolean();
            crossHairGroup.Properties.Add(crossHairVisibility);

            // Each position is a compound value: a default, a custom value, and an IsDefault flag
            // choosing between them. The two save delegates write the custom number and the flag
            // separately, so switching back to default keeps the last custom value.
            var xValue = new CompoundValues<double>(crossHair.XValue.DefaultValue, crossHair.XValue.CustomValue, crossHair.XValue.IsDefault);
            var xValueInspectorItem = new CompoundValueItem<double>(XValueProperty, xValue)
            {
                SaveCustomValue = d => crossHair.XValue.CustomValue = d,
                SaveDefault = b => crossHair.XValue.IsDefault = b
            };
            crossHairGroup.Properties.Add(xValueInspectorItem);

            // The Y position mirrors the X one, using the YValue parts of the cross hair.
            var yValue = new CompoundValues<double>(crossHair.YValue.DefaultValue, crossHair.YValue.CustomValue, crossHair.YValue.IsDefault);
            var yValueInspectorItem = new CompoundValueItem<double>(YValueProperty, yValue)
            {
                SaveCustomValue = d => crossHair.YValue.CustomValue = d,
                SaveDefault = b => crossHair.YValue.IsDefault = b
            };
            crossHairGroup.Properties.Add(yValueInspectorItem);

            // The thickness editor limits the value to the range 1 to 10.
            var thicknessItem = new ValueItemWithRange<double>(ThicknessProperty, crossHair.Thickness, 1, 10)
            {
                Save = d => crossHair.Thickness = d
            };
            crossHairGroup.Properties.Add(thicknessItem);

            // The colour item saves the picked colour directly into the cross hair's Color.
            var colorItem = new ColorValueItem(CrossHairColorProperty, crossHair.Color)
            {
                Save = c => crossHair.Color = c
            };
            crossHairGroup.Properties.Add(colorItem);

            return crossHairGroup;
        }
    }
}
