/*
 * Translates an axis's scale settings into a Scale element with minimum, maximum and increment
 * groups, a scale type and a reverse flag. Default values come from the AxisScale whose id is
 * DefaultScale. User values come from UserScale on numeric axes and from LogScale on Date axes. A
 * null axis yields an empty Scale.
 */
using System.Linq;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineScaleConverter
    {
        public static XElement Convert(XElement element)
        {
            XElement result = new XElement("Scale", "");
            if(element == null)
            {
                return result;
            }
            var axisScales = element.Descendants("AxisScale").ToList();
            // Every AxisScale descendant needs an id attribute, since its Value is read directly
            // in each lookup.
            var userAxisScale = axisScales.FirstOrDefault(x => x.Attribute("id").Value == "UserScale");
            var defaultAxisScale = axisScales.FirstOrDefault(x => x.Attribute("id").Value == "DefaultScale");
            var logAxisScale = axisScales.FirstOrDefault(x => x.Attribute("id").Value == "LogScale");
            // A ScaleType of Date makes the axis non-numeric, which switches the user values below
            // to LogScale.
            var isNumericAxis = GetNumericAxis(element) == "Yes";
            result.Add(new XElement("IsNumericAxis", GetNumericAxis(element)));
            XElement minimumElement = new XElement("Minimum", "");
            minimumElement.Add(new XElement("DefaultValue", defaultAxisScale.GetValue("Minimum", "0")));
            minimumElement.Add(isNumericAxis ? new XElement("UserValue", userAxisScale.GetValue("Minimum", "0")) : new XElement("UserValue", logAxisScale.GetValue("Minimum", "0")));
            minimumElement.Add(new XElement("IsDefault", element.GetValue("UseDefaultForMin", "Yes")));
            // IsUserValueSet is the inverse of UseDefaultForMin: only an explicit No yields Yes,
            // while Yes, a missing flag or any other text yields No. The maximum and increment
            // groups repeat this pattern with their own flags.
            minimumElement.Add(element.GetValue("UseDefaultForMin", "Yes") == "No" ? new XElement("IsUserValueSet", "Yes") : new XElement("IsUserValueSet", "No"));
            result.Add(minimumElement);
            XElement maximumElement = new XElement("Maximum", "");
            maximumElement.Add(new XElement("DefaultValue", defaultAxisScale.GetValue("Maximum", "0")));
            maximumElement.Add(isNumericAxis ? new XElement("UserValue", userAxisScale.GetValue("Maximum", "0")) : new XElement("UserValue", logAxisScale.GetValue("Maximum", "0")));
            maximumElement.Add(new XElement("IsDefault", element.GetValue("UseDefaultForMax", "Yes")));
            maximumElement.Add(element.GetValue("UseDefaultForMax", "Yes") == "No" ? new XElement("IsUserValueSet", "Yes") : new XElement("IsUserValueSet", "No"));
            result.Add(maximumElement);
            XElement increment = new XElement("Increment", "");
            increment.Add(new XElement("DefaultValue", defaultAxisScale.GetValue("MajorTic", "0")));
            increment.Add(isNumericAxis ? new XElement("UserValue", userAxisScale.GetValue("MajorTic", "0")) : new XElement("UserValue", logAxisScale.GetValue("MajorTic", "0")));
            increment.Add(new XElement("IsDefault", element.GetValue("UseDefaultForIncrement", "Yes")));
            increment.Add(element.GetValue("UseDefaultForIncrement", "Yes") == "No" ? new XElement("IsUserValueSet", "Yes") : new XElement("IsUserValueSet", "No"));
            result.Add(increment);
            result.Add(new XElement("ScaleType", GetScaleType(element)));
            result.Add(new XElement("IsReverse", element.GetValue("Reverse", "No")));
            return result;
        }

        /// <summary>
        /// A null axis counts as numeric; otherwise only a ScaleType of exactly Date yields No.
        /// </summary>
        public static string GetNumericAxis(XElement element)
        {
            if(element == null)
            {
                return "Yes";
            }
            return element.GetValue("ScaleType", "Numeric") == "Date" ? "No" : "Yes";
        }

        /// <summary>
        /// Maps ScaleType text to the output scale type. Date and 0 become Linear, 1 becomes
        /// Logarithmic, and any other value, such as Linear, passes through unchanged.
        /// </summary>
        public static string GetScaleType(XElement element)
        {
            var val = element.GetValue("ScaleType", "Linear");
            if (val == "Date")
            {
                return "Linear";
            }
            if(val == "0")
            {
                return "Linear";
            }
            else if(val == "1")
            {
                return "Logarithmic";
            }
            return val;
        }
    }
}
