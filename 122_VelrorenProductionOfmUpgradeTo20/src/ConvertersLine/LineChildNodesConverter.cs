/*
 * Returns a new ChildNodes element with empty content, created again on each call.
 */
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineChildNodesConverter
    {
        public static XElement Convert(XElement element)
        {
            XElement childNodes = new XElement("ChildNodes", "");
            return childNodes;
        }
    }
}
