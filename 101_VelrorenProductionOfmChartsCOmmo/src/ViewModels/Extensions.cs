/*
 * Pairs sample times with values from an API result for charting, maps a string back to an enum
 * member by its Description attribute or member name, and widens a chart axis range.
 * GetPaddingForChartRange measures the span between min and max, in natural-log units on a
 * logarithmic axis, and returns a percentage of it. AddOffset and SubOffset apply that padding in
 * the same units, so the padding is only consistent when all three get the same isLog flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Infragistics.Controls.Charts;
using Velroren.Production.Ofm.Api;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public static class Extensions
    {
        /// <summary>
        /// Pairs item i of SampleTimes with item i of Values for each i below Count, so both must
        /// hold at least Count items; a Count of zero gives an empty list.
        /// </summary>
        public static IList<KeyValuePair<DateTime, double>> ToDateTimePairList(this Result<double> result)
        {
            List<KeyValuePair<DateTime, double>> dateTimePairList = new List<KeyValuePair<DateTime, double>>();
            double[] values = result.Values.ToArray();
            for (int i = 0; i < result.Count; i++)
            {
                dateTimePairList.Add(new KeyValuePair<DateTime, double>(result.SampleTimes[i], values[i]));
            }
            return dateTimePairList;
        }

        /// <summary>
        /// Same pairing as the double overload, for string samples.
        /// </summary>
        public static IList<KeyValuePair<DateTime, string>> ToDateTimePairList(this Result<string> result)
        {
            List<KeyValuePair<DateTime, string>> dateTimePairList = new List<KeyValuePair<DateTime, string>>();
            string[] values = result.Values.ToArray();
            for (int i = 0; i < result.Count; i++)
            {
                dateTimePairList.Add(new KeyValuePair<DateTime, string>(result.SampleTimes[i], values[i]));
            }
            return dateTimePairList;
        }

        /// <summary>
        /// Throws InvalidOperationException when T is not an enum. Scans the public fields and
        /// returns the first match. A field with a DescriptionAttribute matches only on its exact,
        /// case-sensitive description. A field without one matches on its name.
        /// </summary>
        public static bool TryGetValueFromDescription<T>(string description, out T value)
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            FieldInfo[] fields = type.GetFields();
            foreach (var field in fields)
            {
                DescriptionAttribute attribute = Attribute.GetCustomAttribute(field,
                    typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attribute != null)
                {
                    if (attribute.Description == description)
                    {
                        value = (T) field.GetValue(null);
                        return true;
                    }
                }
                else
                {
                    if (field.Name == description)
                    {
                        value = (T) field.GetValue(null);
                        return true;
                    }
                }
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// This methods calculates an offset value that is added to both ends of the chart for Log/Linear
        /// </summary>
        public static double GetPaddingForChartRange(this double minValue, double maxValue, bool isLog, int percentChartPadding)
        {

            //log -> calculate the "distance" of the two values in a logarithmic sense
            if (isLog)
            {
                // A minimum below 1 is treated as 1, so the logarithm of zero or a negative never
                // enters the span. Example: min 10, max 1000 and 10 percent give (ln 1000 - ln 10)
                // * 10 / 100, about 0.46.
                double logScaleLowLimit = Math.Log(minValue < 1 ? 1 : minValue);
                var tempAxisRange = Math.Log(maxValue) - logScaleLowLimit;

                tempAxisRange = (tempAxisRange * percentChartPadding) / 100;
                return tempAxisRange;
            }
            //linear -> percentage of the difference
            else
            {
                // Example: min 0, max 200 and 5 percent give 10.
                var tempAxisRange = (maxValue - minValue);
                tempAxisRange = (tempAxisRange * percentChartPadding) / 100;
                return tempAxisRange;
            }

        }

        public static double AddOffset(this double value, bool isLog, double offset)
        {
            if (isLog)
            {
                // Adding in log space multiplies by e to the offset: 100 with offset 0.46 gives
                // about 158.5. The value must be positive for the logarithm to be finite.
                return Math.Exp(Math.Log(value) + offset);
            }

            return value + offset;
        }

        public static double SubOffset(this double value, bool isLog, double offset)
        {
            if (isLog)
            {
                // Subtracting in log space divides instead: 100 with offset 0.46 gives about 63.1.
                return Math.Exp(Math.Log(value) - offset);
            }

            return value - offset;
        }
    }
}
