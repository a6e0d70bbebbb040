/*
 * Writes a colour as an enhanced colour element. IsDefaultColor is set to No, DefaultColor is a
 * fixed black and CustomColor is the given colour, each written as A, R, G and B children.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Drawing;
    using System.Xml.Linq;

    public static class CommonEnhancedColorConverter
    {
        public static XElement Convert(Color color, string name)
        {
            var element = new XElement(name, "");
            element.Add(new XElement("IsDefaultColor", "No"));

            var defaultColor = new XElement("DefaultColor", "");
            // The default is opaque black (alpha 255, every channel 0) whatever colour is passed
            // in.
            defaultColor.Add(new XElement("A", 255));
            defaultColor.Add(new XElement("R", 0));
            defaultColor.Add(new XElement("G", 0));
            defaultColor.Add(new XElement("B", 0));
            element.Add(defaultColor);

            var customColor = new XElement("CustomColor", "");
            customColor.Add(new XElement("A", color.A));
            customColor.Add(new XElement("R", color.R));
            customColor.Add(new XElement("G", color.G));
            customColor.Add(new XElement("B", color.B));
            element.Add(customColor);

            return element;
        }
    }
}
