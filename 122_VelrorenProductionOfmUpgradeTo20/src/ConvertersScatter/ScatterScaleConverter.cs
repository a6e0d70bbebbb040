/*
 * Builds the Scale element of an axis from its Min, Max, Inc, ScaleType and Reverse values. Each
 * value is copied as text, and the Date scale type is mapped to a non-numeric linear axis.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterScaleConverter
    {
        public static XElement Convert(XElement yAxis, XElement dataSet)
        {
            var scale = new XElement("Scale", "");
            scale.Add(new XElement("IsNumericAxis", GetNumericAxis(yAxis)));

            var min = new XElement("Minimum", "");
            // Min fills both DefaultValue and UserValue, "0" when absent. Both flags are set to
            // "Yes", and Maximum below follows the same pattern.
            min.Add(new XElement("DefaultValue", yAxis.GetValue("Min", "0")));
            min.Add(new XElement("UserValue", yAxis.GetValue("Min", "0")));
            min.Add(new XElement("IsDefault", "Yes"));
            min.Add(new XElement("IsUserValueSet", "Yes"));
            scale.Add(min);

            var max = new XElement("Maximum", "");
            max.Add(new XElement("DefaultValue", yAxis.GetValue("Max", "0")));
            max.Add(new XElement("UserValue", yAxis.GetValue("Max", "0")));
            max.Add(new XElement("IsDefault", "Yes"));
            max.Add(new XElement("IsUserValueSet", "Yes"));
            scale.Add(max);

            var inc = yAxis.GetValue("Inc", "0");
            var increment = new XElement("Increment", "");
            increment.Add(new XElement("DefaultValue", inc));
            increment.Add(new XElement("UserValue", inc));
            increment.Add(new XElement("IsDefault", "Yes"));
            // The increment counts as user-set unless Inc is exactly "0" or missing, so "0.0" is
            // still marked as set.
            increment.Add(inc == "0" ? new XElement("IsUserValueSet", "No") : new XElement("IsUserValueSet", "Yes"));
            scale.Add(increment);

            scale.Add(new XElement("ScaleType", GetScaleType(yAxis)));

            // Reverse is copied verbatim, "No" when absent.
            scale.Add(new XElement("IsReverse", yAxis.GetValue("Reverse", "No")));

            return scale;
        }

        private static string GetNumericAxis(XElement element)
        {
            // A null axis is treated as numeric.
            if (element == null) { return "Yes"; }
            // Only "Date" makes the axis non-numeric.
            return element.GetValue("ScaleType", "Numeric") != "Date" ? "Yes" : "No";
        }

        private static string GetScaleType(XElement element)
        {
            // "Date" and "0" give Linear and "1" gives Logarithmic. Any other text, for example
            // "Logarithmic", passes through unchanged.
            var value = element.GetValue("ScaleType", "0");
            if (value == "Date") { return "Linear"; }
            if (value == "0") { return "Linear"; }
            if (value == "1") { return "Logarithmic"; }
            return value;
        }
    }
}
