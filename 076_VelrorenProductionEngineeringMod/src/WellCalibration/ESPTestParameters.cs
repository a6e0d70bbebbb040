/*
 * Lists the ESP test parameters in a fixed lazy order: intake and discharge pressures and
 * temperatures, then frequency. Only the frequency entry is given a default value provider. The
 * four pressure and temperature entries use the overload without one.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.Fluid;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public static class ESPTestParameters
    {
        public static IEnumerable<ParameterWrapper> AllParameters()
        {
            // These entries pass false to the Pressure and Temperature rules, unlike the reservoir
            // entries in the completion test list, which pass true.
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.ESP_IntakePressure, CoreStrings.WellCalibrationParameter_ESP_IntakePressure,
                                                              CoreStrings.UnitTypeConstant_psia, WellCalibrationValidationRules.Pressure(false));
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.ESP_IntakeTemperature, CoreStrings.WellCalibrationParameter_ESP_IntakeTemperature,
                                                              CoreStrings.UnitTypeConstant_Fahrenheit, WellCalibrationValidationRules.Temperature(false));
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.ESP_DischargePressure, CoreStrings.WellCalibrationParameter_ESP_DischargePressure,
                                                              CoreStrings.UnitTypeConstant_psia, WellCalibrationValidationRules.Pressure(false));
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.ESP_DischargeTemperature, CoreStrings.WellCalibrationParameter_ESP_DischargeTemperature,
                                                              CoreStrings.UnitTypeConstant_Fahrenheit, WellCalibrationValidationRules.Temperature(false));

            // Frequency is the one entry whose default can be filled in, from
            // ESPTestParameterDefaultValueProvider, which answers only this key and returns NaN
            // for others. Its unit constant is RPM.
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.ESP_Frequency,CoreStrings.WellCalibrationParameter_ESP_Frequency,
                                                              CoreStrings.UnitTypeConstant_RPM,WellCalibrationValidationRules.Frequency(),
                                                              new ESPTestParameterDefaultValueProvider());
        }
    }
}
