/*
 * Creates a choke at the item's top depth on the target well string, inside a transaction that is
 * committed before the new equipment is returned. Docking, drawing and string eligibility come
 * from BaseFloatCollar.
 */
using Velroren.Ocean.UI.WellboreSchematic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    public class ChokeWellboreItemView : BaseFloatCollar
    {
        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem equipment;
            using (var transaction = NuDataManager.NewTransaction())
            {
                equipment = wellString.CreateChoke(TopDepth);
                transaction.Commit();
            }

            return equipment;
        }
    }
}
