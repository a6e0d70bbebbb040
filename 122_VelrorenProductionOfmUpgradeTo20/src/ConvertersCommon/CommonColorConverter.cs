/*
 * Writes a System.Drawing colour as an element with the given name whose A, R, G and B children
 * hold its byte components, each from 0 to 255.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Drawing;
    using System.Xml.Linq;

    public static class CommonColorConverter
    {
        public static XElement Convert(Color color, string name)
        {
            var element = new XElement(name, "");
            element.Add(new XElement("A", color.A));
            element.Add(new XElement("R", color.R));
            element.Add(new XElement("G", color.G));
            element.Add(new XElement("B", color.B));
            return element;
        }
    }   
}
