/*
 * Converts a source font element into the target Font element. It maps the face name, the absolute
 * height, the bold and italic flags and the color, using the two private extension methods for the
 * flags.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterFontConverter
    {
        public static XElement Convert(XElement font)
        {
            var newFont = new XElement("Font", "");
            newFont.Add(new XElement("Name", font.GetValue("FaceName", "Segoe UI")));
            // Every hyphen is removed, so a height of "-13" becomes "13".
            newFont.Add(new XElement("Size", font.GetValue("Height", "11").Replace("-", "")));
            newFont.Add(new XElement("IsBold", font.IsBold()));
            newFont.Add(new XElement("IsItalic", font.IsItalic()));
            // The color goes through CommonEnhancedColorConverter, unlike the other scatter
            // converters, which use CommonColorConverter.
            newFont.Add(CommonEnhancedColorConverter.Convert(font.GetColor("FontColor", System.Drawing.Color.Black), "Color"));

            return newFont;
        }

        private static string IsItalic(this XElement element)
        {
            // Any Italic value other than "0" counts as italic.
            return element.GetValue("Italic", "0") != "0" ? "Yes" : "No";
        }

        private static string IsBold(this XElement element)
        {
            // Any Weight other than "400" counts as bold, so both "700" and "300" give "Yes".
            return element.GetValue("Weight", "400") != "400" ? "Yes" : "No";
        }
    }
}
