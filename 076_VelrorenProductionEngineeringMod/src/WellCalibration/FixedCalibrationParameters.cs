/*
 * Lists five calibration parameters, the vertical and horizontal friction and holdup factors and
 * then the U-value multiplier, as a lazy sequence bound to one operation. Each entry takes its
 * initial value from a CalibrationParameterFromActiveCorrelation built with the same key as the
 * wrapper, and each gets a hard-coded min/max provider. Re-enumerating builds new wrappers and
 * providers every time.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public static class FixedCalibrationParameters
    {
        public static System.Collections.Generic.IEnumerable<ParameterWrapper> AllParameters(WellCalibrationOperation operation)
        {
            // All four flow factors use the correlation-factor rule and the same 0.5 and 2 min/max
            // arguments. Each entry gets its own provider instance, so changing the range of one
            // does not change the others.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(Constants.VerticalFrictionFactor, CoreStrings.WellCalibrationParameterFactor_Vertical_Friction_Factor,
                                                                         CoreStrings.UnitTypeConstant_Fraction, WellCalibrationValidationRules.CorrelationFactor(),
                                                                         new CalibrationParameterFromActiveCorrelation(operation, Constants.VerticalFrictionFactor),
                                                                         new HardCodedMinMaxValueProvider(0.5, 2));

            // Holdup follows friction for the vertical direction, and the horizontal pair below
            // repeats the same order.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(Constants.VerticalHoldupFactor, CoreStrings.WellCalibrationParameterFactor_Vertical_Holdup_Factor,
                                                                         CoreStrings.UnitTypeConstant_Fraction, WellCalibrationValidationRules.CorrelationFactor(),
                                                                         new CalibrationParameterFromActiveCorrelation(operation, Constants.VerticalHoldupFactor),
                                                                         new HardCodedMinMaxValueProvider(0.5, 2));

            // The horizontal factors mirror the vertical ones exactly, apart from key and display
            // name.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(Constants.HorizontalFrictionFactor, CoreStrings.WellCalibrationParameterFactor_Horizontal_Friction_Factor,
                                                                         CoreStrings.UnitTypeConstant_Fraction, WellCalibrationValidationRules.CorrelationFactor(),
                                                                         new CalibrationParameterFromActiveCorrelation(operation, Constants.HorizontalFrictionFactor),
                                                                         new HardCodedMinMaxValueProvider(0.5, 2));

            yield return ParameterWrapper.NewCalibrationParameterWrapper(Constants.HorizontalHoldupFactor, CoreStrings.WellCalibrationParameterFactor_Horizontal_Holdup_Factor,
                                                                         CoreStrings.UnitTypeConstant_Fraction, WellCalibrationValidationRules.CorrelationFactor(),
                                                                         new CalibrationParameterFromActiveCorrelation(operation, Constants.HorizontalHoldupFactor),
                                                                         new HardCodedMinMaxValueProvider(0.5, 2));

            // The U-value multiplier differs from the flow factors in two ways: it uses its own
            // UValue rule, and it passes the min/max arguments 0.1 and 10 instead of 0.5 and 2.
            yield return ParameterWrapper.NewCalibrationParameterWrapper(Constants.UValueMultiplier, CoreStrings.WellCalibrationParameterFactor_U_Value_Multiplier,
                                                                         CoreStrings.UnitTypeConstant_Fraction, WellCalibrationValidationRules.UValue(),
                                                                         new CalibrationParameterFromActiveCorrelation(operation, Constants.UValueMultiplier),
                                                                         new HardCodedMinMaxValueProvider(0.1, 10));
        }
    }
}
