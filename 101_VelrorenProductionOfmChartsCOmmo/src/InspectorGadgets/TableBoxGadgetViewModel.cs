/*
 * Builds a single Style group of font items for a picked chart table view model, and other picks
 * add nothing. The item whose property name is "Font Size" is filtered out, so the remaining font
 * items, including color, are editable here but the size is not.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
    public class TableBoxGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        protected override void Closing()
        {
        }

        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is ChartTableViewModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            if (pickInfo.PickedObject is ChartTableViewModel tableViewModel)
            {
                GroupItem g = new GroupItem("Style", "TextBoxStyle");
                // The font items are requested with color shown and a 2 to 48 size range before
                // the "Font Size" item is dropped.
                var items = PropertyHelper.CreateFontItems(tableViewModel.Font, true, 2, 48);
                foreach (var item in items)
                {
                    if (item.PropertyName != "Font Size")
                    {
                        g.Properties.Add(item);
                    }
                }

                allItems.Add(g);
            }
        }
    }
}
