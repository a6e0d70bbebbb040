using System;
using Velroren.Production.Engineering.Common;

namespace Velroren.Production.Engineering.GISNetwork.Services
{
    /// <summary>
    /// Type-Safe extension methods atop IGeographicProperty.
    /// </summary>
    public static class GeographicPropertyExtensions
    {
        /// <summary>
        /// Gets the value of the property identified by the accessor.
        /// </summary>
        /// <typeparam name="T">Property Type.</typeparam>
        /// <param name="accessor">Identifier to get.</param>
        /// <param name="value">Value upon which to operate.</param>
        /// <returns>Property of value.</returns>
        public static T GetAs<T>(this IGeographicProperty<T> accessor, GeographicPropertyValue value)
        {
            if (typeof(T).IsEnum && typeof(T).GetEnumUnderlyingType() == typeof(Int32))
            {
                return (T)Enum.ToObject(typeof(T), value.Intrinsic.Integer);
            }

            return (T)value.Object;
        }

        /// <summary>
        /// Gets the value of the property identified by the accessor.
        /// </summary>
        /// <param name="accessor">Identifier to get.</param>
        /// <param name="value">Value upon which to operate.</param>
        /// <returns>Property of value.</returns>
        public static bool GetAs(this IGeographicProperty<bool> accessor, GeographicPropertyValue value)
        {
            return value.Intrinsic.Boolean;
        }

        /// <summary>
        /// Gets the value of the property identified by the accessor.
        /// </summary>
        /// <param name="accessor">Identifier to get.</param>
        /// <param name="value">Value upon which to operate.</param>
        /// <returns>Property of value.</returns>
        public static int GetAs(this IGeographicProperty<int> accessor, GeographicPropertyValue value)
        {
            return value.Intrinsic.Integer;
        }

        /// <summary>
        /// Gets the value of the property identified by the accessor.
        /// </summary>
        /// <param name="accessor">Identifier to get.</param>
        /// <param name="value">Value upon which to operate.</param>
        /// <returns>Property of value.</returns>
        public static double GetAs(this IGeographicProperty<double> accessor, GeographicPropertyValue value)
        {
            return value.Intrinsic.Double;
        }

        /// <summary>
        /// Sets the value of the property identified by the accessor.
        /// </summary>
        /// <typeparam name="T">Property Type.</typeparam>
        /// <param name="accessor">Identifier to get.</param>
        /// <param name="value">The property containing the value to set.</param>
        /// <returns>A newly created canonically typed value.</returns>
        public static GeographicPropertyValue SetAs<T>(this IGeographicProperty<T> accessor, T value)
        {
            if (typeof(T).IsEnum && typeof(T).GetEnumUnderlyingType() == typeof(Int32))
            {
                return new GeographicPropertyValue() { Intrinsic = new IntrinsicPropertyValue() { Integer = Convert.ToInt32(value) } };
            }

            return new GeographicPropertyValue() { Object = value };
        }

        /// <summary>
        /// Sets the value of the property identified by the accessor.
        /// </summary>
        /// <param name="accessor">Identifier to get.</param>
        /// <param name="value">The property containing the value to set.</param>
        /// <returns>A newly created canonically typed value.</returns>
        public static GeographicPropertyValue SetAs(this IGeographicProperty<bool> accessor, bool value)
        {
            return new GeographicPropertyValue() { Intrinsic = new IntrinsicPropertyValue() { Boolean = value } };
        }

        /// <summary>
        /// Sets the value of the property identified by the accessor.
        /// </summary>
        /// <param name="accessor">Identifier to get.</param>
        /// <param name="value">The property containing the value to set.</param>
        /// <returns>A newly created canonically typed value.</returns>
        public static GeographicPropertyValue SetAs(this IGeographicProperty<int> accessor, int value)
        {
            return new GeographicPropertyValue() { Intrinsic = new IntrinsicPropertyValue() { Integer = value } };
        }

        /// <summary>
        /// Sets the value of the property identified by the accessor.
        /// </summary>
        /// <param name="accessor">Identifier to get.</param>
        /// <param name="value">The property containing the value to set.</param>
        /// <returns>A newly created canonically typed value.</returns>
        public static GeographicPropertyValue SetAs(this IGeographicProperty<double> accessor, double value)
        {
            return new GeographicPropertyValue() { Intrinsic = new IntrinsicPropertyValue() { Double = value } };
        }
    }
}
