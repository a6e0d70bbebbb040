using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results
{
    /// <summary>
    /// Generic base class for Tabular Detial Results
    /// </summary>
    public class ResultTabularDetail
	{
        /// <summary>
        /// Stores a collection of Array Dimensions
        /// </summary>
        private readonly Dictionary<string, ArrayDimension> dimensions = new Dictionary<string, ArrayDimension>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultTabularDetail"/> class.
        /// </summary>
        /// <param name="columnCollection">The column collection.</param>
        public ResultTabularDetail(IEnumerable<ArrayDimension> columnCollection)
        {
            dimensions = columnCollection.ToDictionary(x => x.DictionaryKey, x => x);
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <typeparam name="T">The generic type</typeparam>
        /// <param name="e">The expression.</param>
        /// <returns>The Property Name</returns>
        public static string GetPropertyName<T>(Expression<Func<T, double[]>> e)
        {
            return GetPropertyName((MemberExpression)e.Body);
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <typeparam name="T">The generic type</typeparam>
        /// <param name="e">The expression.</param>
        /// <returns>The Property Name</returns>
        public static string GetPropertyName<T>(Expression<Func<T, string[]>> e)
        {
            return GetPropertyName((MemberExpression)e.Body);
        }

        /// <summary>
        /// Converts the dimensions to a dictionary.
        /// </summary>
        /// <returns>Returns a dictionary of IResultVectors</returns>
        public Dictionary<string, IResultVector> ToDictionary()
        {
            return dimensions.ToDictionary(kvp => kvp.Key, kvp => (IResultVector)kvp.Value);
        }

        /// <summary>
        /// Gets the measurement.
        /// </summary>
        /// <typeparam name="T">The generic type</typeparam>
        /// <param name="e">The expression.</param>
        /// <returns>Returns the Property Measurement</returns>
        public string GetPropertyMeasurement<T>(Expression<Func<T, double[]>> e)
        {
            var propertyName = GetPropertyName(e);

            ArrayDimension dimension;
            if (!dimensions.TryGetValue(propertyName, out dimension))
            {
                return string.Empty;
            }

            return dimension.Measurement;
        }

        /// <summary>
        /// Gets the name of the property.
        /// </summary>
        /// <param name="e">The expression.</param>
        /// <returns>The Property Name</returns>
        protected static string GetPropertyName(MemberExpression e)
        {
            return e.Member.Name;
        }

        /// <summary>
        /// Gets the double property value.
        /// </summary>
        /// <param name="propertyName">The property name.  Defaults to the CallerMemberName</param>
        /// <returns>Returns the Property Value</returns>
        protected double[] GetDoublePropertyValue([CallerMemberName] string propertyName = "")
        {
            return GetPropertyValue(x => x.DoubleValues, propertyName);
        }

        /// <summary>
        /// Gets the string property value.
        /// </summary>
        /// <param name="propertyName">The property name.  Defaults to the CallerMemberName</param>
        /// <returns>Returns the Property Value</returns>
        protected string[] GetStringPropertyValue([CallerMemberName] string propertyName = "")
        {
            return GetPropertyValue(x => x.StringValues, propertyName);
        }

        /// <summary>
        /// Gets the property measurement.
        /// </summary>
        /// <param name="propertyName">The property name.  Defaults to the CallerMemberName</param>
        /// <returns>Returns the Property Measurement</returns>
        protected string GetPropertyMeasurement([CallerMemberName] string propertyName = "")
        {
            ArrayDimension dimension;
            if (!dimensions.TryGetValue(propertyName, out dimension))
            {
                return string.Empty;
            }

            return dimension.Measurement;
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <typeparam name="T">The generic type</typeparam>
        /// <param name="selector">The selector.</param>
        /// <param name="propertyName">The property name.  Defaults to the CallerMemberName</param>
        /// <returns>Returns the Property Value</returns>
        protected T GetPropertyValue<T>(Func<ArrayDimension, T> selector, string propertyName)
        {
            ArrayDimension dimension;
            return !dimensions.TryGetValue(propertyName, out dimension) ? default(T) : selector(dimension);
        }
    }
}
