/*
 * Builds an axis Title element whose text comes from the first suitable Label, or else from the
 * axis Name, with AxisLabelFont as its font. A null axis yields an empty Title.
 */
using System.Text;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineTitleConverter
    {
        public static XElement Convert(XElement element)
        {
            XElement result = new XElement("Title", "");
            if (element == null)
            {
                return result;
            }

            result.Add(new XElement("IsVisible", element.GetValue("Show", "Yes")));
            var labels = element.Descendants("Label");
            var labelStr = string.Empty;
            foreach (var l in labels)
            {
                // Only a Label directly inside a CLabel, or one with no parent, is used. The loop
                // stops at the first match in document order.
                if (l.Parent == null || l.Parent.Name == "CLabel")
                {
                    labelStr = l.GetValue("Label", "");
                    break;
                }
            }
            // The two coordinate labels are replaced by the fixed Headerid texts.
            if(labelStr == "X-Coordinate")
            {
                labelStr = "Headerid.Xcoordinate";
            }
            if (labelStr == "Y-Coordinate")
            {
                labelStr = "Headerid.Ycoordinate";

            }
            // An empty or whitespace label falls back to the axis Name.
            if(string.IsNullOrWhiteSpace(labelStr))
            {
                labelStr = element.GetValue("Name", "");
            }
            result.Add(new XElement("Text", labelStr));
            result.Add(LineFontConverter.Convert(element, "AxisLabelFont"));
            result.Add(new XElement("IsCustomText", "No"));
            result.Add(new XElement("TextAlignment", "Left"));

            return result;
        }
    }
}
