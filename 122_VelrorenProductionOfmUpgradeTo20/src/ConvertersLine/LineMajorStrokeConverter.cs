/*
 * Builds the MajorStroke element from the axis's Grids child, always marked visible, with
 * Thickness and CustomThickness set to the same line width. Unlike the Tics-based converters, it
 * passes a fixed true to GetLineWidth and GetLineType instead of a flag derived from Show.
 */
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using System.Drawing;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineMajorStrokeConverter
    {
        public static XElement Convert(XElement element)
        {
            XElement subElement = element.GetSubElement("Grids");
            XElement result = new XElement("MajorStroke", "");
            result.Add(new XElement("IsVisible", "Yes"));
            result.Add(CommonColorConverter.Convert(subElement.GetColor("Color", Color.White), "Color"));
            result.Add(new XElement("Thickness", subElement.GetLineWidth(true)));
            result.Add(new XElement("CustomThickness", subElement.GetLineWidth(true)));
            result.Add(new XElement("LineType", subElement.GetLineType(true)));

            return result;
        }
    }
}
