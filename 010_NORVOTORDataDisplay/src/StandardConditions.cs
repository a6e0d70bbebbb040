/*
 * Holds shared reference conditions: temperature, pressure and a reference density of water, which
 * the static constructor sets to 60 F, 1 atm and 1000 kg/m3. A molar volume derived from
 * temperature and pressure is cached. The cache is cleared whenever either value is replaced or
 * raises PropertyChanged, so UnitOfMeasure conversions that read it follow the current conditions.
 */
using System;
using System.ComponentModel;

namespace NORVOTOR.Data.Display
{
    public static class StandardConditions
    {
        private static PropertyValue _temperature;
        private static PropertyValue _pressure;
        private static double? _idealMolarVolume;

        static StandardConditions()
        {
            Temperature = new PropertyValue(60, "F", PropertyType.FindTypeByName("Temperature"));
            Pressure = new PropertyValue(1, "atm", PropertyType.FindTypeByName("Pressure"));
            RefDensityOfH2O = new PropertyValue(1000, "kg/m3", PropertyType.FindTypeByName("MassDensity"));
        }

        public static PropertyValue Temperature
        {
            get
            {
                return _temperature;
            }
            set
            {
                if (null == value)
                    throw new ArgumentNullException("Temperature cannot be null");

                // Unsubscribing the old value stops it from clearing the cache after it has been
                // replaced.
                if (null != _temperature)
                    _temperature.PropertyChanged -= ResetIdealMolarVolume;

                _temperature = value;
                // Clearing here forces a recompute from the new value on the next read.
                _idealMolarVolume = null;
                _temperature.PropertyChanged += ResetIdealMolarVolume;
            }
        }

        public static PropertyValue Pressure
        {
            get
            {
                return _pressure;
            }
            set
            {
                if (null == value)
                    throw new ArgumentNullException("Pressure cannot be null");

                if (null != _pressure)
                    _pressure.PropertyChanged -= ResetIdealMolarVolume;

                _pressure = value;
                _idealMolarVolume = null;
                _pressure.PropertyChanged += ResetIdealMolarVolume;
            }
        }

        /// <summary>
        /// Unlike Temperature and Pressure, this setter accepts null and leaves the cached molar
        /// volume alone.
        /// </summary>
        public static PropertyValue RefDensityOfH2O { get; set; }

        private static void ResetIdealMolarVolume(object sender, PropertyChangedEventArgs eventArgs)
        {
            _idealMolarVolume = null;
        }

        internal static double IdealMolarVolume
        {
            get
            {
                if (!_idealMolarVolume.HasValue)
                {
                    // Adds 273.15 to the temperature's Value and divides by the pressure's Value,
                    // using both exactly as stored.
                    var tk = _temperature.Value + 273.15;
                    var pk = _pressure.Value;

                    // The result is kept until a setter or a PropertyChanged event resets it.
                    _idealMolarVolume = 8.31432 * tk / pk;
                }

                return _idealMolarVolume.Value;
            }
        }
    }
}
