namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    using System.Collections.Generic;

    using Velroren.Production.Engineering.Model.StandardDomain.Properties;

    /// <summary>
    /// Lists the five PCP test parameters, intake and discharge pressure and temperature plus
    /// operating speed, each with its display name, unit and validation rule.
    /// </summary>
    public static class PCPTestParameters
    {
        /// <summary>
        /// The iterator is lazy, so each enumeration builds new wrappers and a new default-value
        /// provider.
        /// </summary>
        public static IEnumerable<ParameterWrapper> AllParameters()
        {
            yield return ParameterWrapper.NewTestParameterWrapper(PCP.IntakePressurePropertyKey, CoreStrings.WellCalibrationParameter_PCP_IntakePressure, "psi", WellCalibrationValidationRules.Pressure(false));
            yield return ParameterWrapper.NewTestParameterWrapper(PCP.IntakeTemperaturePropertyKey, CoreStrings.WellCalibrationParameter_PCP_IntakeTemperature, "~U~O~C", WellCalibrationValidationRules.Temperature(false));
            yield return ParameterWrapper.NewTestParameterWrapper(PCP.DischargePressurePropertyKey, CoreStrings.WellCalibrationParameter_PCP_DischargePressure, "psi", WellCalibrationValidationRules.Pressure(false));
            yield return ParameterWrapper.NewTestParameterWrapper(PCP.DischargeTemperaturePropertyKey, CoreStrings.WellCalibrationParameter_PCP_DischargeTemperature, "~U~O~C", WellCalibrationValidationRules.Temperature(false));
            // Only operating speed gets a default-value provider, which reads the speed from the
            // PCP once bound to it; the other four have none.
            yield return ParameterWrapper.NewTestParameterWrapper(PCP.OperationSpeedPropertyKey, CoreStrings.WellCalibrationParameter_PCP_Operation_Speed, "rpm", WellCalibrationValidationRules.MotorSpeed(), new PCPTestParameterDefaultValueProvider());
        }
    }
}
