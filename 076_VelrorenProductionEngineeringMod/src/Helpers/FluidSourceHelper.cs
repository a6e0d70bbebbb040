/*
 * Extension method that returns a fluid source's phase ratios according to the model's fluid type:
 * black-oil fluids are cast straight to ratios, while compositional and MFL fluids are flashed to
 * derive them.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    public static class FluidSourceHelper
    {
        public static IFluidRatios GetEffectivePhaseRatios(this IFluidSource fluidSource, Model model)
        {
            if (fluidSource != null)
            {
                switch (model.FluidType)
                {
                    case FluidMode.fluidBlackOil:
                        return fluidSource.GetAssociatedFluid(model) as IFluidRatios;
                    case FluidMode.fluidCompositional:
                    case FluidMode.fluidMFL:
                        var flashFluid = fluidSource.GetAssociatedFluid(model) as IFlashFluid;
                        return FlashResultsHelper.GetPhaseRatiosByPerformingFlashOperation(flashFluid);
                }
            }

            // A null source, or any other fluid type, gives null.
            return null;
        }
    }
}
