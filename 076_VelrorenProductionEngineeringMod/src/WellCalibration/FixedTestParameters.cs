/*
 * Lists a single test parameter, the well test weight, as a fraction checked by the test weight
 * rule, with its default supplied by a TestWeightDefaultValueProvider. Each enumeration creates a
 * new wrapper and provider.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public static class FixedTestParameters
    {
        public static IEnumerable<ParameterWrapper> AllParameters()
        {
            yield return ParameterWrapper.NewTestParameterWrapper(Constants.WellTestWeight, CoreStrings.WellCalibrationParameter_Test_Weight,
                                                              CoreStrings.UnitTypeConstant_Fraction, WellCalibrationValidationRules.TestWeight(),
                                                              new TestWeightDefaultValueProvider());
        }
    }
}
