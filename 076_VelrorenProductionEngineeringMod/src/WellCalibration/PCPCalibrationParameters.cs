namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Velroren.Production.Engineering.Model.StandardDomain.WellCalibration.EquipmentsModelParameter;

    /// <summary>
    /// Lists the two PCP calibration parameters, head factor and slip factor, each with an initial
    /// value read through the operation and a ±25% range clamped to fixed limits.
    /// </summary>
    public static class PCPCalibrationParameters
    {
        public static IEnumerable<ParameterWrapper> AllParameters(WellCalibrationOperation operation)
        {
            // With an initial head factor of 9, the range 6.75 to 11.25 is clamped to 6.75 to 10;
            // slip factor uses limits 0.1 to 5 instead.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(PCP.HeadFactorPropertyKey, CoreStrings.WellCalibrationParameter_PCP_Head_Factor, "Factor", WellCalibrationValidationRules.HeadOrRateFactor(), new PCPCalibrationParameter(operation, PCP.HeadFactorPropertyKey), new MinMaxValueFromXProviderWithLimits(0.25, 0.100001, 10));
            yield return ParameterWrapper.NewCalibrationParameterWrapper(PCP.SlipFactorPropertyKey, CoreStrings.WellCalibrationParameter_PCP_Slip_Factor, "Factor", WellCalibrationValidationRules.SlipFactor(), new PCPCalibrationParameter(operation, PCP.SlipFactorPropertyKey), new MinMaxValueFromXProviderWithLimits(0.25, 1e-1, 5));
        }
    }
}
