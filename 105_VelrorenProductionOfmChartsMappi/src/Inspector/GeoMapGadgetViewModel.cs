/*
 * Builds the inspector's property groups for a picked map: editor, scale grid, scale legend and
 * cross hair, in that order. After the groups are built, the picked map becomes the current map,
 * and the property setter moves the PropertyChanged subscription from the old map to the new one.
 * When the map reports a change to LabelDisplay, UseGeoMap, IsLegendVisible or IsVisible, the
 * handler asks the inspector service to refresh the active gadget. The rebuilt groups then show
 * items that depend on those values, such as the fill color and display type items that depend on
 * UseGeoMap. The legend item is kept in a field so that turning the cross hair on can also switch
 * the legend selection to Yes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using static Velroren.Production.Ofm.Common.OfmServices;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    public class GeoMapGadgetViewModel : BaseCurveGadgetViewModel
    {
        #region Private Members

        private MappingViewModel currentMappingViewModelBackingField;
        private ValueItemWithSelectionList legendProperty;

        #endregion

        #region Properties

        /// <summary>
        /// Assigning this property always detaches the handler from the old map before attaching it
        /// to the new one. Reassigning the same map therefore still leaves one handler, and
        /// assigning null only detaches.
        /// </summary>
        private MappingViewModel CurrentMappingViewModel
        {
            get { return currentMappingViewModelBackingField; }
            set
            {
                if (null != currentMappingViewModelBackingField)
                    currentMappingViewModelBackingField.PropertyChanged -= CurrentMappingViewModelBackingFieldOnPropertyChanged;

                currentMappingViewModelBackingField = value;

                if (null != currentMappingViewModelBackingField)
                    currentMappingViewModelBackingField.PropertyChanged += CurrentMappingViewModelBackingFieldOnPropertyChanged;
            }
        }

        /// <summary>
        /// Each of the four watched properties triggers the same refresh, so the groups are rebuilt
        /// from the map's new values.
        /// </summary>
        private void CurrentMappingViewModelBackingFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(MappingViewModel.LabelDisplay))
            {
                Velroren.Production.Ofm.Common.OfmServices.SpectorService.RefreshActiveGadget();
            }

            if (e.PropertyName == nameof(MappingViewModel.UseGeoMap))
            {
                Velroren.Production.Ofm.Common.OfmServices.SpectorService.RefreshActiveGadget();
            }

            if (e.PropertyName == nameof(MappingViewModel.IsLegendVisible))
            {
                Velroren.Production.Ofm.Common.OfmServices.SpectorService.RefreshActiveGadget();
            }
            if (e.PropertyName == nameof(MappingViewModel.IsVisible))
            {
                Velroren.Production.Ofm.Common.OfmServices.SpectorService.RefreshActiveGadget();
            }
        }
        #endregion
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is MappingViewModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            var viewModel = (MappingViewModel)pickInfo.PickedObject;

            allItems.Add(CreateEditorGroup(viewModel));
            allItems.Add(CreateStyleGroup(viewModel));
            allItems.Add(CreateLegendGroup(viewModel));
            allItems.Add(CreateCrossHairGroup(viewModel));

            // Assigned after the groups are built, which makes this map the one whose changes
            // refresh the gadget.
            CurrentMappingViewModel = viewModel;
        }

        /// <summary>
        /// These two strings serve both as the dropdown entries and as the values the converters
        /// compare against, so they must stay identical.
        /// </summary>
        private string oneSection => "One";
        private string allSections => "All";

        private GroupItem CreateEditorGroup(MappingViewModel viewModel)
        {
            var group = new GroupItem("Editor", "GeoMapEditor") { IsOpen = true };
            var selectionItems = new List<string> { oneSection, allSections };
            var displayTypeLine = new ValueItemWithSelectionList("Sections Open", BoolToLayersOpen(viewModel.OnlyOpenOneLayer),
                selectionItems, PresentationStyle.Dropdown)
            {
                Save = d => viewModel.OnlyOpenOneLayer = LayersOpenToBool(d)
            };
            group.Properties.Add(displayTypeLine);
            return group;
        }

        /// <summary>
        /// Example: true gives "One" and false gives "All".
        /// </summary>
        private string BoolToLayersOpen(bool onlyOne)
        {
            if (onlyOne)
                return oneSection;
            return allSections;
        }

        private bool LayersOpenToBool(string name)
        {
            // Only an exact "One" gives true; "All" or any other text means all sections open.
            return name == oneSection;
        }

        private GroupItem CreateStyleGroup(MappingViewModel viewModel)
        {
            var group = new GroupItem("Scale Grid", "GeoMapGrid") { IsOpen = true };

            // The latitude/longitude choice is offered only when the map reports it can use
            // geographic mode.
            if (viewModel.CanUseGeoMap)
            {
                var latLongSelection = PropertyHelper.CreateYesNoList("Use Latitude/Longitude", viewModel.UseGeoMap);
                latLongSelection.Save = s => { viewModel.UseGeoMap = ValueConverters.ToBoolean(s); };
                group.Properties.Add(latLongSelection);
            }

            var gridVisibleProperty = PropertyHelper.CreateYesNoList("Show Grid", viewModel.IsScaleGridVisible);
            gridVisibleProperty.Save = s => { viewModel.IsScaleGridVisible = ValueConverters.ToBoolean(s); };
            group.Properties.Add(gridVisibleProperty);

            // The length and area unit lists are offered only when the map has an input unit; each
            // list starts from the map's current display unit.
            if (! string.IsNullOrEmpty(viewModel.InputUnit))
            {
                var displayUnits = new List<string>
                    {
                        "km",
                        "m",
                        "ft",
                        "yd",
                        "mi",
                        "nmi"
                    };
                var displayUnit = new ValueItemWithSelectionList("Map Length Units", viewModel.DisplayLengthUnit, displayUnits, PresentationStyle.TextBoxDropDown)
                {
                    Save = s => viewModel.DisplayLengthUnit = s
                };
                group.Properties.Add(displayUnit);
            }

            if (!string.IsNullOrEmpty(viewModel.InputUnit))
            {
                var displayUnits = new List<string>
                    {
                        "ac",
                        "ha",
                        "km2",
                        "m2",
                        "ft2",
                        "yd2",
                        "mi2",
                        "nmi2",
                    };
                var displayUnit = new ValueItemWithSelectionList("Map Area Units", viewModel.DisplayAreaUnit, displayUnits, PresentationStyle.TextBoxDropDown)
                {
                    Save = s => viewModel.DisplayAreaUnit = s
                };
                group.Properties.Add(displayUnit);
            }

            // The fill color item appears only outside geographic mode; a UseGeoMap change
            // refreshes the gadget, so this item comes and goes.
            if (!viewModel.UseGeoMap)
            {
                var chartFillColorItems = new ColorValueItem("Chart Fill Color", viewModel.Frame.FillColor.Color)
                {
                    Save = c => viewModel.Frame.FillColor = new SolidColorBrush(c)
                };
                group.Properties.Add(chartFillColorItems);
            }

            return group;
        }

        private GroupItem CreateLegendGroup(MappingViewModel viewModel)
        {
            var group = new GroupItem("Scale Legend", "GeoMapScale") { IsOpen = true };

            // Stored in a field because the cross hair group's Save writes to it later.
            legendProperty = PropertyHelper.CreateYesNoList("Show Legend", viewModel.CrossHairViewModel.IsLegendVisible);
            legendProperty.Save = s => { viewModel.CrossHairViewModel.IsLegendVisible = ValueConverters.ToBoolean(s); };
            group.Properties.Add(legendProperty);

            // The label display type choice is added only in geographic mode.
            if (viewModel.UseGeoMap)
            {
                var display = CreateDisplayTypeSelectionList(viewModel, PresentationStyle.Dropdown);
                group.Properties.Add(display);
            }

            return group;
        }

        private GroupItem CreateCrossHairGroup(MappingViewModel viewModel)
        {
            var group = new GroupItem("Cross Hair", "GeoMapCrosshair") { IsOpen = true };

            var visibleProperty = PropertyHelper.CreateYesNoList("Show Cross Hair", viewModel.CrossHairViewModel.IsVisible);
            visibleProperty.Save = s =>
            {
                viewModel.CrossHairViewModel.IsVisible = ValueConverters.ToBoolean(s);
                // Turning the cross hair on also sets the legend item's selection to "Yes", the
                // value the yes/no list uses. Turning it off leaves the legend item unchanged.
                if (viewModel.CrossHairViewModel.IsVisible && null != legendProperty)
                    legendProperty.SelectedPropertyValue = "Yes";
            };
            group.Properties.Add(visibleProperty);

            // Thickness is limited to 1 to 10.
            var thicknessProperty = new ValueItemWithRange<double>("Thickness", viewModel.CrossHairViewModel.Thickness, 1, 10, true)
            {
                Save = d => { viewModel.CrossHairViewModel.Thickness = d; }
            };
            group.Properties.Add(thicknessProperty);

            // A cross hair with no brush is shown as black; saving always stores a new solid
            // brush.
            var color = viewModel.CrossHairViewModel.Color?.Color ?? Colors.Black;
            var crossHairColor = new ColorValueItem("Cross Hair Color", color)
            {
                Save = c =>
                {
                    viewModel.CrossHairViewModel.Color = new SolidColorBrush(c);
                }
            };
            group.Properties.Add(crossHairColor);

            return group;
        }

        /// <summary>
        /// The list holds Decimal and Degrees as enum names. The selected text is parsed back to
        /// GeoLabelDisplay, with Degrees given to ParseEnum as its default.
        /// </summary>
        public ValueItemWithSelectionList CreateDisplayTypeSelectionList(MappingViewModel viewModel, PresentationStyle style)
        {
            var displayTypeItems = new List<string> { GeoLabelDisplay.Decimal.ToString(), GeoLabelDisplay.Degrees.ToString() };
            return new ValueItemWithSelectionList("Display Type", viewModel.LabelDisplay.ToString(), displayTypeItems, style)
            {
                Save = d => viewModel.LabelDisplay = d.ParseEnum(GeoLabelDisplay.Degrees)
            };
        }

        /// <summary>
        /// Detaches before the base closes. Setting the property to null afterwards clears the
        /// current map.
        /// </summary>
        protected override void Closing()
        {
            if (null != currentMappingViewModelBackingField)
                currentMappingViewModelBackingField.PropertyChanged -= CurrentMappingViewModelBackingFieldOnPropertyChanged;

            base.Closing();
            CurrentMappingViewModel = null;
        }

        /// <summary>
        /// Rebuilds the Scale Grid group from the map set by the last AddCustomItemsCore.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateStyleGroup(CurrentMappingViewModel);
        }
    }
}
