/*
 * Returns a new ViewData element with empty content, created again on each call.
 */
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineViewDataConverter
    {
        public static XElement Convert(XElement element)
        {
            XElement viewData = new XElement("ViewData", "");
            return viewData;
        }
    }
}
