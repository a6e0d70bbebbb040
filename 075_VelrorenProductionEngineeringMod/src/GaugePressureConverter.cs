using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Ocean.Units;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    /// <summary>
    /// The converter used for converting gauge pressure. Its special behavior is it scales values in SI unit but not values in invariant unit system.
    /// </summary>
    public class GaugePressureConverter : IUnitConverter
    {
        /// <summary>
        /// Original identity converter
        /// </summary>
        private readonly IUnitConverter _originalConverter;

        /// <summary>
        /// Converter from SI to input unit
        /// </summary>
        private readonly IUnitConverter _fromSiConverter;

        /// <summary>
        /// Converter from input unit to SI unit
        /// </summary>
        private readonly IUnitConverter _toSiConverter;

        /// <summary>
        /// Getter of reference value for gauge
        /// </summary>
        private readonly Func<double> _getReferenceValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="GaugePressureConverter" /> class.
        /// </summary>
        /// <param name="catalog">The catalog of conversion</param>
        /// <param name="originalConverter">Original identity converter used for value unit inside invariant unit system.</param>
        /// <param name="from">The unit to convert from.</param>
        /// <param name="to">The unit to convert to.</param>
        /// <param name="getReferenceValue">Function to get the reference value for gauge value, this should be in current unit.</param>
        public GaugePressureConverter(IUnitCatalog catalog, IUnitConverter originalConverter, IUnit from, IUnit to, Func<double> getReferenceValue)
        {
            // The original converter handles the conversion whenever no gauge adjustment is
            // needed.
            _originalConverter = originalConverter;
            _getReferenceValue = getReferenceValue;

            // The Canonical system supplies the pressure unit used as the intermediate SI unit.
            var rs = catalog.GetSystem("Canonical");
            var si = rs.GetUnit(catalog.GetUnitMeasurement("Pressure"));

            // psig
            if (!_originalConverter.Convert(0d).Equals(0d))
            {
                _fromSiConverter = catalog.GetConverter(si, to);
                _toSiConverter = catalog.GetConverter(from, si);
            }
        }

        /// <summary>
        /// Converts the specified enumerator.
        /// </summary>
        /// <param name="enumerator">The enumerator.</param>
        /// <returns>Converted value.</returns>
        public IFloatEnumerator Convert(IFloatEnumerator enumerator)
        {
            var floatEnumerator = enumerator;
            var newValues = new List<float>();
            // Values are buffered into a new array, so the input enumerator is consumed once.
            while (floatEnumerator.MoveNext())
            {
                newValues.Add(GaugeConvert(floatEnumerator.Current));
            }

            return new FloatEnumerator(newValues.ToArray());
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns>Converted value.</returns>
        public float[] Convert(float[] values)
        {
            return values.Select(GaugeConvert).ToArray();
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="length">The length.</param>
        public void Convert(float[] values, int startIndex, int length)
        {
            // Converts in place over [startIndex, startIndex + length); the range is not checked
            // against the array length.
            for (var index = startIndex; index < startIndex + length; ++index)
            {
                values[index] = GaugeConvert(values[index]);
            }
        }

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Converted value.</returns>
        public float Convert(float value)
        {
            return GaugeConvert(value);
        }

        /// <summary>
        /// Converts the specified enumerator.
        /// </summary>
        /// <param name="enumerator">The enumerator.</param>
        /// <returns>converted result</returns>
        public IDoubleEnumerator Convert(IDoubleEnumerator enumerator)
        {
            var doubleEnumerator = enumerator;
            var newValues = new List<double>();
            while (doubleEnumerator.MoveNext())
            {
                newValues.Add(GaugeConvert(doubleEnumerator.Current));
            }

            return new DoubleEnumerator(newValues.ToArray());
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns>converted result</returns>
        public double[] Convert(double[] values)
        {
            return values.Select(GaugeConvert).ToArray();
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="length">The length.</param>
        public void Convert(double[] values, int startIndex, int length)
        {
            for (var index = startIndex; index < startIndex + length; ++index)
            {
                values[index] = GaugeConvert(values[index]);
            }
        }

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value in current unit.</param>
        /// <returns>converted result</returns>
        public double Convert(double value)
        {
            return GaugeConvert(value);
        }

        /// <summary>
        /// Converts the specified value from gauge unit to SI unit.
        /// Formula: (v - ref to SI in current unit) + u
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted result</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Double.Equals(System.Double)", Justification = "This one float value is set by us, no rounding error caused")]
        private double GaugeConvert(double value)
        {
            // The reference getter runs on every conversion, even when the plain path is taken, so
            // it must be cheap and side-effect tolerant.
            var referenceValue = _getReferenceValue();
            if (_fromSiConverter == null)
            {
                return _originalConverter.Convert(value);
            }

            // v(psig) --> Pa(psig)
            var convertValue = _toSiConverter.Convert(value);

            // ref(Pa(gauge)) --> Pa(psig)
            var referenceValueInSi = _toSiConverter.Convert(0d);
            if (referenceValueInSi > 0)
            {
                // Example: with a source offset of 101325 Pa and reference 100000 Pa, an input of
                // 0 becomes 100000 Pa absolute.
                convertValue = convertValue - referenceValueInSi + referenceValue;
            }

            // Pa(psig) --> output unit
            var result = _fromSiConverter.Convert(convertValue);

            // ref(Pa(gauge)) --> output unit
            var referenceValueInOutputUnit = -_fromSiConverter.Convert(0d);
            if (referenceValueInOutputUnit > 0)
            {
                // The reference value, expressed in the output unit, is subtracted to turn the
                // absolute result back into a gauge reading.
                result -= _fromSiConverter.Convert(referenceValue);
            }

            return result;
        }

        /// <summary>
         /// Converts the specified value from gauge unit to SI unit.
         /// Formula: (v - ref to SI) + u
         /// </summary>
         /// <param name="value">The value.</param>
        /// <returns>converted result</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Double.Equals(System.Double)", Justification = "This one float value is set by us, no rounding error caused")]
        private float GaugeConvert(float value)
        {
            if (_fromSiConverter == null)
            {
                return _originalConverter.Convert(value);
            }
            // The float path tests the original converter's offset instead of the SI converter's,
            // so its branches differ from the double path.
            var referenceValueInSi = _originalConverter.Convert(0d);
            double resultSi;

            if (referenceValueInSi > 0)
            {
                // ref(Pa(gauge)) --> Pa(psig)
                var referenceValueInSiUnit = _toSiConverter.Convert(0d);
                // Arithmetic runs in double and is narrowed to float once before the final
                // conversion.
                var convertValue = (float)(_toSiConverter.Convert(value) - referenceValueInSiUnit + _getReferenceValue());

                // and Pa(psig) --> output unit
                return _fromSiConverter.Convert(convertValue);
            }

            // v(psig) --> Pa(psig) --> output unit
            resultSi = _originalConverter.Convert(value) - _fromSiConverter.Convert(_getReferenceValue());

            // ref(Pa(gauge)) --> output unit
            return (float)resultSi;
        }
    }
}
