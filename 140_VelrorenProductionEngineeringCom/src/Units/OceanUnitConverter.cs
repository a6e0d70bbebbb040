using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Units;

namespace Velroren.Production.Engineering.Common.Units
{
    /// <summary>
    /// Converts the values of one unit measurement between the invariant (SI) unit the model
    /// keeps and the display unit: the current UI unit system's, or one chosen by its symbol.
    /// As a value converter it gives the display text of an SI value and parses it back.
    /// </summary>
    public class OceanUnitConverter : IValueConverter, ICustomUnitConverter
    {
        private readonly string _format;
        private IUnit _displayUnit;

        public OceanUnitConverter(string measurementName) : this(measurementName, null)
        {
        }

        /// <summary>A converter that shows at most <paramref name="decimals"/> decimals.</summary>
        public OceanUnitConverter(string measurementName, int decimals) : this(measurementName, "0." + new string('#', decimals))
        {
        }

        public OceanUnitConverter(string measurementName, string format)
        {
            MeasurementName = measurementName;
            _format = format;
            UnitMeasurement = Catalog?.GetUnitMeasurement(measurementName);
        }

        public string MeasurementName { get; }

        public IUnitMeasurement UnitMeasurement { get; }

        /// <summary>True when the display text carries the unit symbol after the value.</summary>
        public bool ValueHasSymbol { get; set; }

        private static IUnitServiceSettings Settings => ServiceDirectory.GetService<IUnitServiceSettings>();

        private static IUnitCatalog Catalog => Settings?.CurrentCatalog;

        private IUnit SIUnit => UnitMeasurement == null ? null : Settings?.InvariantSystem?.GetUnit(UnitMeasurement);

        private IUnit DisplayUnit => _displayUnit ?? (UnitMeasurement == null ? null : Settings?.CurrentUISystem?.GetUnit(UnitMeasurement));

        /// <summary>The symbol of the current UI unit system's unit.</summary>
        public string DefaultDisplaySymbol => UnitMeasurement == null ? string.Empty : Settings?.CurrentUISystem?.GetUnit(UnitMeasurement)?.Symbol ?? string.Empty;

        /// <summary>The symbol values are shown in; a blank one goes back to the current UI unit system's.</summary>
        public string DisplaySymbol
        {
            get => DisplayUnit?.Symbol ?? string.Empty;
            set => _displayUnit = string.IsNullOrWhiteSpace(value) ? null : Catalog?.GetUnit(value);
        }

        /// <summary>The symbols of the units of the measurement.</summary>
        public IList<string> GetSymbols()
        {
            return UnitMeasurement == null ? new List<string>() : UnitMeasurement.Units.Select(unit => unit.Symbol).ToList();
        }

        /// <summary>A value in the unit of the given symbol, in the invariant unit.</summary>
        public double ConvertToSI(double val, string symbol)
        {
            var from = Catalog?.GetUnit(symbol);
            return Convert(val, from, SIUnit);
        }

        /// <summary>The display text of an SI value (NaN and what is no number give an empty text).</summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double si;
            try
            {
                si = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            catch (Exception exception) when (exception is FormatException || exception is InvalidCastException)
            {
                return string.Empty;
            }

            if (double.IsNaN(si))
                return string.Empty;
            double shown = Convert(si, SIUnit, DisplayUnit);
            string text = _format == null ? shown.ToString(culture ?? CultureInfo.CurrentCulture) : shown.ToString(_format, culture ?? CultureInfo.CurrentCulture);
            return ValueHasSymbol && !string.IsNullOrEmpty(DisplaySymbol) ? text + " " + DisplaySymbol : text;
        }

        /// <summary>The SI value of a display text; NaN when the text is no number.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = (value as string ?? System.Convert.ToString(value, culture ?? CultureInfo.CurrentCulture))?.Trim() ?? string.Empty;
            if (ValueHasSymbol && !string.IsNullOrEmpty(DisplaySymbol) && text.EndsWith(DisplaySymbol, StringComparison.Ordinal))
                text = text.Substring(0, text.Length - DisplaySymbol.Length).Trim();
            if (!double.TryParse(text, NumberStyles.Any, culture ?? CultureInfo.CurrentCulture, out double shown))
                return double.NaN;
            return Convert(shown, DisplayUnit, SIUnit);
        }

        private double Convert(double value, IUnit from, IUnit to)
        {
            if (from == null || to == null || Catalog == null || !Catalog.CanConvert(from, to))
                return value;
            return Catalog.GetConverter(UnitMeasurement, from, to).Convert(value);
        }
    }
}
