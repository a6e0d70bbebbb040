/*
 * Lists the test parameters for a completion as a lazy sequence in a fixed order: seven fluid
 * ratio entries, then reservoir pressure and reservoir temperature. Each entry pairs a property
 * key with its display name, unit, validation rule and a new CompletionTestDefaultValueProvider
 * built on the given fluid ratios provider. Because the sequence is produced by yield, every
 * enumeration creates fresh wrappers and providers.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public static class CompletionTestParameters
    {
        public static IEnumerable<ParameterWrapper> AllParameters(IWellCalibrationFluidRatiosProvider wellCalibrationFluidRatiosProvider)
        {
            // Each entry gets a separate provider because SetPropertyKeyAndNamedItem stores the
            // perforation and key on the provider itself, so one shared instance would keep only
            // the last binding. GOR, GLR and GWR share the STB per Mscf unit and the gas-to-liquid
            // rule.
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.GOR, CoreStrings.WellCalibrationParameter_GOR,
                                                              CoreStrings.UnitTypeConstant_STBOverMscf,
                                                              WellCalibrationValidationRules.GasToLiquidRatio(),
                                                              new CompletionTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            // OGR, LGR and WGR are the inverse ratios, and all three use the Mscf per STB unit
            // with the liquid-to-gas rule.
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.OGR, CoreStrings.WellCalibrationParameter_OGR,
                                                             CoreStrings.UnitTypeConstant_Mscf_over_STB,
                                                             WellCalibrationValidationRules.LiquidToGasRatio(),
                                                             new CompletionTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            // GLR pairs with LGR the way GOR pairs with OGR; all four keys are values of
            // gasRatioMap, and CompletionParameterProperty.IsValid keeps only the one matching the
            // selected gas ratio type.
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.GLR, CoreStrings.WellCalibrationParameter_GLR,
                                                              CoreStrings.UnitTypeConstant_STBOverMscf,
                                                              WellCalibrationValidationRules.GasToLiquidRatio(),
                                                              new CompletionTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.LGR, CoreStrings.WellCalibrationParameter_LGR,
                                                             CoreStrings.UnitTypeConstant_Mscf_over_STB,
                                                             WellCalibrationValidationRules.LiquidToGasRatio(),
                                                             new CompletionTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            // Water cut is the only fluid ratio entry in percent and has its own validation rule;
            // together with WGR and GWR it forms the water ratio group in waterRatioMap.
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.Watercut, CoreStrings.WellCalibrationParameter_Watercut,
                                                              CoreStrings.UnitTypeConstant_Percent,
                                                              WellCalibrationValidationRules.Watercut(),
                                                              new CompletionTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.WGR, CoreStrings.WellCalibrationParameter_WGR,
                                                              CoreStrings.UnitTypeConstant_Mscf_over_STB,
                                                              WellCalibrationValidationRules.LiquidToGasRatio(),
                                                              new CompletionTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.GWR, CoreStrings.WellCalibrationParameter_GWR,
                                                              CoreStrings.UnitTypeConstant_STBOverMscf,
                                                              WellCalibrationValidationRules.GasToLiquidRatio(),
                                                              new CompletionTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));

            // The reservoir entries pass true to the Pressure and Temperature rules, whereas the
            // ESP test entries pass false. Their default values come from the perforation's
            // reservoir pressure and temperature rather than from the fluid ratio lookup.
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.Reservoir_Pressure, CoreStrings.WellCalibrationParameter_Reservoir_Pressure,
                                                              CoreStrings.UnitTypeConstant_psia,
                                                              WellCalibrationValidationRules.Pressure(true),
                                                              new CompletionTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
            // Reservoir temperature is in Fahrenheit, matching the ESP temperature entries.
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.Reservoir_Temperature, CoreStrings.WellCalibrationParameter_Reservoir_Temperature,
                                                              CoreStrings.UnitTypeConstant_Fahrenheit,
                                                              WellCalibrationValidationRules.Temperature(true),
                                                              new CompletionTestDefaultValueProvider(wellCalibrationFluidRatiosProvider));
        }
    }
}
