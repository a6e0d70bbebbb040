namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using System.Linq;

    /// <summary>
    /// Upgrade black oil API and dead oil density.
    /// </summary>
    public class UpgradeBlackOilFluidAPIAndDeadOilDensity
    {
        /// <summary>
        /// Performs the upgrade.
        /// </summary>
        public static void Upgrade()
        {
            // Check to see if there is a model.
            Model model = Model.GetCurrentModel();
            if (model == null)
            {
                return;
            }

            var blackOilFluids = (from x in model.Fluids where x.FluidModelType == FluidMode.fluidBlackOil select ((BlackOilFluid)x)).ToList();

            using(var trans = NuDataManager.NewTransaction())
            {
                foreach (var blackOilFluid in blackOilFluids.Where(blackOilFluid => !blackOilFluid.APIAndDeadOilDensityAreInSync()))
                {
                    trans.Lock(blackOilFluid);
                    blackOilFluid.SyncAPIAndDeadOilDensity(blackOilFluid.UseDeadOilDensity);
                }
                trans.Commit();
            }
        }
    }
}
