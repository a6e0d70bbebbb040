using Velroren.Ocean.Units;

namespace Velroren.Production.Engineering.Model.Infrastructure.OceanServices
{
    /// <summary>
    /// Null pattern converter copy from Ocean.
    /// </summary>
    public class IdentityConverter : IUnitConverter
    {
        /// <summary>
        /// static null converter
        /// </summary>
        private static readonly IdentityConverter _converter = new IdentityConverter();

        /// <summary>
        /// Prevents a default instance of the <see cref="IdentityConverter" /> class from being created.
        /// </summary>
        private IdentityConverter()
        {
        }

        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        public static IdentityConverter Converter
        {
            get
            {
                return _converter;
            }
        }

        /// <summary>
        /// Converts the specified enumerator.
        /// </summary>
        /// <param name="enumerator">The enumerator.</param>
        /// <returns>converted value</returns>
        IFloatEnumerator IUnitConverter.Convert(IFloatEnumerator enumerator)
        {
            // The same enumerator is returned, not a copy, so callers share its position.
            return enumerator;
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns>converted value</returns>
        float[] IUnitConverter.Convert(float[] values)
        {
            // The input array itself is returned; changes to the result also change the input.
            return values;
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="length">The length.</param>
        void IUnitConverter.Convert(float[] values, int startIndex, int length)
        {
        }

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted value</returns>
        float IUnitConverter.Convert(float value)
        {
            return value;
        }

        /// <summary>
        /// Converts the specified enumerator.
        /// </summary>
        /// <param name="enumerator">The enumerator.</param>
        /// <returns>converted value</returns>
        IDoubleEnumerator IUnitConverter.Convert(IDoubleEnumerator enumerator)
        {
            return enumerator;
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns>converted value</returns>
        double[] IUnitConverter.Convert(double[] values)
        {
            return values;
        }

        /// <summary>
        /// Converts the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="startIndex">The start index.</param>
        /// <param name="length">The length.</param>
        void IUnitConverter.Convert(double[] values, int startIndex, int length)
        {
        }

        /// <summary>
        /// Converts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>converted value</returns>
        double IUnitConverter.Convert(double value)
        {
            return value;
        }
    }
}
