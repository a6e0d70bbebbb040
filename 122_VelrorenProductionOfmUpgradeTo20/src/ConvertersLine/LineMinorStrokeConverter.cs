/*
 * Builds the MinorStroke element from the axis's Tics child rather than Grids, and always writes
 * IsVisible as No. The Tics Show value, read as true only when it is Yes, still sets the flag
 * passed to GetLineWidth and GetLineType, and both thickness elements receive the same width.
 */
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using System.Drawing;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineMinorStrokeConverter
    {
        public static XElement Convert(XElement element)
        {
            XElement subElement = element.GetSubElement("Tics");
            var show = subElement.GetValue("Show", "Yes") == "Yes";
            XElement result = new XElement("MinorStroke", "");
            result.Add(new XElement("IsVisible", "No"));
            result.Add(CommonColorConverter.Convert(subElement.GetColor("Color", Color.White), "Color"));
            result.Add(new XElement("Thickness", subElement.GetLineWidth(show)));
            result.Add(new XElement("CustomThickness", subElement.GetLineWidth(show)));
            result.Add(new XElement("LineType", subElement.GetLineType(show)));

            return result;
        }
    }
}
