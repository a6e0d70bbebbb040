/*
 * Builds the text of engine keyword values from model data. FormatSensitivityValuesEng turns a
 * sensitivity variable, either a start/end/step range or a list of values, into one line by
 * calling the Format overloads. Those overloads share three rules: an undefined value (NaN or
 * -7777) gives an empty string; a measurement name first converts the value to engine units
 * through ModelUnitConverterFactory; and a non-blank mainCode replaces the mf5ztghr("", 20919)
 * text in the format and ignores the value. There are also back-pressure-constant conversions and
 * two small exception helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using static Velroren.Production.Engineering.Model.StandardDomain.Equipment;
using Velroren.Production.Engineering.Model.StandardDomain.Helpers.Internals;
using static JetBrains.Annotations.dh17u8;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine
{
    public static partial class EngineHelper
    {
        public const string PipesimParentPidEnvVar = "PIPESIM_PARENT_PID";

        /// <summary>
        /// Range variables give prefix, start, separator, end, range-type text, step and a unit
        /// suffix. List variables give prefix, the values joined by a separator, and the same
        /// suffix. A variable that is neither kind gives an empty string.
        /// </summary>
        public static string FormatSensitivityValuesEng(ISensitivityVariableExtension sensvar, string variableTitle = null)
        {
            string value = string.Empty;

            if (sensvar.ValuesType == SensValuesType.sensRange)
            {
                var modelRangeStart = string.Empty;
                var modelRangeEnd = string.Empty;

                // A back-pressure constant can't go through the plain unit converter, because its
                // conversion depends on the owner's SlopeN; see GetBackPressureConstant.
                if (sensvar.UnitMeasurementName == Measurements.BackPressureConstantName)
                {
                    BackPressureCompletionModel backPressureCompletionModel =
                             sensvar.PropertyOwner as BackPressureCompletionModel;
                    // If the owner is not a BackPressureCompletionModel, start and end stay empty
                    // and only the separators are written around them.
                    if (backPressureCompletionModel != null)
                    {
                        double modelRangeStartValue = GetBackPressureConstant(sensvar.ValuesRange.StartValue, backPressureCompletionModel.SlopeN, true);
                        double modelRangeEndValue = GetBackPressureConstant(sensvar.ValuesRange.EndValue, backPressureCompletionModel.SlopeN, true);
                        modelRangeStart = EngineHelper.Format(mf5ztghr("", 20919), modelRangeStartValue, false, "");
                        modelRangeEnd = EngineHelper.Format(mf5ztghr("", 20919), modelRangeEndValue, false, "");

                    }
                }
                else
                {
                    // Every other measurement is converted to engine units by the
                    // measurement-aware Format overload.
                    modelRangeStart = EngineHelper.Format(mf5ztghr("", 20919), sensvar.UnitMeasurementName, sensvar.ValuesRange.StartValue, false, "");
                    modelRangeEnd = EngineHelper.Format(mf5ztghr("", 20919), sensvar.UnitMeasurementName, sensvar.ValuesRange.EndValue, false, "");
                }
                // Note the difference between the two kinds: a range with a NaN start, end or step
                // gives null, while an empty or all-NaN list gives an empty string.
                if (DataHelper.IsNullObject(sensvar.ValuesRange) || double.IsNaN(sensvar.ValuesRange.StartValue) ||
                    double.IsNaN(sensvar.ValuesRange.EndValue) || double.IsNaN(sensvar.ValuesRange.Step))
                {
                    return null;
                }

                value += mf5ztghr("", 20496);
                value += modelRangeStart;
                value += mf5ztghr("", 6710);
                value += modelRangeEnd;

                // ConvertRangeTypeToString gives null for any range type it does not list; string
                // concatenation treats null as empty, so nothing is added in that case.
                value += mf5ztghr("", 55153) + ConvertRangeTypeToString(sensvar.ValuesRange.RangeType);

                // The step is converted to engine units only for increment and decrement ranges.
                // For other range types it is written as the raw number.
                if (sensvar.ValuesRange.RangeType == RangeType.rangeIncrement || sensvar.ValuesRange.RangeType == RangeType.rangeDecrement)
                {
                    value += Format(mf5ztghr("", 20919), sensvar.UnitMeasurementName, sensvar.ValuesRange.Step, false, "");
                }
                else
                {
                    value += Format(mf5ztghr("", 20919), sensvar.ValuesRange.Step, false, "");
                }

                // With a title, the suffix is the title between two separators followed by the
                // unit symbol; without one, only the unit symbol follows its own separator.
                if (!string.IsNullOrWhiteSpace(variableTitle))
                {
                    value += mf5ztghr("", 46899) + variableTitle + mf5ztghr("", 49459) + Helper.GetEngineDisplaySymbol(sensvar.UnitMeasurementName);
                }
                else
                {
                    value += mf5ztghr("", 60769) + Helper.GetEngineDisplaySymbol(sensvar.UnitMeasurementName);
                }
                
            }
            else if (sensvar.ValuesType == SensValuesType.sensList)
            {   
                // An empty list returns the empty string at once, with no prefix or unit suffix.
                if (sensvar.ValuesList.Count == 0)
                {
                    return value;
                }

                // double.Equals, unlike ==, treats NaN as equal to NaN, so this test is true only
                // when every entry is NaN.
                if (sensvar.ValuesList.All(x => x.Value.Equals(double.NaN)))
                {
                    return value;
                }

                value += mf5ztghr("", 20496);

                List<string> valuesListStrings = new List<string>();

                // NaN entries are left out, and the rest are ordered by Id rather than by their
                // order in the list. For example, ids 3, 1, 2 with values 30, 10, NaN give the
                // values 10 then 30.
                var validValues = sensvar.ValuesList.Where(d => DataHelper.IsNotNaN(d.Value)).OrderBy(d => d.Id).ToList();
                foreach (DoubleValue val in validValues)
                {
                    if (sensvar.UnitMeasurementName == Measurements.BackPressureConstantName)
                    {
                        BackPressureCompletionModel backPressureCompletionModel =
                            sensvar.PropertyOwner as BackPressureCompletionModel;
                        // If the owner has the wrong type, that entry is skipped silently, so the
                        // list can come out shorter than validValues.
                        if (backPressureCompletionModel != null)
                        {
                            double modelValue = GetBackPressureConstant(val.Value, backPressureCompletionModel.SlopeN, true);
                            valuesListStrings.Add(EngineHelper.Format(mf5ztghr("", 20919), modelValue, false, ""));
                        }
                    }
                    else
                    {
                        valuesListStrings.Add(EngineHelper.Format(mf5ztghr("", 20919), sensvar.UnitMeasurementName, val.Value, false, ""));  
                    }
                }

                // When no entry gave any text, Join returns an empty string, but the prefix and
                // suffix are still written.
                value += string.Join(mf5ztghr("", 63455), valuesListStrings.ToArray());

                if (!string.IsNullOrWhiteSpace(variableTitle))
                {
                    value += mf5ztghr("", 46899) + variableTitle + mf5ztghr("", 49459) + Helper.GetEngineDisplaySymbol(sensvar.UnitMeasurementName);
                }
                else
                {
                    value += mf5ztghr("", 60769) + Helper.GetEngineDisplaySymbol(sensvar.UnitMeasurementName);
                }
            }

            return value;
        }
        /// <summary>
        /// Turns a range type into the text placed after the range end. Any value not listed
        /// returns null.
        /// </summary>
        public static string ConvertRangeTypeToString(RangeType range)
        {
            switch (range)
            {
                case RangeType.rangeIncrement:
                    return mf5ztghr("", 50596);
                case RangeType.rangeDecrement:
                    return mf5ztghr("", 56909);
                case RangeType.rangeMultiply:
                    return mf5ztghr("", 15910);
                case RangeType.rangeStep:
                    return mf5ztghr("", 5539);
            }
            return null;
        }
        /// <summary>
        /// -7777 counts as undefined here, just as NaN does; every Format overload turns an
        /// undefined value into an empty string.
        /// </summary>
        public static bool IsUndefined(int value)
        {
            return value == -7777 ||  DataHelper.IsNaN(value); 
        }

        public static bool IsUndefined(double value)
        {
            return Double.IsNaN(value) || value == -7777;
        }

        /// <summary>
        /// Only boxed int and double values are checked; null and every other type count as
        /// defined.
        /// </summary>
        public static bool IsUndefined(object value)
        {
            if (value is int)
            {
                return IsUndefined((int)value);
            }

            if (value is double)
            {
                return IsUndefined((double)value);
            }

            return false;
        }

        /// <summary>
        /// Rewrites the format by replacing its mf5ztghr("", 20919) text with mf5ztghr("", 8981),
        /// then formats with the invariant culture, so the decimal separator does not depend on the
        /// machine's culture.
        /// </summary>
        public static string Format(string format, int value)
        {
            if (IsUndefined(value))
            {
                return string.Empty;
            }
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, format.Replace(mf5ztghr("", 20919), mf5ztghr("", 8981)), value);
        }

        /// <summary>
        /// specificFormat, when not empty, decides how the number is written. Otherwise the
        /// value-format text is chosen by padding and by size. The resulting text is then put into
        /// the outer format.
        /// </summary>
        public static string Format(string format, double value, bool padding = false, string specificFormat = "")
        {
            if (IsUndefined(value))
            {
                return string.Empty;
            }

            var valueString = specificFormat;
            if (string.IsNullOrEmpty(valueString))
            {
                // With padding, values of 10000 or more use the mf5ztghr("", 35238) format and
                // smaller ones use mf5ztghr("", 8981); without padding, mf5ztghr("", 8981) is
                // always used.
                valueString = padding ? (value >= 10000 ? mf5ztghr("", 35238) : mf5ztghr("", 8981)) :
                    mf5ztghr("", 8981);
            }
            // Padding right-aligns nothing; it pads the number text on the right to at least 7
            // characters, so "3.5" becomes "3.5" followed by four spaces.
            var formattedsValue = padding ? string.Format(System.Globalization.CultureInfo.InvariantCulture, valueString, value).PadRight(7) :
                string.Format(System.Globalization.CultureInfo.InvariantCulture, valueString, value);
            return string.Format(format, formattedsValue);
        }

        /// <summary>
        /// A non-blank mainCode replaces the numeric value completely; the value is never checked
        /// or formatted in that case.
        /// </summary>
        public static string Format(string format, double value, string mainCode)
        {
            if (string.IsNullOrWhiteSpace(mainCode))
            {
                return Format(format, value, false);
            }
            return format.Replace(mf5ztghr("", 20919), mainCode);
        }

        public static string Format(string format, int value, string mainCode)
        {
            if (string.IsNullOrWhiteSpace(mainCode))
            {
                return Format(format, value);
            }
            return format.Replace(mf5ztghr("", 20919), mainCode);
        }

        /// <summary>
        /// With displayUnit false, this is the measurement-aware overload without a unit. With
        /// true, the converted value and the engine display symbol are formatted together by the
        /// mf5ztghr("", 45254) pattern.
        /// </summary>
        public static string Format(string format, string measurement, bool displayUnit, double value)
        {
            if (IsUndefined(value))
            {
                return string.Empty;
            }
            if (!displayUnit)
            {
                return Format(format, measurement, value, false);
            }
            else
            {
                // ToEngineConverter returns a conversion function for the measurement, which is
                // applied straight away to the model value.
                var engUnitValue = ModelUnitConverterFactory.ToEngineConverter(measurement)(value);
                string unitSymbol = Helper.GetEngineDisplaySymbol(measurement);
                return string.Format(format, string.Format(System.Globalization.CultureInfo.InvariantCulture, mf5ztghr("", 45254), engUnitValue, unitSymbol));
            }
        }

        public static string Format(string format, string measurement, double value, bool padding = false, string specificFormat = "")
        {
            if (IsUndefined(value))
            {
                return string.Empty;
            }
            Func<double, double> engineConverter = ModelUnitConverterFactory.ToEngineConverter(measurement);
            return Format(format, engineConverter(value), padding, specificFormat);
        }

        /// <summary>
        /// Only doubles are converted to engine units. An int or any other object goes straight
        /// into string.Format with the current culture and no unit conversion.
        /// </summary>
        public static string Format(string format, string measurement, object value)
        {
            if (IsUndefined(value))
            {
                return string.Empty;
            }
            if (value is double v) 
            {
                Func<double, double> engineConverter = ModelUnitConverterFactory.ToEngineConverter(measurement);
                return Format(format, engineConverter(v), false);
            }
            return string.Format(format, value);
        }

        public static string Format(string format, string measurement, object value, string mainCode)
        {
            if (string.IsNullOrWhiteSpace(mainCode))
            {
                return Format(format, measurement, value);
            }
            return format.Replace(mf5ztghr("", 20919), mainCode);
        }

        public static string Format(string format, string measurement, double value, string mainCode)
        {
            if (string.IsNullOrWhiteSpace(mainCode))
            {
                return Format(format, measurement, value, false);
            }
            return format.Replace(mf5ztghr("", 20919), mainCode);
        }

        public static string Format(string format, string measurement, double value, string mainCode, bool displayUnit)
        {
            if (string.IsNullOrWhiteSpace(mainCode))
            {
                return Format(format, measurement, displayUnit, value);
            }
            return format.Replace(mf5ztghr("", 20919), mainCode);
        }

        /// <summary>
        /// The result is constantC times the gas-rate factor, divided by the pressure factor raised
        /// to 2·slopeN. For example, with slopeN = 0.5 the exponent is 1, so the result is
        /// constantC·qs/deltaP. An undefined C or n gives NaN.
        /// </summary>
        public static double GetBackPressureConstant(double constantC, double slopeN, bool IsEngUnit)
        {
            if (IsUndefined(constantC) || IsUndefined(slopeN))
            {
                return Double.NaN;
            }
            // IsEngUnit picks the factors: the engine converters applied to 1, or fixed factors
            // from pascal to bar and from cubic metres per second to millions of standard cubic
            // metres per day.
            double deltaP = IsEngUnit ? ModelUnitConverterFactory.UnitConverter.PressureToEngine(1) : ModelUnitConverterFactory.UnitConverter.GetConversionFactorFromPaToBar(); 
            double qs = IsEngUnit ? ModelUnitConverterFactory.UnitConverter.GasFlowrateToEngine(1) : ModelUnitConverterFactory.UnitConverter.GetConversionFactorFromCubicMeterPerSecToMillionStandardCubicMeterPerDay();
            double constantCSI = constantC * qs;
            double alg = Math.Pow(deltaP, 2*slopeN);
            
            return (constantCSI/alg);
        }

        /// <summary>
        /// Looks up the converter service for the back-pressure measurement on every call and hands
        /// the conversion to it; this direction and its inverse below differ only in the service
        /// method they call.
        /// </summary>
        public static double GetBackPressureConstantFromSiToFieldUnit(double constantC, double slopeN)
        {
            var UnitConverterServiceFactory = ServiceDirectory.GetService<IOceanUnitsConverterServiceFactory>();
            IOceanUnitsConverterService UnitConverterService = UnitConverterServiceFactory.GetOceanUnitsConverter(Measurements.BackPressureConstantName);
            return UnitConverterService.ConvertBackPressureConstantFromSiToFieldUnit(constantC, slopeN);
        }

        public static double GetBackPressureConstantFromFieldToSiUnit(double constantC, double slopeN)
        {
            var UnitConverterServiceFactory = ServiceDirectory.GetService<IOceanUnitsConverterServiceFactory>();
            IOceanUnitsConverterService UnitConverterService = UnitConverterServiceFactory.GetOceanUnitsConverter(Measurements.BackPressureConstantName);
            return UnitConverterService.ConvertBackPressureConstantFromFieldToSiUnit(constantC, slopeN);
        }

        /// <summary>
        /// Only exceptions of type T or a type derived from it reach onException; any other
        /// exception passes on to the caller.
        /// </summary>
        public static void ExceptionSafe<T>(Action action, Action<T> onException) where T : Exception
        {
            try
            {
                action();
            }
            catch (T exception)
            {
                onException(exception);
            }
        }

        /// <summary>
        /// Throws when the predicate returns false. T is built through Activator with the message
        /// as its only constructor argument, so T needs a public constructor that takes a string.
        /// </summary>
        public static void ThrowIf<T>(Func<bool> predicate, string message) where T : Exception, new()
        {
            if (!predicate())
            {
                throw (T)Activator.CreateInstance(typeof(T), message);
            }
        }
    }
}
