using Velroren.Ocean.Units;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;

namespace Velroren.Production.Engineering.Common.Units
{
    public static class UnitsHelper
    {
        /// <summary>The number format of decimal values in charts.</summary>
        public const string DecimalFormat = "#,##0.###";

        /// <summary>A value through a unit converter; unchanged without one.</summary>
        public static double Convert(IUnitConverter converter, double value)
        {
            return converter == null ? value : converter.Convert(value);
        }

        /// <summary>A value as the labels show it (see <see cref="DecimalFormat"/>).</summary>
        public static string ToString(double value)
        {
            return value.ToString(DecimalFormat, System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>A unit's symbol as it is shown to the user: the symbol itself (as a unit's display symbol is).</summary>
        public static string GetDisplaySymbol(string symbol)
        {
            return symbol;
        }

        /// <summary>The symbol of the current UI unit system's unit of a measurement; empty when there is none.</summary>
        public static string GetCurrentOrDefaultUISystemActiveSymbol(string measurementName)
        {
            var settings = ServiceDirectory.GetService<IUnitServiceSettings>();
            var measurement = settings?.CurrentCatalog?.GetUnitMeasurement(measurementName);
            return measurement == null ? string.Empty : settings.CurrentUISystem?.GetUnit(measurement)?.Symbol ?? string.Empty;
        }

        /// <summary>An SI value of a measurement in the current UI unit system's unit (unchanged where the measurement or unit is unknown).</summary>
        public static double ConvertToDisplayValue(IUnitServiceSettings settings, string measurementName, double value)
        {
            var catalog = settings?.CurrentCatalog;
            var measurement = catalog?.GetUnitMeasurement(measurementName);
            var from = measurement == null ? null : settings.InvariantSystem?.GetUnit(measurement);
            var to = measurement == null ? null : settings.CurrentUISystem?.GetUnit(measurement);
            if (from == null || to == null || !catalog.CanConvert(from, to))
                return value;
            return catalog.GetConverter(measurement, from, to).Convert(value);
        }

        /// <summary>The symbol of the current UI unit system's unit of a measurement; empty when there is none.</summary>
        public static string ConvertToDisplayUnit(IUnitServiceSettings settings, string measurementName)
        {
            var measurement = settings?.CurrentCatalog?.GetUnitMeasurement(measurementName);
            return measurement == null ? string.Empty : settings.CurrentUISystem?.GetUnit(measurement)?.Symbol ?? string.Empty;
        }

        /// <summary>A value in a unit of the catalog (by symbol, name or alias) as the SI value of a measurement (unchanged where the measurement is unknown).</summary>
        public static double ConvertValueToSISystem(string measurementName, string unit, double value)
        {
            var settings = ServiceDirectory.GetService<IUnitServiceSettings>();
            var catalog = settings?.CurrentCatalog;
            var measurement = catalog?.GetUnitMeasurement(measurementName);
            var to = measurement == null ? null : settings.InvariantSystem?.GetUnit(measurement);
            if (to == null)
                return value;
            return catalog.GetConverter(catalog.GetUnit(unit), to).Convert(value);
        }

        /// <summary>A back pressure constant C (q = C (p1² - p2²)^n) from SI to field units (gas rate and pressure in engine units).</summary>
        public static double ConvertBackPressureConstantFromSiToField(this double constantC, double slopeN)
        {
            return EngineHelper.GetBackPressureConstant(constantC, slopeN, true);
        }

        /// <summary>A back pressure constant C from field to SI units.</summary>
        public static double ConvertBackPressureConstantFromFieldToSI(this double constantC, double slopeN)
        {
            return constantC / EngineHelper.GetBackPressureConstant(1, slopeN, true);
        }
    }
}
