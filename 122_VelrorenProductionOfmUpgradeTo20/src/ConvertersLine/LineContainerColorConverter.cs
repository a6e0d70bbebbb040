/*
 * Builds a fixed Color element for a curve container. CommonColorConverter turns black into both
 * the default and the user value, and the element is flagged as default and as user-set, so the
 * result is the same on every call.
 */
using System;
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using System.Drawing;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineContainerColorConverter
    {
        public static XElement Convert(XElement yAxis)
        {
            XElement color = new XElement("Color", "");
            color.Add(CommonColorConverter.Convert(Color.Black, "DefaultValue"));
            color.Add(CommonColorConverter.Convert(Color.Black, "UserValue"));
            color.Add(new XElement("IsDefault", "Yes"));
            color.Add(new XElement("IsUserValueSet", "Yes"));

            return color;
        }
    }
}
