/*
 * Builds the Tics element from the axis's Tics child. IsVisible copies the Show text as written,
 * while the width and line type use a flag that is true only when Show is Yes. Both thickness
 * elements get the same width, and Length is fixed at 10.
 */
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using System.Drawing;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineTicsConverter
    {
        public static XElement Convert(XElement element)
        {
            XElement subElement = element.GetSubElement("Tics");
            var show = subElement.GetValue("Show", "Yes") == "Yes";
            XElement result = new XElement("Tics", "");
            result.Add(new XElement("IsVisible", subElement.GetValue("Show", "Yes")));
            result.Add(CommonColorConverter.Convert(subElement.GetColor("Color", Color.White), "Color"));
            result.Add(new XElement("Thickness", subElement.GetLineWidth(show)));
            result.Add(new XElement("CustomThickness", subElement.GetLineWidth(show)));
            result.Add(new XElement("Length", "10"));
            result.Add(new XElement("LineType", subElement.GetLineType(show)));

            return result;
        }
    }
}
