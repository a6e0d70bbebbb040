/*
 * Builds a BubblePlot XML element for a scatter graph by appending, in a fixed order, the pieces
 * produced by the Scatter and Common converters: frame, margins, titles, background, X axis,
 * crosshair, text boxes, calculated text, images, legend and Y axis. The children appear in the
 * output in the same order they are added. The dataSet element is passed only to the axis
 * converters.
 */
using System.Xml.Linq;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System.Drawing;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterBubblePlotConverter
    {
        public static XElement Convert(GraphData graph, XElement dataSet)
        {
            var bubbleplot = new XElement("BubblePlot", "");

            var cdfLabel = graph?.Element.GetSubElement("CDFLabel");
            // A null graph or a graph without a CDFLabel gives an empty BubblePlot with no
            // children.
            if (cdfLabel == null) { return bubbleplot; }
            
            bubbleplot.Add(new XElement("Name", cdfLabel.GetValue("Name", "")));
            bubbleplot.Add(ScatterFrameConverter.Convert(graph));

            // The margins are fixed: 10 at the top and 0 on the other three sides.
            bubbleplot.Add(new XElement("LeftChartMargin", "0"));
            bubbleplot.Add(new XElement("TopChartMargin", "10"));
            bubbleplot.Add(new XElement("RightChartMargin", "0"));
            bubbleplot.Add(new XElement("BottomChartMargin", "0"));

            bubbleplot.Add(CommonChartTitleConverter.Convert(graph, graph.XPlotData));
            bubbleplot.Add(CommonChartSubTitleConverter.Convert(graph, graph.XPlotData));

            // The background is always white and flagged as the default.
            bubbleplot.Add(CommonColorConverter.Convert(Color.White, "ChartBackground"));
            bubbleplot.Add(new XElement("IsDefaultChartBackground", "Yes"));

            bubbleplot.Add(ScatterXAxisConverter.Convert(graph, dataSet));

            bubbleplot.Add(ScatterCrosshairConverter.Convert(graph));

            bubbleplot.Add(CommonTextBoxListConverter.Convert(graph));
            bubbleplot.Add(CommonCalculatedTextListConverter.Convert(graph, graph.XPlotData));

            bubbleplot.Add(CommonImageListConverter.Convert(graph));

            bubbleplot.Add(CommonLegendConverter.Convert(graph));

            bubbleplot.Add(ScatterYAxisConverter.Convert(graph, dataSet));

            bubbleplot.Add(new XElement("IsAnnotationsVisible", "No"));

            return bubbleplot;
        }
    }
}
