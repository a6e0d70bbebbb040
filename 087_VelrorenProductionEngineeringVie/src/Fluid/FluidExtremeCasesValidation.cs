using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Validators;

namespace Velroren.Production.Engineering.Views.Fluid
{
    using Fluid = Velroren.Production.Engineering.Model.StandardDomain.Fluid;

    /// <summary>
    /// The extreme cases of a fluid's gas and water ratios (the combinations the override fluid
    /// source validation rejects, such as a water cut of one with a gas oil ratio) as the ratio
    /// editors show them.
    /// </summary>
    public static class FluidExtremeCasesValidation
    {
        /// <summary>
        /// The message of the first extreme case the selected ratios fall in, when the property is
        /// one of the two ratios in use; else empty. The fluid is the one the ratios override
        /// (null for a fluid's own ratios); a PVT file fluid's ratios are not checked.
        /// </summary>
        public static string FluidExtremeCasesValidationUI(this IFluidRatios ratios, string propertyName, Fluid fluid)
        {
            if (ratios == null || fluid is PVTFluid
                || (propertyName != ratios.UseGasRatio.ToString() && propertyName != ratios.UseWaterRatio.ToString()))
            {
                return string.Empty;
            }

            var gas = ratios.UseGasRatio;
            var water = ratios.UseWaterRatio;
            return new[]
            {
                OverrideFluidSourceValidator.ValidateCaseGLR_GWR(gas, water, ratios.GLR, ratios.GWR, null),
                OverrideFluidSourceValidator.ValidateCaseLGR_GWR(gas, water, ratios.LGR, ratios.GWR, null),
                OverrideFluidSourceValidator.ValidateCaseGLR_WGR(gas, water, ratios.GLR, ratios.WGR, null),
                OverrideFluidSourceValidator.ValidateCaseLGR_WGR(gas, water, ratios.LGR, ratios.WGR, null),
                OverrideFluidSourceValidator.ValidateCaseGOR_WGR(gas, water, ratios.GOR, ratios.WGR, null),
                OverrideFluidSourceValidator.ValidateCaseGOR_WaterCut(gas, water, ratios.WaterCut, null),
                OverrideFluidSourceValidator.ValidateCaseGOR_GWR(gas, water, ratios.GOR, ratios.GWR, null),
                OverrideFluidSourceValidator.ValidateCaseOGR_WaterCut(gas, water, ratios.WaterCut, null),
            }.FirstOrDefault(message => !string.IsNullOrEmpty(message)) ?? string.Empty;
        }
    }
}
