/*
 * Converts the graph's legend settings into the new Legend element. Only legend entries with id 1
 * are used. Visibility comes from Show, the floating position and size from the first
 * TraceAttrib's bounds, and colours from FillColor, Color and the font's Color; the layout fields
 * get fixed values. The four numeric helpers turn the old numbers into fractions or pixel sizes
 * and use a default when a value does not parse in the invariant culture. With no legend of id 1
 * the element stays empty.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Drawing;
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine;
    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class CommonLegendConverter
    {
        public static XElement Convert(GraphData graph)
        {
            var newelement = new XElement("Legend", "");

            // Descendants searches the whole graph subtree, so a Legend at any depth is found;
            // each legend with id 1 appends a full set of children.
            var legendList = graph.Element.Descendants("Legend");
            foreach (var oldElement in legendList)
            {
                var id = (string)oldElement.Attributes().FirstOrDefault(x => x.Name == XName.Get("id"));
                if (id != "1")
                {
                    continue;
                }

                var show = "No";
                // The old format stores Show as 1 or 0; anything but 1, including the default 0,
                // becomes No.
                if (oldElement.GetValue("Show", "0") == "1")
                {
                    show = "Yes";
                }

                newelement.Add(new XElement("IsLegendVisible", show));
                newelement.Add(new XElement("LegendPositionString", "Top Right Outside"));
                newelement.Add(new XElement("LegendWidth", "300"));
                newelement.Add(new XElement("LeftWidth", "300"));
                newelement.Add(new XElement("TopHeight", "150"));
                newelement.Add(new XElement("BottomHeight", "150"));

                // Only the first TraceAttrib child is read; its Xmin, Xmax, Ymin and Ymax give the
                // floating bounds below.
                var trace = oldElement.Elements("TraceAttrib").FirstOrDefault();

                // FloatTop flips the old Y value and scales it to a fraction: Ymax 85 gives (100 -
                // 85) / 100 = 0.15, and an unparsable Ymax becomes 90, giving 0.1.
                newelement.Add(new XElement("FloatTop", DivideBy100(SubtractBy100(trace.GetValue("Ymax", "")))));

                // Xmin 5 gives 0.05; an unparsable Xmin falls back to 0.1 and gives 0.001.
                newelement.Add(new XElement("FloatLeft", DivideBy100(trace.GetValue("Xmin", ""))));
                // The width comes from Xmax alone, not from the span from Xmin: Xmax 50 gives
                // 1200, and an unparsable value gives 960.
                newelement.Add(new XElement("FloatWidth", GetWidth(trace.GetValue("Xmax", ""))));
                // Ymin 10 gives 180, Ymin 1 is raised to the floor of 40, and an unparsable value
                // gives 270.
                newelement.Add(new XElement("FloatHeight", GetHeight(trace.GetValue("Ymin", ""))));

                newelement.Add(new XElement("LegendPosition", "Center"));

                // legendFont (OfmFont)
                var legendFont = new XElement("LegendFont", "");
                // LegendFont is added only after the three colour parts, so it follows them in the
                // output.
                legendFont.Add(LineFontConverter.Convert(oldElement, "OfmFont"));
                // f is the raw old font element, read only for its foreground Color, with Black
                // passed as the fallback.
                var f = oldElement.GetSubElement("OfmFont");

                // Background first, then the foreground from the font, then the border; AddColor
                // writes a custom colour element only when the text converts.
                AddColor(oldElement, newelement, "FillColor", "CustomLegendBackground", "IsDefaultLegendBackground");
                newelement.Add(
                    CommonColorConverter.Convert(
                        f.GetColor("Color", Color.Black),
                        "CustomLegendForeground"));
                AddColor(oldElement, newelement, "Color", "CustomBorderColor", "IsDefaultBorderColor");

                newelement.Add(legendFont);
                newelement.Add(new XElement("ShowTitles", "Yes"));
                newelement.Add(new XElement("ShowSubTitles", "Yes"));
            }

            return newelement;
        }

        /// <summary>
        /// Reads the getElementName child of legend and parses its text with ColorConverter, which
        /// accepts names such as Red or hex such as #FF0000. On success it appends the colour under
        /// setEelementName and then the isDefaultName flag. When the child is missing, the result
        /// is null or parsing throws, only the flag is appended.
        /// </summary>
        private static void AddColor(
            XElement legend,
            XElement newElement,
            string getElementName,
            string setEelementName,
            string isDefaultName)
        {
            var fillColor = legend.GetSubElement(getElementName);
            if (fillColor != null)
            {
                try
                {
                    // Text that cannot be parsed throws, and that is handled as a missing colour.
                    var bc = new ColorConverter().ConvertFromString((string)fillColor);
                    if (bc == null)
                    {
                        newElement.Add(new XElement(isDefaultName, "Yes"));
                        return;
                    }

                    newElement.Add(CommonColorConverter.Convert((Color)bc, setEelementName));
                    newElement.Add(new XElement(isDefaultName, "Yes"));
                }
                catch (Exception)
                {
                    newElement.Add(new XElement(isDefaultName, "Yes"));
                }
            }
            else
            {
                newElement.Add(new XElement(isDefaultName, "Yes"));
            }
        }

        /// <summary>
        /// 100 * temp / 100 cancels out, so the width is 24 per unit: 40, the default, gives 960,
        /// and 12.5 gives 300.
        /// </summary>
        private static string GetWidth(string input)
        {
            double temp;
            if (!double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out temp))
            {
                temp = 40;
            }

            return (24 * 100 * temp / 100).ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Works like GetWidth at 18 per unit, but never returns less than 40: 2 gives 40 and 15,
        /// the default, gives 270.
        /// </summary>
        private static string GetHeight(string input)
        {
            double temp;
            if (!double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out temp))
            {
                temp = 15;
            }

            return Math.Max(40, 18 * 100 * temp / 100).ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Divides by 100 and keeps at most three decimals, so 12.3456 gives 0.123 and 0.04 gives
        /// 0.
        /// </summary>
        private static string DivideBy100(string input)
        {
            double temp;
            if (!double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out temp))
            {
                temp = 0.1;
            }

            return (temp / 100).ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns 100 minus the value: 30 gives 70, 120 gives -20, and an unparsable value becomes
        /// 90 and gives 10.
        /// </summary>
        private static string SubtractBy100(string input)
        {
            double temp;
            if (!double.TryParse(input, NumberStyles.Float, CultureInfo.InvariantCulture, out temp))
            {
                temp = 90;
            }

            return (100 - temp).ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
