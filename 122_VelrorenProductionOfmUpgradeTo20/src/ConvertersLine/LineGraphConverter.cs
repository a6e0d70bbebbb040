/*
 * Assembles the LineGraph element for one graph by calling the frame, title, text, image, legend
 * and axis converters in a fixed order; the order of Add calls is the order of children in the
 * output. Margins, background and annotation visibility are fixed values. A SyncChannel element is
 * added last, and only when the plot data's InternalData holds an integer InternalFlag.
 */
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using System;
using System.Text;
using System.Drawing;
using System.Xml.Linq;
using static Velroren.Production.Ofm.UpgradeTo2017.Extensions;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine
{
    public static class LineGraphConverter
    {
        public static XElement Convert(GraphData graph, XElement plotData, int numberOfGraphs)
        {
            XElement result = new XElement("LineGraph", "");
            //  <Name>LFT - N</Name>
            result.Add(new XElement("Name", graph.Name));
            //  <Frame>
            result.Add(LineFrameConverter.Convert(graph));
            //  <LeftChartMargin>0</LeftChartMargin>
            //  <TopChartMargin>10</TopChartMargin>
            //  <RightChartMargin>0</RightChartMargin>
            //  <BottomChartMargin>0</BottomChartMargin>
            result.Add(new XElement("LeftChartMargin", "0"));
            result.Add(new XElement("TopChartMargin", "10"));
            result.Add(new XElement("RightChartMargin", "0"));
            result.Add(new XElement("BottomChartMargin", "0"));
            //  <ChartTitle>
            result.Add(CommonChartTitleConverter.Convert(graph, plotData));
            //  <ChartSubTitle>
            result.Add(CommonChartSubTitleConverter.Convert(graph, plotData));
            //  <ChartBackground>
            //    <Color Alpha="255" Red="255" Green="255" Blue="255" />
            //  </ChartBackground>
            //  <IsDefaultChartBackground>Yes</IsDefaultChartBackground>
            result.Add(CommonColorConverter.Convert(Color.White, "ChartBackground"));
            result.Add(new XElement("IsDefaultChartBackground", "Yes"));
            //  <TextBoxList />
            result.Add(CommonTextBoxListConverter.Convert(graph));
            //  <CalculatedTextList />
            result.Add(CommonCalculatedTextListConverter.Convert(graph, plotData));
            //  <ImageList />
            result.Add(CommonImageListConverter.Convert(graph));
            //  <Legend>
            result.Add(CommonLegendConverter.Convert(graph));
            //  <YAxes />
            result.Add(LineYAxesConverter.Convert(graph));
            //  <IsAnnotationsVisible>No</IsAnnotationsVisible>
            result.Add(new XElement("IsAnnotationsVisible", "No"));
            //  <XAxis />
            result.Add(LineXAxisConverter.Convert(graph, null));

            //    <SyncChannel>A</SyncChannel>
            //</LineGraph>
            XElement internalData = plotData.GetSubElement("InternalData");
            long syncLong;
            // The flag is parsed as a signed long and reinterpreted as unsigned so that bit 0 can
            // be tested. A missing InternalData or a non-integer flag leaves SyncChannel out
            // entirely.
            if (internalData != null && long.TryParse(internalData.GetValue("InternalFlag", ""), out syncLong))
            {
                ulong syncInternalFlag = (ulong)syncLong;
                bool y_Axis_Sync_Flag = (syncInternalFlag & 1) > 0;

                // Channel A needs both the sync bit and more than one graph. Flag 5 with two
                // graphs gives A, while flag 5 with one graph, or flag 4 with any count, gives
                // None.
                result.Add((y_Axis_Sync_Flag && numberOfGraphs > 1) ? new XElement("SyncChannel", "A") : new XElement("SyncChannel", "None"));
            }

            return result;
        }
    }
}
