using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    /// <summary>
    /// Tubing plug item. Docking and owner rules come from BaseFloatCollar, and the plug is created
    /// at TopDepth in one transaction.
    /// </summary>
    public class TubingPlugWellboreItemView : BaseFloatCollar
    {
        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem equipment;
            using (var transaction = NuDataManager.NewTransaction())
            {
                equipment = wellString.CreateTubingPlug(TopDepth);
                transaction.Commit();
            }

            return equipment;
        }
    }
}
