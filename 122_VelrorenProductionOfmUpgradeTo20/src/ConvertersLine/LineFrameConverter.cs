/*
 * Copies the graph's Frame settings into a Frame element: visibility, border color, line width as
 * Thickness, and fill color as Fill. When a value is absent it falls back to the defaults given to
 * GetValue and GetColor (Yes, 1, black, white). CustomThickness is always written as 0.
 */
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System;
using System.Text;
using System.Drawing;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineFrameConverter
    {
        public static XElement Convert(GraphData graph)
        {
            var subElement = graph.Element.GetSubElement("Frame");
            string show = subElement.GetValue("Show", "Yes");
            string lineWidth = subElement.GetValue("LineWidth", "1");
            Color colorAttr = subElement.GetColor("Color", Color.Black);
            Color fillAttr = subElement.GetColor("FillColor", Color.White);

            XElement result = new XElement("Frame", "");
            // Show is copied as text, so any value other than Yes or No passes through unchanged.
            result.Add(new XElement("IsVisible", show));
            result.Add(CommonColorConverter.Convert(colorAttr, "Color"));
            result.Add(new XElement("Thickness", lineWidth));
            result.Add(new XElement("CustomThickness", "0"));
            result.Add(CommonColorConverter.Convert(fillAttr, "Fill"));

            return result;
        }
    }
}
