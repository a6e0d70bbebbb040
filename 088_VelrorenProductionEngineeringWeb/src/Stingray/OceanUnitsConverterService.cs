/*
 * Converts double values from a measurement's unit in the invariant system into the current
 * display unit, then formats them as range boundaries rounded to seven significant digits,
 * optionally followed by the unit symbol. The constructor resolves a unit measurement from the
 * shared catalog. Every later conversion reads the current UI system and catalog from the unit
 * service settings at call time, so a display-system switch also affects existing instances.
 * ConvertAndFormatLowerBoundary and ConvertAndFormatUpperBoundary first pass the value through
 * InternalStrictConvert and then through the matching Format method. That method pushes rounded
 * text up for a lower bound and down for an upper bound rather than toward the nearest digit. A
 * display-unit override set through DisplaySymbol replaces the system's unit until it is cleared.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Velroren.Ocean.Units;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    public class OceanUnitsConverterService : IOceanUnitsConverterService, ICustomUnitConverter
    {
        /// <summary>
        /// Shared by all instances, and Get() is called on each use, so the catalog and unit
        /// systems read are whatever the settings hold at that moment.
        /// </summary>
        private static readonly ServiceReference<IUnitServiceSettings> Settings = new ServiceReference<IUnitServiceSettings>();
        private string _unitMeasurementName;
        /// <summary>
        /// Stays null when the catalog is unavailable at construction or when the catalog's
        /// measurement does not implement IUnitMeasurementWithPreferredUnits; conversion and
        /// formatting then skip all unit handling, so numbers come back unconverted and without a
        /// symbol.
        /// </summary>
        private IUnitMeasurementWithPreferredUnits _unitMeasurement;
        /// <summary>
        /// When non-null, this unit is used instead of the current UI system's unit; DisplaySymbol
        /// sets it, and SetUnitMeasurement or a blank symbol clears it.
        /// </summary>
        private IUnit _overrideDisplayUnit;
        /// <summary>
        /// Precision used for all boundary text; ToString never formats with fewer digits than
        /// this.
        /// </summary>
        private const int NumOfSignificantDigits = 7;

        public OceanUnitsConverterService(string measurementName)
        {
            SetUnitMeasurement(measurementName);
        }

        private void SetUnitMeasurement(string measurementName)
        {
            _unitMeasurementName = measurementName;
            // Back pressure equation values are measured as pressure. Both branches require a
            // current catalog.
            if (_unitMeasurementName == "BackPressureEquation" && Catalog != null)
            {
                _unitMeasurement = Catalog.GetUnitMeasurement("Pressure") as IUnitMeasurementWithPreferredUnits;
            }
            else if (Catalog != null && !string.IsNullOrWhiteSpace(_unitMeasurementName))
            {
                // A blank name or a missing catalog leaves _unitMeasurement unassigned, which is
                // null for a new instance.
                _unitMeasurement = Catalog.GetUnitMeasurement(_unitMeasurementName) as IUnitMeasurementWithPreferredUnits;
            }

            // Any override belonged to the previous measurement, so it is dropped whenever the
            // measurement is set.
            _overrideDisplayUnit = null;
        }

        /// <summary>
        /// Re-read on every access rather than cached, so a catalog swapped in the settings takes
        /// effect for existing converters.
        /// </summary>
        public static IUnitCatalog Catalog => Settings.Get().CurrentCatalog;

        public IUnit DisplayUnit
        {
            get
            {
                return GetCurrentDisplayUnit();
            }
        }

        private IUnit GetCurrentDisplayUnit()
        {
            // The override wins; otherwise the unit comes from the current UI system, which
            // ChangeDisplayUnitSystem can switch for the length of a using block.
            return _overrideDisplayUnit ?? GetDefaultDisplayUnit();
        }

        private IUnit GetDefaultDisplayUnit()
        {
            return Settings.Get().CurrentUISystem.GetUnit(_unitMeasurement);
        }

        /// <summary>
        /// Only double input is processed; the empty string InternalStrictConvert makes from NaN,
        /// and any other type, pass through unchanged. When the seven-digit text rounds below the
        /// value, the value is instead rounded up at the last digit that text kept. Example:
        /// 1.23456749 formats as "1.234567", which is smaller, so the multiplier is 10^6 and
        /// Ceiling(1234567.49) / 10^6 gives 1.234568.
        /// </summary>
        public object FormatLowerBoundary(object convertedValue)
        {
            if (convertedValue is double)
            {
                var original = (double)convertedValue;
                convertedValue = ToString(original, NumOfSignificantDigits);
                string mantissa = string.Empty;
                // The general format switches to exponent notation for very large or very small
                // magnitudes; the mantissa before the 'e' then tells GetMultiplier how many
                // fraction digits the text kept.
                int index = convertedValue.ToString().ToLower().IndexOf('e');
                bool isScientificForm = index >= 0;
                if (isScientificForm)
                {
                    mantissa = convertedValue.ToString().Substring(0, index);
                }
                double rounded;
                // Parsing uses the current culture, as ToString did when formatting, so the round
                // trip yields the number the text shows.
                bool isParsed = double.TryParse(convertedValue as string, out rounded);
                if (isParsed && rounded < original)
                {
                    double multiplier = GetMultiplier(rounded, isScientificForm, mantissa);
                    var previous = original;
                    original = Math.Ceiling(multiplier * original) / multiplier;
                    // In case of Rounding error cause the output become '0',
                    // increase the multiplier and rounding from the original value again.
                    if (original == 0 && previous != 0)
                    {
                        // A zero result means the value is smaller in magnitude than one step of
                        // the multiplier; scaling the multiplier by 10^7 rounds at seven more
                        // decimal places.
                        multiplier *= Math.Pow(10, NumOfSignificantDigits);
                        original = Math.Ceiling(multiplier * previous) / multiplier;
                    }
                    // In case of Rounding error cause the output become '0',
                    // use the original value.
                    if (original == 0)
                    {
                        original = previous;
                    }
                    convertedValue = ToString(original, NumOfSignificantDigits);
                }

                // These are the same checks InternalStrictConvert makes before converting, so a
                // value that step left in invariant units gets no symbol here either.
                if (Settings.Get().CurrentUISystem != null && _unitMeasurement != null && Catalog != null)
                {
                    IUnit toUnit = GetCurrentDisplayUnit();
                    IUnit fromUnit = Settings.Get().InvariantSystem.GetUnit(_unitMeasurement);
                    if (!Catalog.CanConvert(fromUnit, toUnit))
                    {
                        return convertedValue;
                    }

                    // ValueHasSymbol is false unless a caller sets it, so the default output is
                    // the bare number; otherwise it is the number, a space and the display unit's
                    // symbol.
                    if (ValueHasSymbol && !string.IsNullOrWhiteSpace(toUnit.Symbol))
                    {
                        convertedValue = convertedValue + " " + toUnit.Symbol;
                    }
                }
            }

            return convertedValue;
        }

        /// <summary>
        /// Mirror of FormatLowerBoundary for the top of a range: when the seven-digit text rounds
        /// above the value, the value is rounded down with Math.Floor. Example: 1.23456789 formats
        /// as "1.234568", which is larger, so Floor(1234567.89) / 10^6 gives 1.234567.
        /// </summary>
        public object FormatUpperBoundary(object convertedValue)
        {
            if (convertedValue is double)
            {
                var original = (double)convertedValue;
                convertedValue = ToString(original, NumOfSignificantDigits);
                string mantissa = string.Empty;
                int index = convertedValue.ToString().ToLower().IndexOf('e');
                bool isScientificForm = index >= 0;
                if (isScientificForm)
                {
                    mantissa = convertedValue.ToString().Substring(0, index);
                }
                double rounded;
                bool isParsed = double.TryParse(convertedValue as string, out rounded);
                if (isParsed && rounded > original)
                {
                    double multiplier = GetMultiplier(rounded, isScientificForm, mantissa);
                    var previous = original;
                    original = Math.Floor(multiplier * original) / multiplier;
                    // In case of Rounding error cause the output become '0',
                    // increase the multiplier and rounding from the original value again.
                    if (original == 0 && previous != 0)
                    {
                        multiplier *= Math.Pow(10, NumOfSignificantDigits);
                        original = Math.Floor(multiplier * previous) / multiplier;
                    }
                    // In case of Rounding error cause the output become '0',
                    // use the original value.
                    if (original == 0)
                    {
                        original = previous;
                    }
                    convertedValue = ToString(original, NumOfSignificantDigits);
                }

                if (Settings.Get().CurrentUISystem != null && _unitMeasurement != null && Catalog != null)
                {
                    IUnit toUnit = GetCurrentDisplayUnit();
                    IUnit fromUnit = Settings.Get().InvariantSystem.GetUnit(_unitMeasurement);

                    // The same checks as the lower boundary, folded into one condition; a pair of
                    // units that cannot be converted leaves the text without a symbol.
                    if (Catalog.CanConvert(fromUnit, toUnit) && ValueHasSymbol && !string.IsNullOrWhiteSpace(toUnit.Symbol))
                    {
                        convertedValue = convertedValue + " " + toUnit.Symbol;
                    }
                }
            }

            return convertedValue;
        }

        /// <summary>
        /// The getter returns an empty string when no measurement is set. The setter looks up a
        /// unit only when the symbol differs from the one already shown, so assigning the current
        /// symbol keeps the display following the unit system.
        /// </summary>
        public string DisplaySymbol
        {
            get
            {
                string displaySymbol = string.Empty;
                if (_unitMeasurement != null && DisplayUnit != null)
                {
                    displaySymbol = DisplayUnit.Symbol;
                }

                return displaySymbol;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    _overrideDisplayUnit = null;
                    return;
                }

                if (value != DisplaySymbol)
                {
                    // Needs Catalog to be available at the time of the assignment.
                    _overrideDisplayUnit = Catalog.GetUnit(value);
                }
            }
        }

        public bool ValueHasSymbol { get; set; }

        public string DefaultDisplaySymbol { get { throw new NotSupportedException(); } }

        public bool BackPressureAlwaysField { get; set; }

        /// <summary>
        /// Converts into the display unit and then formats the result as a lower bound; a NaN
        /// double comes back as an empty string.
        /// </summary>
        public object ConvertAndFormatLowerBoundary(object value, Type targetType = null, object parameter = null, CultureInfo culture = null)
        {
            return FormatLowerBoundary(InternalStrictConvert(value, targetType, parameter, culture));
        }

        public object ConvertAndFormatUpperBoundary(object value, Type targetType = null, object parameter = null,
            CultureInfo culture = null)
        {
            return FormatUpperBoundary(InternalStrictConvert(value, targetType, parameter, culture));
        }

        public double ConvertBackPressureConstantFromFieldToSiUnit(double constantC, double slopeN)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Looks up the back-pressure conversion service on each call and passes both coefficients
        /// through to it unchanged.
        /// </summary>
        public double ConvertBackPressureConstantFromSiToFieldUnit(double constantC, double slopeN)
        {
            var backPressureConversionService = ServiceDirectory.GetService<IBackPressureConversionService>();
            return backPressureConversionService.ConvertBackPressureConstantToFieldUnit(constantC, slopeN);
        }

        public double ConvertToSI(double val, string symbol)
        {
            throw new NotSupportedException();
        }

        public string GetBackPressureConstantUnitSymbol()
        {
            throw new NotSupportedException();
        }

        public string ConvertAndFormat(double value)
        {
            throw new NotSupportedException();
        }

        public IList<string> GetSymbols()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Represents the specified value to a string with the given count of significant digits and formats. 
        /// </summary>
        public static string ToString(double value, int minSignificantDigits)
        {
            // Uses whichever is larger, minSignificantDigits or seven, in the general format with
            // the current culture: ToString(x, 3) uses "G7" and ToString(x, 10) uses "G10".
            string format;
            if (NumOfSignificantDigits < minSignificantDigits)
            {
                format = string.Format("G{0}", minSignificantDigits);

                return value.ToString(format, CultureInfo.CurrentCulture);
            }

            format = "G" + NumOfSignificantDigits;

            return value.ToString(format, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Returns the power of ten that moves the last digit kept in the text to the ones place.
        /// For plain text, the scale of a decimal built from the rounded value is its count of
        /// fraction digits, so 1.234568 gives 10^6. For exponent text, the mantissa's fraction
        /// digits are combined with the value's magnitude. For 1.234568E-10 the mantissa has scale
        /// 6, log10(1.234568E-10 / 10^6) floors to -16, and the multiplier is 10^16. A mantissa
        /// that fails to parse leaves the multiplier at 1.
        /// </summary>
        private static double GetMultiplier(double rounded, bool scientificForm, string mantissa)
        {
            int decimalPoints;
            decimal value;
            double multiplier = 1;
            if (scientificForm)
            {
                double parsed;
                var isParsed = double.TryParse(mantissa, out parsed);
                if (isParsed)
                {
                    value = new decimal(parsed);
                    // Byte 2 of the decimal's flags word holds its scale, which is the number of
                    // digits after the decimal point.
                    decimalPoints = BitConverter.GetBytes(decimal.GetBits(value)[3])[2];
                    var index = (int)Math.Floor(Math.Log10(Math.Abs(rounded) / Math.Pow(10, decimalPoints)));
                    multiplier = Math.Pow(10, -index);
                }
            }
            else
            {
                value = new decimal(rounded);
                decimalPoints = BitConverter.GetBytes(decimal.GetBits(value)[3])[2];
                multiplier = Math.Pow(10, decimalPoints);
            }
            return multiplier;
        }

        /// <summary>
        /// A null converter means no conversion applies, so the value is returned unchanged.
        /// </summary>
        public static double Convert(IUnitConverter converter, double initialValue)
        {
            if (converter == null)
            {
                return initialValue;
            }
            return converter.Convert(initialValue);
        }

        /// <summary>
        /// Integers get no unit conversion and are returned as they are, except that one
        /// DataHelper.IsNaN flags becomes an empty string; NaN doubles also become empty strings.
        /// Other doubles are converted from the measurement's invariant-system unit to the current
        /// display unit. They stay unchanged when settings, measurement or catalog are missing or
        /// the units cannot be converted, and values of other types pass through.
        /// </summary>
        private object InternalStrictConvert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int integerVal)
            {
                if (DataHelper.IsNaN(integerVal))
                {
                    value = string.Empty;
                }

                return value;
            }

            if (value is double)
            {
                double v = (double)value;
                if (double.IsNaN(v))
                {
                    value = string.Empty;
                }
                else
                {
                    if (Settings.Get().CurrentUISystem != null && _unitMeasurement != null && Catalog != null)
                    {
                        IUnit toUnit = GetCurrentDisplayUnit();
                        IUnit fromUnit = Settings.Get().InvariantSystem.GetUnit(_unitMeasurement);
                        if (Catalog.CanConvert(fromUnit, toUnit))
                        {
                            IUnitConverter converter = Catalog.GetConverter(_unitMeasurement, fromUnit, toUnit);

                            value = Convert(converter, v);
                        }
                    }
                }
            }

            return value;
        }
    }
}
