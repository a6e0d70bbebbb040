namespace Velroren.Production.Engineering.Common.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    #region using CS code

    using Model.StandardDomain;

    #endregion

    /// <summary>
    ///     Some extension functions to the object model classes
    /// </summary>
    public static class ResultExtension
    {
        /// <summary>
        ///     Simple method for finding values in the results. Supports only double values
        /// </summary>
        /// <param name="result">Result to search</param>
        /// <param name="valueName">Value name</param>
        /// <returns>
        ///     Found value else double.NaN
        /// </returns>
        public static double FindValue(this Result result, string valueName)
        {
            return result.ResultItems.OfType<ScalarDataItem>().FindValue(valueName, x => x.DoubleValue, double.NaN);
        }

        /// <summary>
        ///     Simple method for finding values in the results. Supports only integer values
        /// </summary>
        /// <param name="result">Result to search</param>
        /// <param name="valueName">Value name</param>
        /// <returns>
        ///     Found value else int.MaxValue
        /// </returns>
        public static int FindIntegerValue(this Result result, string valueName)
        {
            return result.ResultItems.OfType<ScalarDataItem>().FindValue(valueName, x => x.IntegerValue, int.MaxValue);
        }

        /// <param name="resultItems">Result to search</param>
        /// <param name="valueName">Value name</param>
        /// <returns>Found value else double.NaN</returns>
        public static double FindValue(this IEnumerable<DataItem> resultItems, string valueName)
        {
            return resultItems.OfType<ScalarDataItem>().FindValue(valueName, x => x.DoubleValue, double.NaN);
        }

        /// <summary>
        ///     Simple method for finding values in the results. Supports only boolean values
        /// </summary>
        /// <param name="result">Result to search</param>
        /// <param name="valueName">Value name</param>
        /// <returns>
        ///     Found value else false
        /// </returns>
        public static bool FindBoolValue(this Result result, string valueName)
        {
            return result.ResultItems.OfType<ScalarDataItem>().FindValue(valueName, x => x.BooleanValue, false);
        }

        /// <summary>
        ///     Simple method for finding values in the results. Supports only string values
        /// </summary>
        /// <param name="result">Result to search</param>
        /// <param name="valueName">Value name</param>
        /// <returns>Found value else string.Empty</returns>
        public static string FindStringValue(this Result result, string valueName)
        {
            return result.ResultItems.OfType<ScalarDataItem>().FindValue(valueName, x => x.StringValue, string.Empty);
        }

        /// <summary>
        /// Checks if a result has any data.
        /// </summary>
        /// <returns>True if there is data, false otherwise</returns>
        public static bool HasData(this Result result)
        {
            return result.ResultItems.Any();
        }

        public static IEnumerable<string> GetExtraInfoFromDescription(this Result result)
        {
            if (result == null || string.IsNullOrEmpty(result.Description))
            {
                return Enumerable.Empty<string>();
            }

            var parts = result.Description.Split(new[] { ';' });
            return parts.Skip(1);
        }

        /// <summary>
        /// Node Id and DeviceId won't change if there are multiple valve switch.
        /// </summary>
        public static string NodeResultUniqueName(this Result result)
        {
            return result.Name + "_" + result.Comments;
        }

        public static double FindValueByDictKey(this Result result, string valueName)
        {
            var foundItem = result.ResultItems.OfType<ScalarDataItem>().FirstOrDefault(x => x.DictionaryKey == valueName);
            if(foundItem == null)
            {
                return double.NaN;
            }
            return foundItem.DoubleValue;
        }

        private static TValue FindValue<TValue>(this IEnumerable<ScalarDataItem> items, string valueName, Func<ScalarDataItem, TValue> selector, TValue defaultValue)
        {
            var foundItem = items.FirstOrDefault(x => x.Name == valueName);

            if (foundItem == null)
            {
                return defaultValue;
            }

            var result = selector(foundItem);
            return result;
        }
    }
}
