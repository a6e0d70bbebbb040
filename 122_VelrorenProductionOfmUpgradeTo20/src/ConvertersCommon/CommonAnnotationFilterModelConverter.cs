/*
 * Builds a fixed AnnotationFilterModel element that sets IsFilteredByRelatedEntities to Yes and
 * leaves the selected category list and the filter string empty, whatever graph list is passed.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class CommonAnnotationFilterModelConverter
    {
        public static XElement Convert(List<GraphData> graphList)
        {
            var newelement = new XElement("AnnotationFilterModel", "");
            newelement.Add(new XElement("IsFilteredByRelatedEntities", "Yes"));
            newelement.Add(new XElement("SelectedCategoryList", ""));
            newelement.Add(new XElement("FilterString", ""));
            return newelement;
        }
    }
}
