/*
 * Builds a SplitByCategory element with a fixed Category type and empty entity fields. Only
 * CategoryValueName varies: it takes the split's CategoryName, or an empty string when the data is
 * null or the name is blank.
 */
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineSplitByCategoryConverter
    {
        public static XElement Convert(SplitByData data)
        {
            XElement element = new XElement("SplitByCategory", "");
            element.Add(new XElement("IsCurrentEntity", "No"));
            element.Add(new XElement("CategoryTypeName", "Category"));
            element.Add(data == null || String.IsNullOrWhiteSpace(data.CategoryName) ? new XElement("CategoryValueName", "") : new XElement("CategoryValueName", data.CategoryName));
            element.Add(new XElement("EntityName", ""));
            element.Add(new XElement("DisplayName", ""));
            return element;
        }
    }
}
