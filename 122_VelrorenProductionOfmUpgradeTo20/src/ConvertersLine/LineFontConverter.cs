using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using System.Linq;
using System.Drawing;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineFontConverter
    {
        /// <summary>
        /// Maps an OfmFont to the new Font block; id selects which font, and a null element gives
        /// an empty Font.
        /// </summary>
        public static XElement Convert(XElement element, string id)
        {
            //< IsVisible > Yes </ IsVisible >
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
            XElement result = new XElement("Font", "");
            if(element == null)
            {
                return result;
            }
            // An OfmFont descendant without an id attribute is read as having a null id.
            var OfmFont = element.Descendants("OfmFont").FirstOrDefault(x => (string)x.Attribute("id") == id) ?? element.GetSubElement("OfmFont");
            result.Add(new XElement("Name", OfmFont.GetValue("FaceName", "Segoe UI")));
            // Heights can be stored negative; stripping the minus keeps the magnitude, so "-13"
            // becomes "13".
            result.Add(new XElement("Size", OfmFont.GetValue("Height", "11").Replace("-","")));
            result.Add(new XElement("IsBold", IsBold(OfmFont)));
            result.Add(new XElement("IsItalic", IsItalic(OfmFont)));
            result.Add(CommonEnhancedColorConverter.Convert(OfmFont.GetColor("FontColor", Color.Black), "Color"));

            return result;
        }

        private static string IsItalic(XElement element)
        {
            return element.GetValue("Italic", "0") == "0" ? "No" : "Yes";
        }

        private static string IsBold(XElement element)
        {
            // Only weight 400 counts as normal; any other value, lighter ones included, is written
            // as bold.
            return element.GetValue("Weight", "400") == "400" ? "No" : "Yes";
        }
    }
}
