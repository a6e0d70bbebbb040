/*
 * Yields the choke calibration test parameters: one wrapper for bean size, in inches, checked by
 * the choke bean-size validation rule.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public static class ChokeTestParameters
    {
        public static IEnumerable<ParameterWrapper> AllParameters()
        {
            // Its default comes from the provider given last, which reads the choke's bean size
            // for this key.
            yield return ParameterWrapper.NewTestParameterWrapper(
                PropertyKeys.BeanSize,
                CoreStrings.WellCalibrationParameter_Choke_Bean_Size,
                UomRegistry.LengthInInch,
                WellCalibrationValidationRules.ChokeBeanSize(),
                new ChokeTestParameterDefaultValueProvider());
        }
    }
}
