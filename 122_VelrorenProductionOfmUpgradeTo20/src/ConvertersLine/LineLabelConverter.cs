using System;
using System.Text;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineLabelConverter
    {
        /// <summary>
        /// The cLabel argument only supplies the font; visibility is always "Yes" and the text
        /// always empty, as in the target layout shown below.
        /// </summary>
        public static XElement Convert(XElement cLabel, string name)
        {
            //            < IsVisible > Yes </ IsVisible >
            //< Text />
            //< Font >
            //  < Name > Segoe UI </ Name >
            //  < Size > 11 </ Size >
            //  < IsBold > No </ IsBold >
            //  < IsItalic > No </ IsItalic >
            //  < Color >
            //    < Color Alpha = "255" Red = "0" Green = "0" Blue = "0" />
            //  </ Color >
            //</ Font >
            XElement result = new XElement(name, "");
            result.Add(new XElement("IsVisible", "Yes"));
            result.Add(new XElement("Text", ""));
            // The font is looked up by the "AxisFont" id, falling back to the first OfmFont child.
            result.Add(LineFontConverter.Convert(cLabel, "AxisFont"));
            return result;
        }
    }
}
