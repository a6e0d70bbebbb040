/*
 * Creates the model item for this schematic entry: CreateWellStringItem adds an item to the given
 * well string at the view's TopDepth inside a data transaction and commits it before returning.
 */
namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    using Ocean.UI.WellboreSchematic;
    using Velroren.Production.Common.Diagnostics;
    using Model.StandardDomain;
    using Model.Infrastructure.Data;

    public class SSSVWellboreItemView : BaseFloatCollar
    {
        public override ModelItem CreateWellStringItem(WellString wellString)
        {
            ModelItem designItem;
            using (var transaction = NuDataManager.NewTransaction())
            {
                designItem = wellString.CreateSSSV(TopDepth);
                transaction.Commit();
            }

            return designItem;
        }
    }
}
