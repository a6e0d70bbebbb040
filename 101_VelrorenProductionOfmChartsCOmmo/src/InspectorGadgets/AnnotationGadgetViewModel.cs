/*
 * Supplies inspector property items for a picked annotations view model. IsApplicable checks the
 * pick, and AddCustomItemsCore appends two groups, Style and Display, both set open. Style holds
 * font items and a line color item. Display holds selection lists whose Save callbacks write each
 * choice straight back to the same view model, so the annotations change as the inspector saves
 * its edits.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
    public class AnnotationGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        /// <summary>
        /// This is static so callers can test a pick without an instance. A null pickInfo or a null
        /// picked object both give false.
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is AnnotationsViewModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // Any other picked object leaves allItems unchanged. pickInfo itself must not be null
            // here, because it is dereferenced without the null-conditional operator.
            if (!(pickInfo.PickedObject is AnnotationsViewModel annotationViewModel))
            {
                return;
            }

            // The Style group is added before the Display group, which sets their order in the
            // list.
            allItems.Add(GetStyleGroup(annotationViewModel));
            allItems.Add(GetDisplayGroup(annotationViewModel));
        }

        private GroupItem GetStyleGroup(AnnotationsViewModel vm)
        {
            var styleGroup = new GroupItem("Style", "Style");

            // The font items come first, with color shown and the default 8 to 48 size range, and
            // the line color item follows them.
            var textStyleItems = CreateTextBoxItems(vm.Font, true);
            foreach (var item in textStyleItems)
            {
                styleGroup.Properties.Add(item);
            }

            styleGroup.Properties.Add(new CompoundColorValueItem("Line Color", vm.LineBrush));

            styleGroup.IsOpen = true;
            return styleGroup;
        }

        private GroupItem GetDisplayGroup(AnnotationsViewModel vm)
        {
            var displayGroup  = new GroupItem("Display", "Display");

            // The selected string is stored unchanged in TextType.
            var textList= new List<string> { "Type" , "Comment" ,"None"};
            var textList1 = new ValueItemWithSelectionList("Display Text", vm.TextType, textList, PresentationStyle.Compact)
            {
                Save = s =>
                {
                    vm.TextType = s;
                }
            };
            displayGroup.Properties.Add(textList1);

            // Each Yes/No list starts from the current flag, and its Save turns the picked text
            // back into a bool with ToBoolean.
            var verticalComment = PropertyHelper.CreateYesNoList("Vertical Comments", vm.IsCommentVertical, PresentationStyle.Compact);
            verticalComment.Save = s =>
            {
                vm.IsCommentVertical = s.ToBoolean();
            };
            displayGroup.Properties.Add(verticalComment);

            var showIndex= PropertyHelper.CreateYesNoList("Show Index", vm.ShowAnnotationIndex, PresentationStyle.Compact);
            showIndex.Save = s =>
            {
                vm.ShowAnnotationIndex = s.ToBoolean();
            };
            displayGroup.Properties.Add(showIndex);

            var showLine= PropertyHelper.CreateYesNoList("Show Line", vm.ShowAnnotationLine, PresentationStyle.Compact);
            showLine.Save = s =>
            {
                vm.ShowAnnotationLine = s.ToBoolean();
            };
            displayGroup.Properties.Add(showLine);

            var showRange = PropertyHelper.CreateYesNoList("Show Range Fill", vm.ShowRangeFill, PresentationStyle.Compact);
            showRange.Save = s =>
            {
                vm.ShowRangeFill = s.ToBoolean();
            };
            displayGroup.Properties.Add(showRange);

            // As with Display Text, the selected label itself, for example "Entity Name", is
            // assigned to ColoredProperty.
            var coloredProperty = new List<string> { "None" , "Entity Name" ,"Annotation Type", "Annotation Priority"};
            var coloredProp  = new ValueItemWithSelectionList("Color By", vm.ColoredProperty, coloredProperty, PresentationStyle.Compact)
            {
                Save = s =>
                {
                    vm.ColoredProperty = s;
                }
            };
            displayGroup.Properties.Add(coloredProp);

            displayGroup.IsOpen = true;
            return displayGroup;
        }

        /// <summary>
        /// Copies the items PropertyHelper creates for the given view model's Font into a new list.
        /// showColor, minFontSize and maxFontSize are passed through unchanged.
        /// </summary>
        public static IList<BaseItem> CreateTextBoxItems(TextBoxViewModel vm, bool showColor, double minFontSize = 8, double maxFontSize = 48)
        {
            var l = new List<BaseItem>();
            l.AddRange(PropertyHelper.CreateFontItems(vm.Font, showColor, minFontSize, maxFontSize));
            return l;
        }
    }
}
