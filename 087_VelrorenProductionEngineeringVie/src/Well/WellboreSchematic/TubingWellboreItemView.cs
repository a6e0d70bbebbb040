using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Extension;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    /// <summary>
    /// Plain tubing item: dropped on a tubing string, it creates a tubing section at its top depth.
    /// </summary>
    public class TubingWellboreItemView : BaseTubingWellboreItemView
    {
        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            TubingSection section;
            using (var transaction = NuDataManager.NewTransaction())
            {
                // No name given: the well string makes a unique tubing name.
                section = wellString.CreateTubingSection(TopDepth);
                section.InitializeTubularSection(wellString);
                transaction.Commit();
            }

            return section;
        }

        public override bool CanCreateItem(WellString wellString)
        {
            return wellString.IsTubingString;
        }
    }
}
