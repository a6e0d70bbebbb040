/*
 * Builds the ContainerVariable element, which names the plotted variable and gives its frequency
 * and multiplier. Three overloads produce this shape. The first takes a curve and an explicit
 * name. The second takes the name from the curve's own VariableName. The third reads the name from
 * a data set's Variable entries and falls back to the second overload when no data set is given.
 * The two overloads that derive a name swap the literal X-Coordinate and Y-Coordinate names for
 * XmlFileService's XCoordName and YCoordName.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineContainerVariableConverter
    {
        public static XElement Convert(XElement curve, string variableName)
        {
            XElement multiplier = curve.GetSubElement("EntityProperties").GetSubElement("Multiplier");
            string freqString = "Auto";
            var freqType = curve.GetValue("Frequency", "0");
            // Frequency is read with fallback "0" and converted by ToOfm2016Frequency; "Auto"
            // remains only when GetValue hands back null.
            if (freqType != null) freqString = freqType.ToOfm2016Frequency();
            XElement varContainer = new XElement("ContainerVariable", "");
            varContainer.Add(new XElement("VariableName", variableName));
            varContainer.Add(new XElement("FrequencyString", freqString)); // This is not always "Auto"
            XElement multi = new XElement("Multiplier", "");

            // An XMultiplier on the curve takes priority. When it is blank or whitespace, the
            // Multiplier under EntityProperties is converted instead. Both branches write the same
            // value to DefaultValue and UserValue, with IsDefault No and IsUserValueSet Yes.
            var newConversion = curve.GetValue("XMultiplier", "1");

            if (String.IsNullOrWhiteSpace(newConversion))
            {
                multi.Add(new XElement("DefaultValue", XmlFileService.Instance.ToOfm2016Multiplier(multiplier.GetValue("Multiplier", "1"))));
                multi.Add(new XElement("UserValue", XmlFileService.Instance.ToOfm2016Multiplier(multiplier.GetValue("Multiplier", "1"))));
                multi.Add(new XElement("IsDefault", "No"));
                multi.Add(new XElement("IsUserValueSet", "Yes"));
            }
            else
            {
                multi.Add(new XElement("DefaultValue", newConversion));
                multi.Add(new XElement("UserValue", newConversion));
                multi.Add(new XElement("IsDefault", "No"));
                multi.Add(new XElement("IsUserValueSet", "Yes"));
            }
            varContainer.Add(multi);
            return varContainer;
        }

        public static XElement Convert(XElement curve)
        {
            string variableName = curve.GetValue("VariableName", "");
            // Only the exact strings X-Coordinate and Y-Coordinate are replaced; any other name,
            // including an empty one, passes through unchanged.
            if (variableName == "X-Coordinate")
            {
                variableName = XmlFileService.XCoordName;
            }
            if (variableName == "Y-Coordinate")
            {
                variableName = XmlFileService.YCoordName;
            }
            return Convert(curve, variableName);
        }

        public static XElement Convert(XElement element, XElement dataSet, bool isYAxis)
        {
            // With no data set, the element is handled as a curve, so the name, frequency and
            // multiplier come from the curve path.
            if (dataSet == null)
            {
                return Convert(element);
            }

            // isYAxis chooses which Variable in the data set supplies the name: id 3 for the Y
            // axis, id 2 otherwise.
            string id = isYAxis ? "3" : "2";
            // The first Variable descendant whose id attribute matches is used, and its
            // VariableName is read with an empty fallback.
            string variableName = dataSet.Descendants("Variable").FirstOrDefault(x => x.Attribute("id").Value == id).GetValue("VariableName", "");
            if (variableName == "X-Coordinate")
            {
                variableName = XmlFileService.XCoordName;
            }
            if (variableName == "Y-Coordinate")
            {
                variableName = XmlFileService.YCoordName;
            }

            XElement multiplier = element.GetSubElement("Multiplier");
            XElement varContainer = new XElement("ContainerVariable", "");
            varContainer.Add(new XElement("VariableName", variableName));
            // Unlike the curve overloads, the frequency is fixed at Auto and the multiplier stays
            // at its default. The converted Multiplier (fallback "M") becomes DefaultValue,
            // UserValue is 0 and IsUserValueSet is No.
            varContainer.Add(new XElement("FrequencyString", "Auto"));
            XElement multi = new XElement("Multiplier", "");
            multi.Add(new XElement("DefaultValue", XmlFileService.Instance.ToOfm2016Multiplier(multiplier.GetValue("Multiplier", "M"))));
            multi.Add(new XElement("UserValue", "0"));
            multi.Add(new XElement("IsDefault", "Yes"));
            multi.Add(new XElement("IsUserValueSet", "No"));
            varContainer.Add(multi);
            return varContainer;
        }
    }
}
