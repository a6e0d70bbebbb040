/*
 * Lists the seven source fluid-ratio test parameters, GOR, OGR, GLR, LGR, watercut, WGR and GWR,
 * each with a unit, a matching validation rule and its own default-value provider built on the
 * shared fluid-ratios provider.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    public static class SourceTestParameters
    {
        /// <summary>
        /// Gas-to-liquid ratios use sft3/stb with the GasToLiquidRatio rule, liquid- and
        /// water-to-gas ratios use bbl/MMsft3 with LiquidToGasRatio, and watercut uses percent.
        /// </summary>
        public static IEnumerable<ParameterWrapper> AllParameters(Fluid.IWellCalibrationFluidRatiosProvider wellCalibrationFluidRatiosProvider)
        {
            // Each wrapper needs its own provider because SetPropertyKeyAndNamedItem overwrites
            // the stored source and key; a shared instance would leave every parameter with the
            // last key bound. Each lazy enumeration creates fresh providers.
            yield return ParameterWrapper.NewTestParameterWrapper(Source.GORPropertyKey, CoreStrings.WellCalibrationParameter_GOR, "sft3/stb", WellCalibrationValidationRules.GasToLiquidRatio(), new SourceTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            yield return ParameterWrapper.NewTestParameterWrapper(Source.OGRPropertyKey, CoreStrings.WellCalibrationParameter_OGR, "bbl/MMsft3", WellCalibrationValidationRules.LiquidToGasRatio(), new SourceTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            yield return ParameterWrapper.NewTestParameterWrapper(Source.GLRPropertyKey, CoreStrings.WellCalibrationParameter_GLR, "sft3/stb", WellCalibrationValidationRules.GasToLiquidRatio(), new SourceTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            yield return ParameterWrapper.NewTestParameterWrapper(Source.LGRPropertyKey, CoreStrings.WellCalibrationParameter_LGR, "bbl/MMsft3", WellCalibrationValidationRules.LiquidToGasRatio(), new SourceTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            yield return ParameterWrapper.NewTestParameterWrapper(Source.WCPropertyKey, CoreStrings.WellCalibrationParameter_Watercut, "%", WellCalibrationValidationRules.Watercut(), new SourceTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            yield return ParameterWrapper.NewTestParameterWrapper(Source.WGRPropertyKey, CoreStrings.WellCalibrationParameter_WGR, "bbl/MMsft3", WellCalibrationValidationRules.LiquidToGasRatio(), new SourceTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            yield return ParameterWrapper.NewTestParameterWrapper(Source.GWRPropertyKey, CoreStrings.WellCalibrationParameter_GWR, "sft3/stb", WellCalibrationValidationRules.GasToLiquidRatio(), new SourceTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
        }
    }
}
