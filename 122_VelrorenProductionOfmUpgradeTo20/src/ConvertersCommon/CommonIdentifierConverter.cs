/*
 * Builds an identifier element under the given name that points at the current entity, with None
 * for the category type and value and empty entity and display names; the element argument does
 * not change the result, so callers may pass null.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Xml.Linq;

    public static class CommonIdentifierConverter
    {
        public static XElement Convert(XElement element, string name)
        {
            var newelement = new XElement(name, "");
            newelement.Add(new XElement("IsCurrentEntity", "Yes"));
            newelement.Add(new XElement("CategoryTypeName", "None"));
            newelement.Add(new XElement("CategoryValueName", "None"));
            newelement.Add(new XElement("EntityName", ""));
            newelement.Add(new XElement("DisplayName", ""));
            return newelement;
        }
    }
   
} 
