/*
 * Lists the two ESP calibration parameters, head factor then rate factor, as a lazy sequence bound
 * to one calibration operation. Both share the fraction unit, the head-or-rate validation rule and
 * the same min/max provider arguments, and differ only in key and display name.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.EquipmentsModelParameter;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public static class ESPCalibrationParameters
    {
        public static System.Collections.Generic.IEnumerable<ParameterWrapper> AllParameters(WellCalibrationOperation operation)
        {
            yield return ParameterWrapper.NewCalibrationParameterWrapper(Constants.ESPHeadFactor, CoreStrings.WellCalibrationParameter_ESP_Head_Derating_Factor,
                                                                        CoreStrings.UnitTypeConstant_Fraction, WellCalibrationValidationRules.HeadOrRateFactor(),
                                                                        new ESPCalibrationParameter(operation, Constants.ESPHeadFactor),
                                                                        new MinMaxValueFromXProviderWithLimits(0.25, 0.100001, 10));
            yield return ParameterWrapper.NewCalibrationParameterWrapper(Constants.ESPRateFactor, CoreStrings.WellCalibrationParameter_ESP_Rate_Derating_Factor,
                                                                        CoreStrings.UnitTypeConstant_Fraction, WellCalibrationValidationRules.HeadOrRateFactor(),
                                                                        new ESPCalibrationParameter(operation, Constants.ESPRateFactor),
                                                                        new MinMaxValueFromXProviderWithLimits(0.25, 0.100001, 10));
        }
    }
}
