namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    using System.Collections.Generic;
    using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
    using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Inspection.ViewModels;
    using Velroren.Production.Ofm.Common.Series;

    /// <summary>
    /// Implements an inspector for a Deviation Series
    /// </summary>
    public class GeoDeviationSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {

        /// <summary>
        /// Stored for RecreateStyleGroup and cleared in Closing.
        /// </summary>
        internal GeoDeviationSeriesViewModel CurrentGeoDeviationSeriesViewModel { get; set; }
        /// <summary>
        /// Method to check if the pick info is supported by this inspector.
        /// </summary>
        /// <param name="pickInfo"> Pick Info. </param>
        /// <returns> True if supported. </returns>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is GeoDeviationSeriesViewModel;
        }

        /// <summary>
        /// Method to check if the given group descriptor is applicable.
        /// </summary>
        /// <param name="pickInfo"> Group descriptor. </param>
        /// <returns> True if applicable. </returns>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        /// <summary>
        /// Add Custom Items to the list given the entity being displayed.
        /// </summary>
        /// <param name="allItems"> All the group items. </param>
        /// <param name="pickInfo"> Pick Info. </param>
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {

            // The cast is valid only because IsApplicable has already confirmed the picked object
            // type.
            var viewModel = (GeoDeviationSeriesViewModel)pickInfo.PickedObject;

            allItems.Add(CreateListStyleGroup(viewModel));
            CurrentGeoDeviationSeriesViewModel = viewModel;
        }

        private GroupItem CreateListStyleGroup(GeoDeviationSeriesViewModel viewModel)
        {
            var gridGroup = new GroupItem("Line", "GeoDeviationLine") { IsOpen = true };
            gridGroup.Properties.Add(this.CreateDefaultCustomList(viewModel, PresentationStyle.Default));

            // A fixed line colour is offered only when neither a variable nor an entity drives the
            // colour.
            if (!viewModel.DimensionsViewModel.IsColorByVariableEnabled && !viewModel.DimensionsViewModel.IsColorByEntityEnabled)
            {
                var hiddencolorItem = new HiddenCompoundColorValueItem("Line Color", viewModel.LineColor);
                // The current colour is added to the recent colours so it can still be picked from
                // the hidden colour editor.
                hiddencolorItem.RecentColors.Add(viewModel.LineColor.Color);
                gridGroup.Properties.Add(hiddencolorItem);

            }

            // When line width comes from a variable there is no fixed thickness, so the row is
            // left out. The range is 1 to 19.
            if (!viewModel.DimensionsViewModel.IsSizeByVariableEnabled)
            {
                // No Save delegate is set, so this item works on the LineThickness object that was
                // passed in rather than on a copy.
                gridGroup.Properties.Add(new ValueItemWithRange<int>(
                  "Line Thickness",
                  viewModel.LineThickness,
                  1,
                  19));

            }

            gridGroup.Properties.Add(new LineTypeValueItem(
                  "Line Type",
                  viewModel.LineType));

            return gridGroup;
        }

        /// <summary>
        /// Creates Custom List.
        /// </summary>
        /// <param name="viewModel"> View model. </param>
        /// <param name="style"> Style. </param>
        /// <returns> Returns the value item. </returns>
        public ValueItemWithSelectionList CreateDefaultCustomList(GeoDeviationSeriesViewModel viewModel, PresentationStyle style)
        {
            var listValues = new List<string> { "Default", "Custom" };
            // Any value other than "Default" is treated as Custom, both here and in Save.
            var selected = viewModel.IsDefaultGridStyle ? "Default" : "Custom";
            return new ValueItemWithSelectionList(
              "Style Type",
              selected,
              listValues,
              style)
            {
                Save = x =>
                {
                    // Switching the style type also sets the default flags on colour, type and
                    // thickness, so a change from Custom back to Default drops all three custom
                    // values at once.
                    viewModel.IsDefaultGridStyle = x == "Default";

                    viewModel.LineColor.IsDefaultColor = viewModel.IsDefaultGridStyle;
                    viewModel.LineType.IsDefaultValue = viewModel.IsDefaultGridStyle;
                    viewModel.LineThickness.IsDefaultValue = viewModel.IsDefaultGridStyle;
                }
            };
        }
        /// <summary>
        /// Handles closing of gadget
        /// </summary>
        protected override void Closing()
        {
            base.Closing();
            this.CurrentGeoDeviationSeriesViewModel = null;
        }

        /// <summary>
        /// Builds only the Line group, not the whole inspector.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateListStyleGroup(this.CurrentGeoDeviationSeriesViewModel);
        }
    }

    /// <summary>
    /// Implements an inspector for a Scale Series
    /// </summary>
    public class GeoScaleSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        public GeoScaleSeriesViewModel CurrentGeoScaleSeriesViewModel { get; set; }

        /// <summary>
        /// Method to check if the pick info is supported by this inspector.
        /// </summary>
        /// <param name="pickInfo"> Pick Info. </param>
        /// <returns> True if supported. </returns>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is GeoScaleSeriesViewModel;
        }

        /// <summary>
        /// Method to check if the given group descriptor is applicable.
        /// </summary>
        /// <param name="pickInfo"> Group descriptor. </param>
        /// <returns> True if applicable. </returns>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        /// <summary>
        /// Add Custom Items to the list given the entity being displayed.
        /// </summary>
        /// <param name="allItems"> All the group items. </param>
        /// <param name="pickInfo"> Pick Info. </param>
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            var viewModel = (GeoScaleSeriesViewModel)pickInfo.PickedObject;

            // The Grid group is added before the Label group, which sets their order in the
            // inspector.
            allItems.Add(CreateListStyleGroup(viewModel));
            allItems.Add(CreateLabelGroup(viewModel));
            this.CurrentGeoScaleSeriesViewModel = viewModel;
        }

        private GroupItem CreateLabelGroup(GeoScaleSeriesViewModel viewModel)
        {
            var labelGroup = new GroupItem("Label", "GeoScaleLabel") { IsOpen = true };

            // With no mapping view model this returns true, but CreateDisplayTypeSelectionList
            // then returns null, so the display type row is still skipped.
            if (UseGeoMap(viewModel))
            {
                var mappingViewModelLabelDisplayTypeSelectionList = this.CreateDisplayTypeSelectionList(viewModel, PresentationStyle.Default);
                if (mappingViewModelLabelDisplayTypeSelectionList != null)
                {
                    labelGroup.Properties.Add(mappingViewModelLabelDisplayTypeSelectionList);
                }
            }

            // The font size for the label is limited to 2 to 48.
            var textBoxDisplayedItems = PropertyHelper.CreateTextBoxItems(
              viewModel.ScaleLabel,
              "Show",
              false,
              2.0,
              48.0);
            foreach (var displayedItem in textBoxDisplayedItems)
            {
                labelGroup.Properties.Add(displayedItem);
            }

            labelGroup.Properties.Add(new ColorValueItem("Font Color", viewModel.ScaleLabel.Font.Color.ToColor()) { Save = c => viewModel.ScaleLabel.Font.Color = c.ToOfmColor() });
            return labelGroup;
        }

        /// <summary>
        /// A missing mapping view model counts as a geographic map.
        /// </summary>
        private bool UseGeoMap(GeoScaleSeriesViewModel viewModel)
        {
            if (viewModel.MappingViewModel == null)
            {
                return true;
            }

            return viewModel.MappingViewModel.UseGeoMap;
        }

        private GroupItem CreateListStyleGroup(GeoScaleSeriesViewModel viewModel)
        {
            var gridGroup = new GroupItem("Grid", "GeoScaleGrid")
            {
                IsOpen = true,
                Properties = { this.CreateDefaultCustomList(viewModel, PresentationStyle.Default) }
            };

            // Unlike the deviation inspector, the grid colour row is always shown, because grid
            // lines are not coloured by a variable or entity.
            var hiddencolorItem = new HiddenCompoundColorValueItem("Line Color", viewModel.LineColor);
            hiddencolorItem.RecentColors.Add(viewModel.LineColor.Color);
            gridGroup.Properties.Add(hiddencolorItem);

            gridGroup.Properties.Add(new LineTypeValueItem(
                "Line Type",
                viewModel.LineType));

            gridGroup.Properties.Add(new ValueItemWithRange<int>(
                "Line Thickness",
                viewModel.LineThickness,
                1,
                19));
            return gridGroup;
        }

        /// <summary>
        /// Creates Display Type Selection List.
        /// </summary>
        /// <param name="viewModel"> View model. </param>
        /// <param name="style"> Style. </param>
        /// <returns> Returns the value item. </returns>
        public ValueItemWithSelectionList CreateDisplayTypeSelectionList(GeoScaleSeriesViewModel viewModel, PresentationStyle style)
        {
            // The label display setting lives on the mapping view model, so there is nothing to
            // edit without one.
            if (viewModel.MappingViewModel == null)
            {
                return null;
            }

            var listValues = new List<string> { "Decimal", "Degrees" };

            return new ValueItemWithSelectionList(
                "Label Display Type",
                viewModel.MappingViewModel.LabelDisplay.ToString(),
                listValues,
                style)
            {
                Save = x =>
                {
                    // A string that does not parse falls back to Degrees.
                    viewModel.MappingViewModel.LabelDisplay = x.ParseEnum(GeoLabelDisplay.Degrees);
                }
            };
        }

        /// <summary>
        /// Creates Custom List.
        /// </summary>
        /// <param name="viewModel"> View model. </param>
        /// <param name="style"> Style. </param>
        /// <returns> Returns the value item. </returns>
        public ValueItemWithSelectionList CreateDefaultCustomList(GeoScaleSeriesViewModel viewModel, PresentationStyle style)
        {
            var listValues = new List<string> { "Default", "Custom" };
            var selected = viewModel.IsDefaultGridStyle ? "Default" : "Custom";
            return new ValueItemWithSelectionList(
                "Style Type",
                selected,
                listValues,
                style)
            {
                Save = x =>
                {
                    // Same rule as the deviation inspector: setting Default resets the colour,
                    // line type and thickness flags together.
                    viewModel.IsDefaultGridStyle = x == "Default";

                    viewModel.LineColor.IsDefaultColor = viewModel.IsDefaultGridStyle;
                    viewModel.LineType.IsDefaultValue = viewModel.IsDefaultGridStyle;
                    viewModel.LineThickness.IsDefaultValue = viewModel.IsDefaultGridStyle;
                }
            };
        }

        /// <summary>
        /// Handles closing of gadget
        /// </summary>
        protected override void Closing()
        {
            base.Closing();
            this.CurrentGeoScaleSeriesViewModel = null;
        }

        /// <summary>
        /// Only the Grid group is rebuilt; the Label group is left unchanged.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateListStyleGroup(this.CurrentGeoScaleSeriesViewModel);
        }
    }
}
