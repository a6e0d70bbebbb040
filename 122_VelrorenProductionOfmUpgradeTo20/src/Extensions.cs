using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017
{
    /// <summary>
    /// Reading helpers for the old analysis XML, whose settings are child elements named after the
    /// setting, and the mappings of its codes to the 2017 schema. Every reader takes a null
    /// element as a missing one.
    /// </summary>
    public static class Extensions
    {
        // The 2017 line types (OfmLineType) by the old line type code, which follows the API's
        // LineType numbering (0 None, 1 Solid, 2 Dotted, 3 Dashed, 4 DashDot, 5 DashDotDot).
        private static readonly string[] LineTypes = { "None", "Solid", "Dot", "Dash", "DashDot", "DashDotDot" };
        private static readonly string[] OldLineTypes = { "None", "Solid", "Dotted", "Dashed", "DashDot", "DashDotDot" };

        // The 2017 point types (OfmPointType).
        private static readonly string[] PointTypes =
            { "None", "Automatic", "Circle", "Diamond", "Hexagon", "Hexagram", "Pentagon", "Pentagram", "Pyramid", "Square", "Tetragram", "Triangle", "X", "WellSymbol" };

        // The 2017 frequencies (ResultTimePeriodLength names) by the old frequency code; 0 is Auto.
        private static readonly string[] Frequencies = { "Auto", "Year", "HalfYear", "Quarter", "Month", "Day", "Hour", "Minute", "Second" };

        // The old colour numbers index the 16-colour palette.
        private static readonly Color[] Palette =
        {
            Color.Black, Color.Navy, Color.Green, Color.Teal, Color.Maroon, Color.Purple, Color.Olive, Color.Silver,
            Color.Gray, Color.Blue, Color.Lime, Color.Cyan, Color.Red, Color.Magenta, Color.Yellow, Color.White
        };

        /// <summary>
        /// The child of that name, else the first element of that name further below.
        /// </summary>
        public static XElement GetSubElement(this XElement element, string name)
        {
            return element?.Element(name) ?? element?.Descendants(name).FirstOrDefault();
        }

        /// <summary>
        /// The text of the setting, or the default when it is missing.
        /// </summary>
        public static string GetValue(this XElement element, string name, string defaultValue)
        {
            var value = element.GetSubElement(name);
            return value == null ? defaultValue : value.Value;
        }

        /// <summary>
        /// The colour of the setting (a name or #RRGGBB / #AARRGGBB), or the default when it is
        /// missing or not a colour.
        /// </summary>
        public static Color GetColor(this XElement element, string name, Color defaultValue)
        {
            var text = element.GetValue(name, null);
            try
            {
                return string.IsNullOrWhiteSpace(text) ? defaultValue : (Color)new ColorConverter().ConvertFromInvariantString(text);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// The LineWidth setting of a shown line (the old hairline 0 becomes 1), 0 for a hidden one.
        /// </summary>
        public static string GetLineWidth(this XElement element, bool show)
        {
            if (!show)
                return "0";
            var width = element.GetValue("LineWidth", "1");
            return width == "0" ? "1" : width;
        }

        /// <summary>
        /// The LineType setting of a shown line in the 2017 names, None for a hidden one.
        /// </summary>
        public static string GetLineType(this XElement element, bool show)
        {
            return show ? element.GetValue("LineType", "Solid").ToOfm2016LineType() : "None";
        }

        public static string ToOfm2016LineType(this string lineType)
        {
            int index = Array.IndexOf(OldLineTypes, lineType);
            if (index >= 0)
                return LineTypes[index];
            return LineTypes.Contains(lineType) ? lineType : "Solid";
        }

        public static string FromIndexToOfm2016LineType(this string index)
        {
            int code;
            return int.TryParse(index, out code) && code >= 0 && code < LineTypes.Length ? LineTypes[code] : "Solid";
        }

        public static string ToOfm2016PointType(this string pointType)
        {
            return PointTypes.Contains(pointType) ? pointType : "Automatic";
        }

        public static string ToOfm2016Frequency(this string frequency)
        {
            int code;
            return int.TryParse(frequency, out code) && code >= 0 && code < Frequencies.Length ? Frequencies[code] : "Auto";
        }

        public static Color ColorNumberToColor(this string number)
        {
            int code;
            return int.TryParse(number, out code) && code >= 0 && code < Palette.Length ? Palette[code] : Color.Black;
        }

        /// <summary>
        /// Shows the XML text in the tester's browser pane.
        /// </summary>
        public static void ShowXml(WebBrowser viewer, string xml)
        {
            viewer.NavigateToString("<html><body><pre>" + WebUtility.HtmlEncode(xml) + "</pre></body></html>");
        }
    }
}
