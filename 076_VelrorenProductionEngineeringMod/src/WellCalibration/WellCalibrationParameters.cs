/*
 * Builds the validation bounds for each quantity that well calibration can edit or import, and
 * lists the well test inputs that use some of those bounds. Each rule factory builds a new
 * ValidationRule on every call, so changing a returned rule never affects later callers. Most
 * rules use ten significant digits, and a few raise this to twelve. AllParameters is an iterator
 * that pairs four test inputs with their keys, display strings, unit types and rules, and it
 * rebuilds the wrappers and rules on each enumeration.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Model.StandardDomain.WellCalibration
{
    public static class WellCalibrationValidationRules
    {
        /// <summary>
        /// Significant-digit count shared by most rules. Rules that need finer resolution (the two
        /// PI rules, AOFP and reservoir permeability) set 12 instead.
        /// </summary>
        private const int DefaultSL = 10;

        /// <summary>
        /// Both ends are allowed, so 0.01 and 100 pass while 0 fails. Required means an empty value
        /// is not accepted.
        /// </summary>
        public static ValidationRule CorrelationFactor() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0.01,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 100,
                Required = true
            };

        /// <summary>
        /// The lower bound is strict: 0 itself fails, but any positive value up to and including
        /// 1000 passes.
        /// </summary>
        public static ValidationRule UValue() =>
            new ValidationRule
            {
                GreaterThan = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1000,
                Required = true
            };

        //1 ft^3/stb
        public static ValidationRule GasToLiquidRatio() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0.0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1.781075965E+9,
                Required = true
            };

        //5.6146 stb/Mscf
        public static ValidationRule LiquidToGasRatio() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 5.614583654E+4,
                Required = true
            };

        /// <summary>
        /// Bounded from 0 to 1 inclusive, so the value is a fraction: 0.35 passes, while 35 fails
        /// the upper bound.
        /// </summary>
        public static ValidationRule Watercut() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1,
                Required = true
            };

        //0.01 bara
        public static ValidationRule Pressure(bool required = true) =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 101352.9,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 275000000,
                Required = required
            };

        //1 K
        public static ValidationRule Temperature(bool required = true) =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 273.15,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 810.9278,
                Required = required
            };

        //conversion factor: ==> 0.000001 m3/sec / (100000 Pa * 4 psi)
        public static ValidationRule LiquidPI() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 2.67E-22,
                NumberOfSignificantDigits = 12,
                LessThanOrEqualTo = 0.000267,
                Required = true
            };

        //conversion factor: ==> 0.000001 m3/sec / (100000 Pa * 4 psi)
        public static ValidationRule GasPI() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 6.89E-21,
                NumberOfSignificantDigits = 12,
                LessThanOrEqualTo = 0.006894348,
                Required = true
            };

        //0.000001 m3/day ==> 5.248749328084401E-20 m3/sec
        public static ValidationRule SurfaceLiquidFlowRate() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 1.84E-12,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1840,
                Required = true
            };

        //0.001 Mscf/day ==> 1.8360457426296406E-17 msm3/sec
        public static ValidationRule SurfaceGasFlowRate() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 3.28E-07,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 3277.41,
                Required = true
            };

        //0.0000001 g/cm^3 ==> 1e-10
        public static ValidationRule TestWeight() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 30,
                Required = true
            };

        //1e-6 m3/day ==> 1.15740741E-11 m3/sec            
        //UI units (stb/d): 1.15740741E-11 * 5.6146E+06
        public static ValidationRule AOFP() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 1.840131E-06,
                NumberOfSignificantDigits = 12,
                LessThanOrEqualTo = 1838.291,
                Required = true
            };

        /// <summary>
        /// Accepts 0 through 1 inclusive, so both endpoint values are valid.
        /// </summary>
        public static ValidationRule VogelCoefficient() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1.0,
                Required = true
            };

        /// <summary>
        /// Same 0.5 to 1 inclusive range as SlopeN, so values below 0.5 such as 0.4 are rejected.
        /// </summary>
        public static ValidationRule FetkovitchNExponent() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0.5d,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1.0,
                Required = true
            };

        /// <summary>
        /// Zero is accepted as a lower bound. The upper limit is a large model-unit value rather
        /// than a practical cap.
        /// </summary>
        public static ValidationRule JonesLiquidCoefficientA() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 2.727684E+18,
                Required = true
            };

        /// <summary>
        /// Like coefficient A, this accepts zero, with its own much larger upper limit.
        /// </summary>
        public static ValidationRule JonesLiquidCoefficientB() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 3.746884E+22,
                Required = true
            };

        /// <summary>
        /// The gas coefficients follow the same pattern: non-negative, with a very large inclusive
        /// upper bound.
        /// </summary>
        public static ValidationRule JonesGasCoefficientA() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 4.425635E+26,
                Required = true
            };

        /// <summary>
        /// This limit is lower than gas coefficient A's, so the two gas coefficients are not
        /// interchangeable in validation.
        /// </summary>
        public static ValidationRule JonesGasCoefficientB() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1.449013E+26,
                Required = true
            };

        /// <summary>
        /// This is the only rule here with an exclusive upper bound: 999.99 passes but 1000 fails.
        /// The lower end is 1E-10 inclusive, so zero fails.
        /// </summary>
        public static ValidationRule ConstantC() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 1E-10,
                NumberOfSignificantDigits = DefaultSL,
                LessThan = 1000,
                Required = true
            };

        /// <summary>
        /// The range is 0.5 to 1 inclusive, identical to FetkovitchNExponent.
        /// </summary>
        public static ValidationRule SlopeN() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0.5,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1,
                Required = true
            };

        //0.001 m = 0.0003048 m
        public static ValidationRule ReservoirThickness() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0.0003048,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 3048,
                Required = true
            };

        //0.001 md = 9.869233E-16 m2
        public static ValidationRule ReservoirPermeability() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 9.869233E-22,
                NumberOfSignificantDigits = 12,
                LessThanOrEqualTo = 1.969998E-11,
                Required = true
            };

        //0.01
        public static ValidationRule MechanicalSkin() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = -20,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1000,
                Required = true
            };

        //0.01
        public static ValidationRule RateDependentLiquidSkin() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 5.434396E+8,
                Required = true
            };

        //0.01
        public static ValidationRule RateDependentGasSkin() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 3051.187,
                Required = true
            };

        //0.001 m = 0.00003048 m
        public static ValidationRule FractureHalfLength() =>
            new ValidationRule
            {
                GreaterThan = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 304800,
                Required = true
            };

        //0.0001 = 0.00000003048        
        public static ValidationRule FractureWidth() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0.0000003048,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 0.2540000000,
                Required = true
            };

        //0.00001
        public static ValidationRule Skin() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = -1000,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1000,
                Required = true
            };

        //0.001 m = 0.0003048
        public static ValidationRule EffectiveWellLength() =>
            new ValidationRule
            {
                GreaterThan = 0,
                NumberOfSignificantDigits = 8,
                LessThanOrEqualTo = 0,
                Required = true
            };

        /// <summary>
        /// The lower bound is exclusive, so 0.1 fails here even though SlipFactor accepts exactly
        /// 0.1. The upper bound of 10 is inclusive.
        /// </summary>
        public static ValidationRule HeadOrRateFactor() =>
            new ValidationRule
            {
                GreaterThan = 0.1,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 10,
                Required = true
            };

        /// <summary>
        /// Accepts 0.1 through 5, including both ends.
        /// </summary>
        public static ValidationRule SlipFactor() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0.1,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 5,
                Required = true
            };


        /// <summary>
        /// Zero is allowed, and the inclusive ceiling is 500.
        /// </summary>
        public static ValidationRule Frequency() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 500,
                Required = true
            };


        /// <summary>
        /// Zero is allowed, and the inclusive ceiling is 1000.
        /// </summary>
        public static ValidationRule MotorSpeed() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 1000,
                Required = true
            };


        //0.00000001 m3/s
        public static ValidationRule GasLiftInjectionFlowRate() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 0,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 32.7741,
                Required = true
            };


        //0.01 bara
        public static ValidationRule SurfaceInjectionPressure() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 101352.9,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 68947572.93,
                Required = true
            };

        
        //0.00001 m = 0.0000254 m
        public static ValidationRule ChokeBeanSize() =>
            new ValidationRule
            {
                GreaterThanOrEqualTo = 2.54e-08,
                NumberOfSignificantDigits = DefaultSL,
                LessThanOrEqualTo = 2.54,
                Required = true
            };
    }
    /// <summary>
    /// Define the parameters in model units that can be calibrated using the embedded
    /// well calibrator.
    /// </summary>
    public static class WellTestParameters
    {
        /// <summary>
        /// Yields lazily, so nothing is built until enumeration, and each pass produces new
        /// wrappers and rules in this fixed order: pressure, temperature, liquid rate, gas rate.
        /// </summary>
        public static IEnumerable<ParameterWrapper> AllParameters()
        {
            // Wellhead pressure uses the default Pressure rule, which makes it a required input.
            yield return ParameterWrapper.NewTestParameterWrapper(
                WellCalibrationConstants.WellHeadPressure,
                CoreStrings.WellCalibrationParameter_WellHead_Pressure,
                WellCalibrationConstants.WellHead,
                WellCalibrationValidationRules.Pressure());

            // Passing false makes wellhead temperature the only optional one of the four test
            // inputs. It shares the unit type argument used for pressure.
            yield return ParameterWrapper.NewTestParameterWrapper(
                WellCalibrationConstants.WellHeadTemperature,
                CoreStrings.WellCalibrationParameter_WellHead_Temperature,
                WellCalibrationConstants.WellHead,
                WellCalibrationValidationRules.Temperature(false));

            // The constant names are used exactly as declared. The rule limits the rate to the
            // SurfaceLiquidFlowRate bounds.
            yield return ParameterWrapper.NewTestParameterWrapper(
                WellCalibrationConstants.SurfaceLiquiadFlowrate,
                CoreStrings.WellCalibrationParameter_Surface_Liquid_Flowrate,
                WellCalibrationConstants.SurfaceLiquiadFlowrateUnitType,
                WellCalibrationValidationRules.SurfaceLiquidFlowRate());

            // The gas rate is validated with its own rule and unit type, separately from the
            // liquid rate.
            yield return ParameterWrapper.NewTestParameterWrapper(
                WellCalibrationConstants.SurfaceGasFlowrate,
                CoreStrings.WellCalibrationParameter_Surface_Gas_Flowrate,
                WellCalibrationConstants.SurfaceGasFlowrateUnitType, WellCalibrationValidationRules.SurfaceGasFlowRate());
        }
    }
}
