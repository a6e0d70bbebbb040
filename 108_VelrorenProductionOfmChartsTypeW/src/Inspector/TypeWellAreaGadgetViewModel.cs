/*
 * Supplies the inspector property groups shown when a TypePelriTecModel is picked. IsApplicable
 * matches the picked object by its type, and AddCustomItemsCore then appends the title, subtitle
 * and style groups in that order.
 */
using System.Collections.Generic;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Charts.TypeWell.ViewModel;

namespace Velroren.Production.Ofm.Charts.TypeWell.Inspector
{
    public class TypeWellAreaGadgetViewModel : ChartAreaGadgetViewModel
    {
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is TypePelriTecModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // The cast repeats the applicability test, so a pick that arrives here without a
            // TypePelriTecModel adds nothing instead of throwing.
            var viewModel = pickInfo.PickedObject as TypePelriTecModel;
            if (viewModel == null)
            {
                return;
            }

            allItems.Add(CreateTitleGroup(viewModel));
            allItems.Add(CreateSubTitleGroup(viewModel));
            allItems.Add(CreateStyleGroup(viewModel));
        }
    }
}
