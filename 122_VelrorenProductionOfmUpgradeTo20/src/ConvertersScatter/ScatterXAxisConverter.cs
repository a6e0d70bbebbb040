/*
 * Assembles the XAxis element from the graph's XAxis sub-element and the shared Grid settings. It
 * delegates the scale, title, label, minor and major strokes, ticks and container variable to the
 * Scatter converters. Of these, only the minor stroke's visibility depends on which axis is being
 * built.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.Data;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterXAxisConverter
    {
        public static XElement Convert(GraphData graph, XElement dataSet)
        {
            var xAxis = graph.Element.GetSubElement("XAxis");

            var axis = new XElement("XAxis", "");
            // IsDefaultColor comes first here but after the label in the Y axis; the output
            // follows each Add order.
            axis.Add(new XElement("IsDefaultColor", "No"));
            axis.Add(ScatterScaleConverter.Convert(xAxis, dataSet));
            axis.Add(ScatterTitleConverter.Convert(xAxis, dataSet, false));
            axis.Add(ScatterLabelConverter.Convert(graph, "Label"));
            axis.Add(ScatterMinorStrokeConverter.Convert(graph, false));
            axis.Add(ScatterMajorStrokeConverter.Convert(graph));
            axis.Add(ScatterTicsConverter.Convert(graph));
            axis.Add(ScatterContainerVariableConverter.Convert(xAxis, dataSet, false));

            return axis;
        }
    }
}
