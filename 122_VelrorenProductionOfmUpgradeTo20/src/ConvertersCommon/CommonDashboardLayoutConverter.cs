/*
 * Builds the DashboardLayout tree: a DockScene holding one outer DockSplitZone. That zone's first
 * child is an empty inner split zone, followed by one DockPort per graph in list order. Each port
 * carries the graph's name as both Name and Header and links to its view through the graph's Id.
 * Most boolean attributes are written with bool.ToString, which gives True or False.
 */
namespace Velroren.Production.Ofm.UpgradeTo2017.ConvertersCommon
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    using Velroren.Production.Ofm.UpgradeTo2017.Data;

    public static class CommonDashboardLayoutConverter
    {
        public static XElement Convert(List<GraphData> graphList)
        {
            var dashboardLayout = new XElement("DashboardLayout", "");
            var dockScene = new XElement("DockScene", "");
            dockScene.Add(new XAttribute("Title", ""));
            dockScene.Add(new XAttribute("AllowFloatingWindow", true.ToString()));
            dockScene.Add(new XAttribute("AllowPinning", false.ToString()));
            var dockSplitZone = new XElement("DockSplitZone", "");
            dockSplitZone.Add(new XAttribute("RelativeSize", "100"));
            dockSplitZone.Add(new XAttribute("Orientation", "0"));
            var innerDockSplitZone = new XElement("DockSplitZone", "");
            innerDockSplitZone.Add(new XAttribute("RelativeSize", "100"));
            innerDockSplitZone.Add(new XAttribute("Orientation", "1"));
            dockSplitZone.Add(innerDockSplitZone);
            foreach (var graph in graphList)
            {
                // Any graph whose name lacks Line, scatter graphs included, gets the bubble plot
                // view.
                var graphType = "BubblePlotView";
                if (graph.Name.Contains("Line"))
                {
                    graphType = "LineChartView";
                }

                var dockPort = new XElement("DockPort", "");

                dockPort.Add(new XAttribute("DataType", graphType));
                dockPort.Add(new XAttribute("AllClose", true.ToString()));
                dockPort.Add(new XAttribute("ShowViewPort", true.ToString()));
                dockPort.Add(new XAttribute("RelativeSize", "100"));
                dockPort.Add(new XAttribute("Name", graph.Name));
                dockPort.Add(new XAttribute("Header", graph.Name));
                // This attribute gets the bool itself, which LINQ to XML writes in lowercase as
                // true, unlike the ToString values above.
                dockPort.Add(new XAttribute("CanEditHeader", true));
                dockPort.Add(new XAttribute("ControlId", graph.Id));

                dockSplitZone.Add(dockPort);
            }

            dockScene.Add(dockSplitZone);

            dashboardLayout.Add(dockScene);
            return dashboardLayout;
        }
    }
}
