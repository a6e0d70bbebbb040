/*
 * Builds the domain data items (scalar items, tabular items and the array dimensions inside them)
 * from values read out of the results database, and reads typed values back out of existing items.
 * Each factory fetches the domain object host from the service directory, asks its admin for an
 * accessor for the concrete type bound to the given data source, and hands that accessor to the
 * constructor along with the identifying strings. Stored values are JSON text: a scalar's Data is
 * parsed as a list whose first element is converted by the declared TypeCode, while
 * array-dimension data is parsed straight into a typed array.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using Velroren.Production.Engineering.ResultsDatabase.TableDefinitions;

namespace Velroren.Production.Engineering.ResultsDatabase.Helpers
{
    using System;
    using System.Linq;

    internal static class DataItemCreator
    {
        /// <summary>
        /// Creates a scalar item from one database row; the TypeCode in pair.ResultValueType picks
        /// both the conversion and the value used when nothing is stored.
        /// </summary>
        public static ScalarDataItemImpl CreateScalarDataItem(
            INuDataSource dataSource,
            DataItemValues pair,
            string itemType,
            string itemName,
            string itemDescription,
            string itemDictionaryKey)
        {
            var domainHost = ServiceDirectory.GetService<IDomainObjectHost>();
            var measurement = pair.ResultMeasurement;
            // Data is read as a JSON array, so "[3.5]" gives the item 3.5, while "[]" or JSON null
            // leaves item null and each case below falls back to its own default.
            var objectList = JsonConvert.DeserializeObject<System.Collections.Generic.IEnumerable<object>>(pair.Data);
            var item = objectList?.FirstOrDefault();
            switch (pair.ResultValueType)
            {
                // Example: Data "[2]" gives 2.0 here, and "[]" gives double.NaN.
                case TypeCode.Double:
                    return new ScalarDataItemImpl(
                        domainHost.Admin.GetImplAccessor(dataSource, typeof(ScalarDataItemImpl)),
                        dataSource,
                        pair.ResultId,
                        itemName,
                        itemType,
                        itemDescription,
                        itemDictionaryKey,
                        measurement,
                        item == null ? double.NaN : Convert.ToDouble(item));

                // A missing value becomes int.MinValue; Convert.ToInt32 throws OverflowException
                // when the stored number lies outside the Int32 range.
                case TypeCode.Int32:
                    return new ScalarDataItemImpl(
                        domainHost.Admin.GetImplAccessor(dataSource, typeof(ScalarDataItemImpl)),
                        dataSource,
                        pair.ResultId,
                        itemName,
                        itemType,
                        itemDescription,
                        itemDictionaryKey,
                        measurement,
                        item == null ? int.MinValue : Convert.ToInt32(item));

                // A missing value becomes false, so an empty Data array reads the same as a stored
                // false.
                case TypeCode.Boolean:
                    return new ScalarDataItemImpl(
                        domainHost.Admin.GetImplAccessor(dataSource, typeof(ScalarDataItemImpl)),
                        dataSource,
                        pair.ResultId,
                        itemName,
                        itemType,
                        itemDescription,
                        itemDictionaryKey,
                        measurement,
                        item != null && Convert.ToBoolean(item));

                // A missing value becomes an empty string; any other stored JSON value, such as a
                // number, is turned into its string form.
                case TypeCode.String:
                    return new ScalarDataItemImpl(
                        domainHost.Admin.GetImplAccessor(dataSource, typeof(ScalarDataItemImpl)),
                        dataSource,
                        pair.ResultId,
                        itemName,
                        itemType,
                        itemDescription,
                        itemDictionaryKey,
                        measurement,
                        item == null ? string.Empty : Convert.ToString(item));

                // Only Double, Int32, Boolean and String are handled here; any other code,
                // DateTime included, throws.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Creates a tabular item that owns the given dimensions; null goes in the argument
        /// position where the scalar factory passes the dictionary key.
        /// </summary>
        public static TabularDataItemImpl CreateTabularDataItem(
            INuDataSource dataSource,
            string uniqueId,
            string itemType,
            string itemName,
            string itemDescription,
            System.Collections.Generic.IEnumerable<IImplArrayDimension> valueArrays)
        {
            var domainHost = ServiceDirectory.GetService<IDomainObjectHost>();

            return new TabularDataItemImpl(
                domainHost.Admin.GetImplAccessor(dataSource, typeof(TabularDataItemImpl)),
                dataSource,
                uniqueId,
                itemName,
                itemType,
                itemDescription,
                null,
                valueArrays);
        }

        /// <summary>
        /// Creates one column of a tabular item; valueTypeCode picks which typed parser reads
        /// strData.
        /// </summary>
        public static ArrayDimensionImpl CreateArrayDimensionImpl(
            INuDataSource dataSource,
            string uniqueId,
            string name,
            string description,
            string dictionaryKey,
            string measurement,
            TypeCode valueTypeCode,
            string strData)
        {
            var domainHost = ServiceDirectory.GetService<IDomainObjectHost>();

            switch (valueTypeCode)
            {
                case TypeCode.Double:
                    return new ArrayDimensionImpl(
                        domainHost.Admin.GetImplAccessor(dataSource, typeof(ArrayDimensionImpl)),
                        dataSource,
                        uniqueId,
                        name,
                        description,
                        dictionaryKey,
                        measurement,
                        GetDoubleArray(strData));

                // DateTime is accepted for array dimensions even though CreateScalarDataItem has
                // no DateTime case.
                case TypeCode.DateTime:
                    return new ArrayDimensionImpl(
                        domainHost.Admin.GetImplAccessor(dataSource, typeof(ArrayDimensionImpl)),
                        dataSource,
                        uniqueId,
                        name,
                        description,
                        dictionaryKey,
                        measurement,
                        GetDateTimeArray(strData));

                case TypeCode.Boolean:
                    return new ArrayDimensionImpl(
                        domainHost.Admin.GetImplAccessor(dataSource, typeof(ArrayDimensionImpl)),
                        dataSource,
                        uniqueId,
                        name,
                        description,
                        dictionaryKey,
                        measurement,
                        GetBooleanArray(strData));

                case TypeCode.String:
                    return new ArrayDimensionImpl(
                        domainHost.Admin.GetImplAccessor(dataSource, typeof(ArrayDimensionImpl)),
                        dataSource,
                        uniqueId,
                        name,
                        description,
                        dictionaryKey,
                        measurement,
                        GetStringArray(strData));

                // Int32 has no case here, unlike the scalar factory, so an Int32 dimension throws
                // like any other unlisted code.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Parses a whole JSON array, e.g. "[1.5,2]" gives {1.5, 2.0}; JSON null gives null, and
        /// malformed text is logged and rethrown to the caller.
        /// </summary>
        private static double[] GetDoubleArray(string strData)
        {
            try
            {
                var doubleArray = JsonConvert.DeserializeObject<double[]>(strData);
                if (doubleArray != null)
                {
                    return doubleArray;
                }
                return null;
            }
            catch (Exception ex)
            {
                NuLogger.Error("Error reading double array from results database", ex);
                throw;
            }
        }

        /// <summary>
        /// Same pattern as GetDoubleArray for a JSON array of true/false values.
        /// </summary>
        private static bool[] GetBooleanArray(string strData)
        {
            try
            {
                var boolArray = JsonConvert.DeserializeObject<bool[]>(strData);
                if (boolArray != null)
                {
                    return boolArray;
                }
                return null;
            }
            catch (Exception ex)
            {
                NuLogger.Error("Error reading boolean  array from results database", ex);
                throw;
            }
        }

        /// <summary>
        /// Same pattern as GetDoubleArray for a JSON array of strings.
        /// </summary>
        private static string[] GetStringArray(string strData)
        {
            try
            {
                var boolArray = JsonConvert.DeserializeObject<string[]>(strData);
                if (boolArray != null)
                {
                    return boolArray;
                }
                return null;
            }
            catch (Exception ex)
            {
                NuLogger.Error("Error reading string array from results database", ex);
                throw;
            }
        }

        /// <summary>
        /// Same pattern as GetDoubleArray, with each element read as a date by Json.NET.
        /// </summary>
        private static DateTime[] GetDateTimeArray(string strData)
        {
            try
            {
                var dateTime = JsonConvert.DeserializeObject<DateTime[]>(strData);
                if (dateTime != null)
                {
                    return dateTime;
                }
                return null;
            }
            catch (Exception ex)
            {
                NuLogger.Error("Error reading dateTime array from results database", ex);
                throw;
            }
        }

        /// <summary>
        /// Reverse of CreateScalarDataItem: returns, boxed, the typed property that matches the
        /// item's value type, for the same four types.
        /// </summary>
        public static object GetScalarValue(this IImplScalarDataItem scalar)
        {
            switch (scalar.ItemValueType)
            {
                case TypeCode.Double:
                    return scalar.DoubleValue;

                case TypeCode.Int32:
                    return scalar.IntegerValue;

                case TypeCode.Boolean:
                    return scalar.BooleanValue;

                case TypeCode.String:
                    return scalar.StringValue;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Tests the typed arrays in a fixed order (double, boolean, string, time) and returns the
        /// first one that is non-null and has at least one element; a dimension with all arrays
        /// empty gives null.
        /// </summary>
        public static object GetTabularArray(IImplArrayDimension arrayDimension)
        {
            if (arrayDimension.DoubleValues != null && arrayDimension.DoubleValues.Any())
            {
                return arrayDimension.DoubleValues;
            }
            if (arrayDimension.BooleanValues != null && arrayDimension.BooleanValues.Any())
            {
                return arrayDimension.BooleanValues;
            }
            if (arrayDimension.StringValues != null && arrayDimension.StringValues.Any())
            {
                return arrayDimension.StringValues;
            }
            if (arrayDimension.TimeValues != null && arrayDimension.TimeValues.Any())
            {
                return arrayDimension.TimeValues;
            }
            return null;
        }

        /// <summary>
        /// Uses the same order as GetTabularArray, so the code always matches the array that method
        /// returns. Example: no doubles, no booleans and three strings give String; all empty gives
        /// TypeCode.Empty.
        /// </summary>
        public static TypeCode GetArrayTypeCode(this IImplArrayDimension arrayDimension)
        {
            if (arrayDimension.DoubleValues != null && arrayDimension.DoubleValues.Any())
            {
                return TypeCode.Double;
            }
            if (arrayDimension.BooleanValues != null && arrayDimension.BooleanValues.Any())
            {
                return TypeCode.Boolean;
            }
            if (arrayDimension.StringValues != null && arrayDimension.StringValues.Any())
            {
                return TypeCode.String;
            }
            if (arrayDimension.TimeValues != null && arrayDimension.TimeValues.Any())
            {
                return TypeCode.DateTime;
            }
            return TypeCode.Empty;
        }
    }
}
