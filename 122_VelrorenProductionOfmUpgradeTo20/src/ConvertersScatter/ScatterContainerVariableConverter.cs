/*
 * Builds a ContainerVariable element naming the variable plotted on an axis. It looks up the
 * Variable in the data set whose VarPlotName matches the axis Annotations Name. The frequency and
 * multiplier are fixed defaults.
 */
using System.Linq;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterContainerVariableConverter
    {
        public static XElement Convert(XElement axis, XElement dataSet, bool isYAxis)
        {
            var containerVariable = new XElement("ContainerVariable", "");
            // A null data set gives an empty ContainerVariable with no children.
            if (dataSet == null) { return containerVariable; }
            var annotation = axis.Element("Annotations");
            var name = annotation?.GetValue("Name", string.Empty);
            // When the axis has no Annotations, name is null, so the first Variable without a
            // VarPlotName child matches.
            var field = dataSet.Descendants("Variable").FirstOrDefault(x => x.Element("VarPlotName")?.Value == name);
            var variableName = field.GetValue("VariableName", "");
            // The two coordinate names are replaced with the names XmlFileService supplies; any
            // other name passes through unchanged.
            if (variableName == "X-Coordinate") { variableName = XmlFileService.XCoordName; }
            if (variableName == "Y-Coordinate") { variableName = XmlFileService.YCoordName; }
            
            containerVariable.Add(new XElement("VariableName", variableName));
            containerVariable.Add(new XElement("FrequencyString", "Auto"));

            var multiplier = new XElement("Multiplier", "");
            multiplier.Add(new XElement("DefaultValue", ""));
            multiplier.Add(new XElement("UserValue", ""));
            multiplier.Add(new XElement("IsDefault", "Yes"));
            multiplier.Add(new XElement("IsUserValueSet", "No"));
            containerVariable.Add(multiplier);
            return containerVariable;
        }
    }
}
