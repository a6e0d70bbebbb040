/*
 * Extension methods that read one named scalar from a Result, returning a neutral default when it
 * is absent. A data item matches when its Name equals the variable name and its Description equals
 * the model item's DurableId.Instance. The first match wins, and a match that is not a
 * ScalarDataItem counts as missing.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Linq;

namespace Velroren.Production.Engineering.WebApi.Stingray.Simulation
{
    public static class ScalarResultExtension
    {
        public static Tuple<double, string> GetDoubleValue(
            this Result result, string varName, ModelItem item, bool descriptionAndNameTheSame = false)
        {
            // With the flag set, the description must equal varName itself, not the item's
            // instance id.
            var description = descriptionAndNameTheSame? varName :item.DurableId.Instance;
            var dataItem =
                result.ResultItems.FirstOrDefault(r => r.Name == varName && r.Description == description) as ScalarDataItem;
            // A missing item yields (NaN, ""), so callers must test with double.IsNaN, not ==.
            if (dataItem == null)
            {
                return new Tuple<double, string>(double.NaN, "");
            }
            return new Tuple<double, string>(dataItem.DoubleValue, dataItem.Measurement);
        }

        public static string GetStringValue(this Result result, string varName, NamedItem item)
        {
            var dataItem =
                result.ResultItems.FirstOrDefault(
                    r => r.Name == varName && r.Description == item.DurableId.Instance) as
                    ScalarDataItem;
            if (dataItem == null)
            {
                // Missing or non-scalar items give an empty string, which looks the same as a
                // stored empty value.
                return string.Empty;
            }
            return dataItem.StringValue;
        }

        public static bool GetBooleanValue(this Result result, string varName, ModelItem item)
        {
            var dataItem =
                result.ResultItems.FirstOrDefault(
                    r => r.Name == varName && r.Description == item.DurableId.Instance) as
                    ScalarDataItem;
            if (dataItem == null)
            {
                // A missing item reads as false, so absent and false look the same to callers.
                return false;
            }
            return dataItem.BooleanValue;
        }
    }
}
