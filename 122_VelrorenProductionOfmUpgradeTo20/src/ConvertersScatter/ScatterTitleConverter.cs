/*
 * Builds an axis Title whose text is the VarPlotName of the data-set Variable that matches the
 * axis Annotations Name. Its font comes from the axis TextAnnoFont.
 */
using System.Linq;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterTitleConverter
    {
        public static XElement Convert(XElement axis, XElement dataSet, bool isYAxis)
        {
            var title = new XElement("Title", "");
            // A null data set gives an empty Title that has no IsVisible child either.
            if (dataSet == null) { return title; }
            title.Add(new XElement("IsVisible", "Yes"));
            var annotation = axis.Element("Annotations");
            var name = annotation?.GetValue("Name", string.Empty);
            // This is the same lookup as in ScatterContainerVariableConverter. The text written is
            // the matched VarPlotName, which equals the annotation name itself.
            var field = dataSet.Descendants("Variable").FirstOrDefault(x => x.Element("VarPlotName")?.Value == name);
            title.Add(new XElement("Text", field.GetValue("VarPlotName", "")));

            var font = axis.GetSubElement("TextAnnoFont");
            title.Add(ScatterFontConverter.Convert(font));
            title.Add(new XElement("IsCustomText", "No"));
            title.Add(new XElement("TextAlignment", "Left"));

            return title;
        }
    }
}
