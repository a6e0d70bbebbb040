/*
 * Builds an EntityIdentifier element that records which entity and category a line curve belongs
 * to. Convert sets the caller's count as the id and adds the model type names. It then calls
 * GetCurrentEntity to fill IsCurrentEntity and GetCategoryValueName to fill the category label.
 * Both helpers are public and return plain strings.
 */
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using System;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineEntityIdentifierConverter
    {
        public static XElement Convert(XElement curve, int count)
        {
            XElement element = new XElement("EntityIdentifier", "");
            element.Add(new XAttribute("id", count));
            element.Add(new XAttribute("ElementType", "Velroren.Production.Ofm.Charts.Common.Models.EntityIdentifier"));
            element.Add(new XAttribute("AssemblyName", "Velroren.Production.Ofm.Charts.Common, Version=1.0.0.0, Culture=neutral, PublicKeyToken=fe97e6faa0a69b90"));

            var curCurEnt = GetCurrentEntity(curve);
            var groupType = curve.GetValue("GroupType", "2");
            element.Add(new XElement("IsCurrentEntity", curCurEnt));
            // GroupType (fallback "2") picks the category type when the curve is not tied to the
            // current entity: 0 gives FilterArchive, 3 and -2 give PatternSet, and anything else
            // gives Category. A current-entity curve always gets None.
            switch (groupType)
            {
                case "0":
                    element.Add(new XElement("CategoryTypeName", (curCurEnt == "Yes" ? "None" : "FilterArchive")));
                    break;
                case "3":
                    element.Add(new XElement("CategoryTypeName", (curCurEnt == "Yes" ? "None" : "PatternSet")));
                    break;
                case "-2":
                    element.Add(new XElement("CategoryTypeName", (curCurEnt == "Yes" ? "None" : "PatternSet")));
                    break;
                default:
                    element.Add(new XElement("CategoryTypeName", (curCurEnt == "Yes" ? "None" : "Category")));
                    break;
            }
            // Only GroupType 3 gets the "Pattern: " prefix, so a -2 curve becomes PatternSet
            // without it. For example, GroupName PATTERN_A with type 3 gives "Pattern: Pattern_A".
            element.Add(new XElement("CategoryValueName", (groupType == "3" ? "Pattern: " : "") + GetCategoryValueName(curve)));
            element.Add(new XElement("EntityName", curve.GetValue("LoadName", "")));
            element.Add(new XElement("DisplayName", curve.GetValue("LoadName", "")));
            return element;
        }

        public static string GetCurrentEntity(XElement element)
        {
            // A null element counts as the current entity. Otherwise EntityName is compared with
            // XmlFileService.CURRENT, which is also the value passed to GetValue as the fallback.
            if (element == null)
                return "Yes";
            var entity = element.GetValue("EntityName", XmlFileService.CURRENT);
            if (entity == XmlFileService.CURRENT)
                return "Yes";

            return "No";
        }

        public static string GetCategoryValueName(XElement element)
        {
            if (element == null)
                return "";
            var category = element.GetValue("GroupName", XmlFileService.CURRENT);

            // The case-sensitive replace runs before the CURRENT check. A CURRENT match returns
            // the word Current, and a blank or whitespace result collapses to an empty string.
            category = category.Replace("PATTERN", "Pattern");

            var retVal = (category == XmlFileService.CURRENT) ? "Current" : category;
            if (!String.IsNullOrWhiteSpace(retVal))
            {
                return retVal;
            }

            return "";
        }
    }
}
