/*
 * Builds the CrossHair element of a scatter chart from the XPLOT_ORIGIN child of the graph's
 * XPlotData. The element covers visibility, colour, line thickness and the X and Y positions, and
 * the old numeric flags 1 and 0 become Yes and No.
 */
using Velroren.Production.Ofm.UpgradeTo2017.Data;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon;
using System;
using System.Xml.Linq;

namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter
{
    public static class ScatterCrosshairConverter
    {
        public static XElement Convert(GraphData graph)
        {
            var xPlotOrigin = graph.XPlotData.GetSubElement("XPLOT_ORIGIN");
            var crosshair = new XElement("CrossHair", "");
            crosshair.Add(new XElement("IsVisible", xPlotOrigin.GetValue("Show", "0") == "1" ? "Yes" : "No"));
            // LineColor holds a colour number (fallback 1), which ColorNumberToColor turns into a
            // Color.
            crosshair.Add(CommonColorConverter.Convert(xPlotOrigin.GetValue("LineColor", "1").ColorNumberToColor(), "Color"));

            var thickness = xPlotOrigin.GetValue("LineWidth", "2"); //2 being a default width
            if (thickness == "0") //0 being a hairline
            {
                thickness = "1"; //1 is also hairline
            }
            crosshair.Add(new XElement("Thickness", thickness));
            var x = new XElement("X", "");
            x.Add(new XElement("DefaultValue", "0"));
            x.Add(new XElement("UserValue", xPlotOrigin.GetValue("Xo", "0")));
            // XCenter 1 marks the default position, and XCenter 0 makes Xo the user value. Any
            // other XCenter value leaves both flags set to No.
            x.Add(new XElement("IsDefault", xPlotOrigin.GetValue("XCenter", "0") == "1" ? "Yes" : "No"));
            x.Add(new XElement("IsUserValueSet", xPlotOrigin.GetValue("XCenter", "0") == "0" ? "Yes" : "No"));
            crosshair.Add(x);

            // The Y entry follows the same rule, using YCenter and Yo.
            var y = new XElement("Y", "");
            y.Add(new XElement("DefaultValue", "0"));
            y.Add(new XElement("UserValue", xPlotOrigin.GetValue("Yo", "0")));
            y.Add(new XElement("IsDefault", xPlotOrigin.GetValue("YCenter", "0") == "1" ? "Yes" : "No"));
            y.Add(new XElement("IsUserValueSet", xPlotOrigin.GetValue("YCenter", "0") == "0" ? "Yes" : "No"));
            crosshair.Add(y);

            return crosshair;
        }

    }

}
