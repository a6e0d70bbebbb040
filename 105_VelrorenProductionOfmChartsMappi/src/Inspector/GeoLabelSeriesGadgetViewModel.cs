/*
 * Builds the property-grid groups for a picked geo label series: a label group of yes/no toggles
 * and text settings, the series' own location group, and one group for each distinct named
 * variable. After building them it keeps the picked series and listens to its PropertyChanged, so
 * a change to "SplitByCategory" rebuilds the label group and swaps it in through ReplaceGroup.
 * Closing clears the stored series, which also detaches that listener. RecreateStyleGroup rebuilds
 * the label group from the stored series, so it depends on AddCustomItemsCore having run first and
 * Closing not yet having run.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    public class GeoLabelSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        private GeoLabelSeriesViewModel currentGeoLabelSeriesViewModelBackingField;

        /// <summary>
        /// The setter moves the PropertyChanged subscription from the old series to the new one, so
        /// at most one series can trigger rebuilds at a time; assigning null only detaches.
        /// </summary>
        internal GeoLabelSeriesViewModel CurrentGeoLabelSeriesViewModel
        {
            get { return currentGeoLabelSeriesViewModelBackingField; }
            set 
            {
                if (currentGeoLabelSeriesViewModelBackingField != null)
                {
                    currentGeoLabelSeriesViewModelBackingField.PropertyChanged -= CurrentGeoLabelSeriesViewModelBackingFieldOnPropertyChanged;
                }

                currentGeoLabelSeriesViewModelBackingField = value;

                if (currentGeoLabelSeriesViewModelBackingField != null)
                {
                    currentGeoLabelSeriesViewModelBackingField.PropertyChanged += CurrentGeoLabelSeriesViewModelBackingFieldOnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Only a "SplitByCategory" change matters here; the label group is rebuilt from the stored
        /// series and passed to ReplaceGroup, and every other property change is ignored.
        /// </summary>
        private void CurrentGeoLabelSeriesViewModelBackingFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SplitByCategory")
            {
                ReplaceGroup(CreateLabelGroup(CurrentGeoLabelSeriesViewModel));
            }
        }

        /// <summary>
        /// Indicates that this class can provide a list of properties to be shown in a property grid
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            // The `as` cast yields null for a null pickInfo, a null PickedObject or any other
            // type, so each of those cases returns false.
            return pickInfo?.PickedObject as GeoLabelSeriesViewModel != null;
        }

        /// <summary>
        /// Indicates that this class can provide a list of properties to be shown in a property grid
        /// </summary>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }


        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // This is a direct cast, so it assumes IsApplicable already passed; a different picked
            // type would throw InvalidCastException.
            GeoLabelSeriesViewModel viewModel = (GeoLabelSeriesViewModel)pickInfo.PickedObject;

            GroupItem labelGroup = CreateLabelGroup(viewModel);
            labelGroup.IsOpen = true;
            allItems.Add(labelGroup);

            GroupItem locationGroup = viewModel.CreateLocationGroup();
            locationGroup.IsOpen = true;
            allItems.Add(locationGroup);

            // A variable is skipped when VariableHelper.IsNone reports its name as none or when no
            // group comes back for it.
            foreach (ContainerVariableViewModel containerVariableViewModel in viewModel.GetUniqueVariables())
            {
                if (!VariableHelper.IsNone(containerVariableViewModel.VariableName))
                {
                    GroupItem variableGroup = CreateEnhancedVariableGroup(viewModel, containerVariableViewModel,
                                                                          containerVariableViewModel.VariableName,
                                                                          true, "", true);
                    if (variableGroup != null)
                    {
                        // A group whose PropertyName already appears among the items is not added
                        // again, so the first group wins; each check scans the whole list.
                        if (allItems.All(x => x.PropertyName != variableGroup.PropertyName))
                        {
                            allItems.Add(variableGroup);
                        }
                    }
                }
            }

            // The series is stored only after all groups exist, so the SplitByCategory listener
            // starts once the grid items are in place.
            CurrentGeoLabelSeriesViewModel = viewModel;
        }


        private GroupItem CreateLabelGroup(GeoLabelSeriesViewModel viewModel)
        {
            // Each Save callback turns the chosen list string into a bool with ToBoolean and
            // writes it straight onto the series.
            GroupItem groupItem = new GroupItem("Label", "GeoLabelLabel");

            ValueItemWithSelectionList splitOverlapsItem = PropertyHelper.CreateYesNoList("Split Overlaps", viewModel.SplitOverlaps);
            splitOverlapsItem.Save = s => viewModel.SplitOverlaps = s.ToBoolean();
            groupItem.Properties.Add(splitOverlapsItem);

            ValueItemWithSelectionList spaceLabelsItem = PropertyHelper.CreateYesNoList("Use Dynamic Labels", viewModel.SpaceLabels);
            spaceLabelsItem.Save = s => viewModel.SpaceLabels = s.ToBoolean();
            groupItem.Properties.Add(spaceLabelsItem);

            ValueItemWithSelectionList showNaNValuesItem = PropertyHelper.CreateYesNoList("Show Text for Undefined Values", viewModel.ShowNaNValues);
            showNaNValuesItem.Save = s => viewModel.ShowNaNValues = s.ToBoolean();
            groupItem.Properties.Add(showNaNValuesItem);

            ValueItemWithSelectionList showZeroValuesItem = PropertyHelper.CreateYesNoList("Show Text for Zero Values", viewModel.ShowZeroValues);
            showZeroValuesItem.Save = s => viewModel.ShowZeroValues = s.ToBoolean();
            groupItem.Properties.Add(showZeroValuesItem);

            // The text items get a size range of 2 to 48; ColorValueItem entries are then dropped,
            // so this group offers no color editor.
            IEnumerable<BaseItem> textBoxItems = PropertyHelper.CreateTextBoxItems(viewModel.Label, null, true, 2d, 48d);
            
            foreach (BaseItem item in textBoxItems)
            {
                if (!(item is ColorValueItem))
                {
                    groupItem.Properties.Add(item);
                }
            }
            
            return groupItem;
        }

        /// <summary>
        /// Setting the property to null unsubscribes from the series, so a closed gadget no longer
        /// rebuilds its label group.
        /// </summary>
        protected override void Closing()
        {
            base.Closing();
            CurrentGeoLabelSeriesViewModel = null;
        }

        /// <summary>
        /// This reads the series stored by AddCustomItemsCore, so it needs one to be stored and not
        /// yet cleared by Closing.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateLabelGroup(CurrentGeoLabelSeriesViewModel);
        }
    }
}
