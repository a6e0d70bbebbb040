// Written for this build: the first commit registers this inspector panel (ChartGadgetsRegister)
// but no part holds it. It follows the text box and table box panels beside it.
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
    /// <summary>
    /// Inspector panel for a calculated variable text box: its variable text and font, font size
    /// left out (the box is sized by dragging).
    /// </summary>
    public class CalculatedVariableTextBoxGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        protected override void Closing()
        {
        }

        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is CalculatedVariableTextViewModel vm && vm.CanEdit;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            if (pickInfo.PickedObject is CalculatedVariableTextViewModel textViewModel)
            {
                var styleGroup = new GroupItem("Style", "TextBoxStyle");
                styleGroup.Properties.Add(new BasicValueItem<string>("Text", textViewModel.Content)
                {
                    Save = t => textViewModel.Content = t ?? string.Empty
                });

                foreach (var item in PropertyHelper.CreateFontItems(textViewModel.Font, true, 2, 48))
                {
                    if (item.PropertyName != "Font Size")
                    {
                        styleGroup.Properties.Add(item);
                    }
                }

                allItems.Add(styleGroup);
            }
        }
    }
}
