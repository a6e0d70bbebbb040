using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Velroren.Production.Ofm.UpgradeTo2017;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersLine;
using Velroren.Production.Ofm.UpgradeTo2017.ConvertersScatter;
using Xunit;

namespace Velroren.Production.Ofm.UpgradeTo2017.Tests
{
    /// <summary>
    /// Converts old Line and Scatter plot XML the way the upgrade tester does (per plot element,
    /// after the workspace document is loaded) and checks the 2017 analysis it gives.
    /// </summary>
    public class PlotConverterTests
    {
        private const string Headers =
            "<Headers><Header id='1'><Show>Yes</Show><Command>\"Oil rate\"</Command></Header>" +
            "<Header id='2'><Command>Wells</Command></Header><Header id='3'><Command>@Sum(Oil)</Command></Header></Headers>";

        private static XElement Curve(int id, string variable, string entity, string group = null, string groupType = null) =>
            XElement.Parse($"<Curve id='{id}'><EntityProperties><VariableName>{variable}</VariableName>" +
                           "<Multiplier><Multiplier>M</Multiplier></Multiplier></EntityProperties>" +
                           $"<EntityName>{entity}</EntityName><LoadName>{entity}</LoadName><LineColor>#FF0000</LineColor>" +
                           "<LineType>Dashed</LineType><PointType>Square</PointType><XMultiplier></XMultiplier><Frequency>4</Frequency>" +
                           (group == null ? "" : $"<GroupName>{group}</GroupName><GroupType>{groupType}</GroupType>") + "</Curve>");

        private static XElement LinePlot(params XElement[] curves)
        {
            var plot = XElement.Parse("<Plot id='Rates'><Settings><Version>2010</Version><Name>Rates</Name></Settings>" +
                "<Graphs><Graph><Frame><Color>#0000FF</Color></Frame><XAxis><ScaleType>Date</ScaleType></XAxis>" +
                "<YAxis><YAxisData><HowToPlot>Stack</HowToPlot></YAxisData><AxisScale id='UserScale'/><AxisScale id='DefaultScale'/><AxisScale id='LogScale'/></YAxis>" +
                "</Graph></Graphs><PlotData>" + Headers + "<InternalData><InternalFlag>1</InternalFlag></InternalData></PlotData></Plot>");
            plot.Descendants("YAxis").Single().Add(curves);
            return plot;
        }

        private static string Text(XNode node, string path) => (string)node.XPathSelectElement(path);

        [Fact]
        public void Line_plot_becomes_a_2017_line_analysis_with_a_container_per_variable()
        {
            XmlFileService.Instance.LoadXmlDocument(XDocument.Parse(
                "<Workspace><Multipliers><Multiplier><Name>Thousand</Name><EnglishLabel>M</EnglishLabel><Factor>1000</Factor></Multiplier></Multipliers></Workspace>"));

            var converted = LinePlotConverter.Convert(LinePlot(Curve(0, "Oil", "W1"), Curve(1, "Gas", "W1"), Curve(2, "Oil", "W2")), true);

            var analysis = converted.XPathSelectElement("/EXPORTED_NODE/Analysis");
            Assert.Equal("Rates", (string)analysis.Attribute("id"));
            Assert.Equal(new[] { "Velroren.Production.Ofm.Dashboard.DashboardAnalysis", "2018.1", "Rates" },
                analysis.Element("Settings").Elements().Select(e => e.Value));
            var line = analysis.XPathSelectElement("Data/PluginData/ChildAnalyses/LineAnalysis");
            Assert.Equal("Line1", (string)line.Attribute("Name"));
            Assert.Equal("Line1", (string)analysis.XPathSelectElement("Data/PluginData/DashboardLayout//DockPort").Attribute("Name"));
            var graph = line.Element("LineGraph");
            Assert.Equal("Oil rate", Text(graph, "ChartTitle/Text"));
            Assert.Equal("Wells", Text(graph, "ChartSubTitle/Text"));
            Assert.Equal("@Sum(Oil)", Text(graph, "CalculatedTextList/CalculatedVariableTextBox/VariableText"));
            Assert.Equal("255", Text(graph, "Frame/Color/B"));
            Assert.Equal("None", Text(graph, "SyncChannel"));
            Assert.Equal("No", Text(graph, "XAxis/Scale/IsNumericAxis"));

            var axis = graph.XPathSelectElement("YAxes/OfmYAxis");
            Assert.Equal("Stacked", Text(axis, "ChartType"));
            var containers = axis.Element("CurveContainers").Elements("OfmCurveContainer").ToList();
            Assert.Equal(new[] { "Oil", "Gas" }, containers.Select(c => Text(c, "ContainerVariable/VariableName")));
            Assert.Equal(new[] { "W1", "W2" }, containers[0].XPathSelectElements("EntityIdentifiers/EntityIdentifier/EntityName").Select(e => e.Value));
            Assert.Equal("Thousand", Text(containers[0], "ContainerVariable/Multiplier/UserValue"));
            Assert.Equal("Month", Text(containers[0], "ContainerVariable/FrequencyString"));
            var curve = containers[1].XPathSelectElement("Curves/OfmCurveBase");
            Assert.Equal("Dash", Text(curve, "LineType"));
            Assert.Equal("Square", Text(curve, "PointType"));
            Assert.Equal(new[] { "255", "255", "0", "0" }, curve.Element("Color").Elements().Select(e => e.Value));
        }

        [Fact]
        public void Scatter_plot_becomes_a_2017_scatter_analysis_with_its_axis_variables()
        {
            var plot = XElement.Parse("<ScatterPlot id='Cross'><Graphs><Graph><CDFLabel><Name>Oil vs Water</Name></CDFLabel>" +
                "<XAxis><Annotations><Name>Cum Oil</Name></Annotations><Min>0</Min><Max>100</Max><Inc>10</Inc></XAxis>" +
                "<YAxis><Annotations><Name>Water</Name></Annotations></YAxis></Graph></Graphs>" +
                "<PlotData>" + Headers + "<Variables><Variable id='2'><VarPlotName>Cum Oil</VarPlotName><VariableName>X-Coordinate</VariableName></Variable>" +
                "<Variable id='3'><VarPlotName>Water</VarPlotName><VariableName>Water</VariableName></Variable></Variables>" +
                "<XPLOT_ORIGIN><Show>1</Show><LineColor>12</LineColor><LineWidth>0</LineWidth><XCenter>0</XCenter><Xo>5</Xo></XPLOT_ORIGIN>" +
                "<XPLOT_MATH><Show>1</Show><LineType>3</LineType><Degrees>2</Degrees></XPLOT_MATH>" +
                "<Grid><ShowNumbers>Black</ShowNumbers><ShowMinorXGridLines>No</ShowMinorXGridLines></Grid></PlotData></ScatterPlot>");

            var analysis = ScatterPlotConverter.Convert(plot, false);

            Assert.Equal("Analysis", analysis.Name.LocalName);
            var scatter = analysis.XPathSelectElement("Data/PluginData/ChildAnalyses/ScatterChartAnalysis");
            Assert.Equal("Scatter1", (string)scatter.Attribute("Name"));
            var bubble = scatter.Element("BubblePlot");
            Assert.Equal("Oil vs Water", Text(bubble, "Name"));
            Assert.Equal("Oil rate", Text(bubble, "ChartTitle/Text"));
            Assert.Equal(XmlFileService.XCoordName, Text(bubble, "XAxis/ContainerVariable/VariableName"));
            Assert.Equal("Cum Oil", Text(bubble, "XAxis/Title/Text"));
            Assert.Equal("Yes", Text(bubble, "XAxis/Scale/Increment/IsUserValueSet"));
            Assert.Equal("No", Text(bubble, "XAxis/MinorStroke/IsVisible"));
            Assert.Equal("Water", Text(bubble, "YAxis/Title/Text"));
            Assert.Equal("Yes", Text(bubble, "CrossHair/IsVisible"));
            Assert.Equal("1", Text(bubble, "CrossHair/Thickness"));
            Assert.Equal("255", Text(bubble, "CrossHair/Color/R"));
            Assert.Equal("Yes", Text(bubble, "CrossHair/X/IsUserValueSet"));
            var fit = bubble.XPathSelectElement("YAxis/FitCurves/OfmFitCurve");
            Assert.Equal(new[] { "Yes", "Dash", "2" }, new[] { Text(fit, "IsVisible"), Text(fit, "LineType"), Text(fit, "PolynomialDegree") });
        }

        [Fact]
        public void Fractional_sizes_and_legend_positions_read_alike_under_a_comma_culture()
        {
            var plot = XElement.Parse("<ScatterPlot id='P'><Graphs><Graph><CDFLabel/><Curve><PointSize>4.5</PointSize></Curve>" +
                "<Legend id='1'><TraceAttrib><Xmin>2.5</Xmin><Ymax>92.5</Ymax></TraceAttrib></Legend></Graph></Graphs></ScatterPlot>");
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var bubble = ScatterPlotConverter.Convert(plot, false).XPathSelectElement("//BubblePlot");

                Assert.Equal("9", Text(bubble, "//Curve/PointSize"));
                Assert.Equal(new[] { "0.075", "0.025" }, new[] { Text(bubble, "Legend/FloatTop"), Text(bubble, "Legend/FloatLeft") });
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void A_font_without_an_id_is_still_converted()
        {
            var font = LineFontConverter.Convert(XElement.Parse("<Header><OfmFont><FaceName>Arial</FaceName></OfmFont></Header>"), "OfmFont");

            Assert.Equal("Arial", Text(font, "Name"));
        }

        [Fact]
        public void Entity_identifiers_follow_the_group_type_and_the_current_entity()
        {
            var filter = LineEntityIdentifierConverter.Convert(Curve(0, "Oil", "W1", "Active", "0"), 0);
            var pattern = LineEntityIdentifierConverter.Convert(Curve(0, "Oil", "W1", "PATTERN 1", "3"), 1);
            var current = LineEntityIdentifierConverter.Convert(Curve(0, "Oil", XmlFileService.CURRENT, XmlFileService.CURRENT, "3"), 2);

            Assert.Equal(new[] { "No", "FilterArchive", "Active" }, new[] { Text(filter, "IsCurrentEntity"), Text(filter, "CategoryTypeName"), Text(filter, "CategoryValueName") });
            Assert.Equal(new[] { "PatternSet", "Pattern: Pattern 1" }, new[] { Text(pattern, "CategoryTypeName"), Text(pattern, "CategoryValueName") });
            Assert.Equal(new[] { "Yes", "None", "Pattern: Current" }, new[] { Text(current, "IsCurrentEntity"), Text(current, "CategoryTypeName"), Text(current, "CategoryValueName") });
        }

        [Fact]
        public void Auto_grouped_curves_go_to_one_split_by_container_seeded_by_the_group_curve()
        {
            var group = Curve(1, "Oil", "ALL IN GROUP", "North", "2");
            var member = Curve(2, "Oil", "W7", "North", "2");
            var other = Curve(3, "Gas", "W8");
            var plot = LinePlot(group, member, other);
            plot.Descendants("YAxisData").Single().Add(new XElement("AutoGroupFlag", "1"),
                new XElement("AutoGroupVariableName", "Oil"), new XElement("AutoGroupCategoryName", "North"));

            var containers = LinePlotConverter.Convert(plot, false).XPathSelectElements("//CurveContainers/OfmCurveContainer").ToList();

            Assert.Equal("North", Text(containers[0], "SplitByCategory/CategoryValueName"));
            Assert.Equal(new[] { "2" }, containers[0].XPathSelectElements("Curves/OfmCurveBase").Select(c => (string)c.Attribute("id")));
            Assert.Equal(new[] { "3" }, containers.Last().XPathSelectElements("Curves/OfmCurveBase").Select(c => (string)c.Attribute("id")));
        }
    }
}
