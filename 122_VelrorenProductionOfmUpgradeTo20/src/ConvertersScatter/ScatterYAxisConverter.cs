/*
 * Assembles the YAxis element from the graph's YAxis sub-element and the shared Grid settings.
 * Beyond what the X axis carries, it adds ShowLabel, the data Curve, the fit curves and their
 * visibility flag.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.Data;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterYAxisConverter
    {
        public static XElement Convert(GraphData graph, XElement dataSet)
        {
            var yAxis = graph.Element.GetSubElement("YAxis");

            var axis = new XElement("YAxis", "");
            axis.Add(ScatterScaleConverter.Convert(yAxis, dataSet));
            axis.Add(ScatterTitleConverter.Convert(yAxis, dataSet, true));
            axis.Add(ScatterLabelConverter.Convert(graph, "Label"));
            axis.Add(new XElement("IsDefaultColor", "No"));
            axis.Add(ScatterMinorStrokeConverter.Convert(graph, true));
            axis.Add(ScatterMajorStrokeConverter.Convert(graph));
            axis.Add(ScatterTicsConverter.Convert(graph));
            // ShowNumbers is read from XPlotData itself here, not from its Grid child as
            // ScatterLabelConverter reads it, so the two can give different results.
            axis.Add(new XElement("ShowLabel", graph.XPlotData.GetValue("ShowNumbers", "White") == "White" ? "No" : "Yes"));
            axis.Add(ScatterCurveConverter.Convert(yAxis, graph, dataSet));
            axis.Add(ScatterFitCurvesConverter.Convert(graph));

            var xplotMath = graph.XPlotData.GetSubElement("XPLOT_MATH");
            // This reads the same Show value as the fit curve's own IsVisible, so the two flags
            // always agree.
            axis.Add(new XElement("IsFitCurvesVisible", xplotMath.GetValue("Show", "0") == "1" ? "Yes" : "No"));

            return axis;
        }
    }
}
