/*
 * Builds the inspector groups for a picked chart legend. These are a Style group of colors and
 * yes/no toggles, a Text group that chooses how variable titles are named, and a font group.
 * AddCustomItemsCore adds the three groups in that order, and only when the pick is a
 * LegendViewModel. Each item's Save delegate writes the edited value back into the legend view
 * model; the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
    public class LegendGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        public static bool IsApplicable(PickInfo pickInfo) => pickInfo?.PickedObject is LegendViewModel;

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            LegendViewModel vm = pickInfo.PickedObject as LegendViewModel;

            if(vm == null) return;

            allItems.Add(CreateStyleGroup(vm));
            allItems.Add(CreateTextGroup(vm));
            allItems.Add(GetFontGroup(vm.LegendFont));
        }

        /// <summary>
        /// Returns the description of every VariableNameType member in declaration order; these
        /// strings are the choices in the Variable Title list.
        /// </summary>
        private List<string> GetCurveTypes()
        {
            List<string> helperList = new List<string>();
            foreach (VariableNameType variable in Enum.GetValues(typeof(VariableNameType)))
            {
                helperList.Add(variable.GetDescription());
            }
            return helperList;
        }

        protected GroupItem CreateTextGroup(LegendViewModel vm)
        {
            GroupItem textGroup = new GroupItem("Text", "LegendText");
            {
                // The current setting is shown by its description, so it must match one of the
                // strings from GetCurveTypes.
                var selectedValue = vm.VariableTitleType.GetDescription();
                var textSelection = new ValueItemWithSelectionList("Variable Title", selectedValue, GetCurveTypes(), PresentationStyle.ComboBox)
                {
                    Save = (s) =>
                    {
                        // The chosen description is turned back into a member name by removing
                        // spaces before parsing, with DisplayName passed as the fallback. A
                        // description therefore has to equal its member name apart from spaces,
                        // for example "Display Name" becomes DisplayName.
                        vm.VariableTitleType = (s.Replace(" ", "")).ParseEnum(VariableNameType.DisplayName);
                    }
                };
                textGroup.Properties.Add(textSelection);
            }

            textGroup.IsOpen = true;
            return textGroup;
        }
        protected GroupItem CreateStyleGroup(LegendViewModel vm)
        {
            GroupItem styleGroup = new GroupItem("Style", "LegendStyle");
            {
                // Each color item carries the default color, the custom color and the flag saying
                // which is used; the custom color and the flag are saved through separate
                // delegates.
                CompoundColorValueItem image = new CompoundColorValueItem("Background Color", vm.DefaultLegendBackground, vm.CustomLegendBackground, vm.IsDefaultLegendBackground)
                {
                    SaveCustomValue = (c) =>
                    {
                        vm.CustomLegendBackground = c;
                    },
                    SaveDefaultFlag = (b) =>
                    {
                        vm.IsDefaultLegendBackground = b;
                    }
                };
                styleGroup.Properties.Add(image);
            }
            {
                CompoundColorValueItem image = new CompoundColorValueItem("Title Color", vm.DefaultLegendTitleColor, vm.CustomLegendTitleColor, vm.IsDefaultLegendTitleColor)
                {
                    SaveCustomValue = (c) =>
                    {
                        vm.CustomLegendTitleColor = c;
                    },
                    SaveDefaultFlag = (b) =>
                    {
                        vm.IsDefaultLegendTitleColor = b;
                    }
                };
                styleGroup.Properties.Add(image);
            }
            {
                CompoundColorValueItem image = new CompoundColorValueItem("Subtitle Color", vm.DefaultLegendSubTitleColor, vm.CustomLegendSubTitleColor, vm.IsDefaultLegendSubTitleColor)
                {
                    SaveCustomValue = (c) =>
                    {
                        vm.CustomLegendSubTitleColor = c;
                    },
                    SaveDefaultFlag = (b) =>
                    {
                        vm.IsDefaultLegendSubTitleColor = b;
                    }
                };
                styleGroup.Properties.Add(image);
            }
            {
                CompoundColorValueItem image = new CompoundColorValueItem("Border Color", vm.DefaultBorderColor, vm.CustomBorderColor, vm.IsDefaultBorderColor)
                {
                    SaveCustomValue = (c) =>
                    {
                        vm.CustomBorderColor = c;
                    },
                    SaveDefaultFlag = (b) =>
                    {
                        vm.IsDefaultBorderColor = b;
                    }
                };
                styleGroup.Properties.Add(image);
            }

            {
                // The yes/no list returns a string, which ValueConverters.ToBoolean converts
                // before it is stored.
                var textSelection = PropertyHelper.CreateYesNoList("Show Titles", vm.ShowTitles, PresentationStyle.ComboBox);
                textSelection.Save = (s) =>
                {
                    vm.ShowTitles = ValueConverters.ToBoolean(s);
                };
                styleGroup.Properties.Add(textSelection);
            }

            {
                var textSelection = PropertyHelper.CreateYesNoList("Show Subtitles", vm.ShowSubTitles, PresentationStyle.ComboBox);
                textSelection.Save = (s) =>
                {
                    vm.ShowSubTitles = ValueConverters.ToBoolean(s);
                };
                styleGroup.Properties.Add(textSelection);
            }

            // "Add Entity Name" is offered only when the legend has a full title to show.
            if (vm.HasFullTitle)
            {
                var textSelection = PropertyHelper.CreateYesNoList("Add Entity Name", vm.ShowFullTitle, PresentationStyle.ComboBox);
                textSelection.Save = (s) =>
                {
                    vm.ShowFullTitle = ValueConverters.ToBoolean(s);
                };
                styleGroup.Properties.Add(textSelection);
            }

            styleGroup.IsOpen = true;
            return styleGroup;
        }

        private GroupItem GetFontGroup(TextBoxViewModel textBoxViewModel)
        {
            GroupItem fontGroup = new GroupItem("Legend Font", "LegendFont");
            // Moves every font item into one open group; GetFontGroup always asks for the color
            // item and uses the default 8 to 48 size range.
            foreach (BaseItem item in CreateTextBoxItems(textBoxViewModel, true))
            {
                fontGroup.Properties.Add(item);
            }
            fontGroup.IsOpen = true;
            return fontGroup;
        }

        /// <summary>
        /// Font sizes are limited to minFontSize..maxFontSize, 8 to 48 unless the caller passes
        /// other limits, and showColor is passed through to CreateFontItems.
        /// </summary>
        public static IList<BaseItem> CreateTextBoxItems(TextBoxViewModel vm, bool showColor,
            double minFontSize = 8.0, double maxFontSize = 48.0)
        {
            List<BaseItem> items = new List<BaseItem>();
            items.AddRange(PropertyHelper.CreateFontItems(vm.Font, showColor, minFontSize, maxFontSize));

            return items;
        }

    }
}
