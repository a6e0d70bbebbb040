using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace Velroren.Production.Engineering.Simulation.Olga.Tests
{
    /// <summary>
    /// The case file that Pipesim2Olga.Write writes through OlgaWriter, from an OlgaModel built
    /// here the way the converters fill it.
    /// </summary>
    [Collection("NuSystem")]
    public class OlgaWriterTests
    {
        [Fact]
        public void TheCaseHoldsTheKeywordsTheNetworkAndTheLibraryWithTheirVariables()
        {
            var olga = new OlgaModel();
            var definition = olga.Case.CaseDefinition;
            definition.CaseParameters.Tag = definition.CaseParameters.Type = "CASE";
            definition.CaseParameters.Title.Values.Add("Field A");
            definition.Options.Tag = definition.Options.Type = "OPTIONS";
            definition.Options.Compositional.Values.Add("BLACKOIL");
            definition.Options.Temperature.Values.Add("NaN");
            // A keyword without a tag is left out.
            definition.Integration.Type = "INTEGRATION";
            definition.Integration.EndTime.Values.Add("1");

            var flowpath = new OlgaFlowpath { Tag = "FP_Line_1", Type = "FLOWPATH" };
            flowpath.Parameters.Tag = "FP_Line_1.PARAMETERS.PIPELINE";
            flowpath.Parameters.Type = "PARAMETERS";
            flowpath.Parameters.Label.Values.Add("Line_1");
            var pipe = new OlgaPipe { Tag = "FP_Line_1.PIPE.Line_1.1", Type = "PIPE" };
            pipe.Length.Unit = pipe.Length.DefaultUnit = "m";
            pipe.Length.Values.Add("250.5");
            pipe.LSegment.Unit = "m";
            pipe.LSegment.Values.AddRange(new[] { "125.25", "125.25" });
            flowpath.Pipes.Add(pipe);
            var valve = new OlgaValve { Tag = "FP_Line_1.Choke_1", Type = "VALVE" };
            valve.Pipe.Values.Add("Line_1");
            flowpath.Equipment.Add(valve);
            var sink = new OlgaPressure { Tag = "NODE_Sink_1", Type = "NODE" };
            sink.Parameters.Tag = "NODE_Sink_1.PARAMETERS.Sink_1";
            sink.Parameters.Type = "PARAMETERS";
            sink.Parameters.NodeType.Values.Add("PRESSURE");
            olga.Case.FlowComponent.NetworkCollection.NetworkEquipment.AddRange(new NetworkEquipment[] { flowpath, sink, null });
            var connection = new OlgaConnection();
            connection.GenerateNew(flowpath, sink);
            olga.Case.FlowComponent.ConnectionCollection.Connections.Add(connection);
            var wall = new OlgaWall { Tag = "FlowpathLibrary.WALL.Wall-Line_1", Type = "WALL" };
            wall.Label.Values.Add("Wall-Line_1");
            OlgaLibrary.FlowpathLibrary.Items.Clear();
            OlgaLibrary.FlowpathLibrary.Items.Add(wall);

            var file = Path.GetTempFileName();
            try
            {
                new OlgaWriter().Write(olga, file);

                var bytes = File.ReadAllBytes(file);
                Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
                var doc = new XmlDocument();
                doc.Load(file);
                Assert.Equal("7", doc.SelectSingleNode("/OPGCase/@MajorVersion").Value);
                Assert.Equal("2", doc.SelectSingleNode("/OPGCase/@MinorVersion").Value);
                Assert.NotNull(doc.SelectSingleNode("/OPGCase/DomainSubModels/Diagram/Properties[ZoomFactor='100']"));

                var caseKeywords = doc.SelectSingleNode("/OPGCase/APIData/Case/KeywordCollection[@ParentTag='Case']");
                var title = caseKeywords.SelectSingleNode("Keyword[Tag='CASE' and Type='CASE']/KeyCollection[@ParentTag='CASE' and @ParentType='CASE']/Key[@Name='TITLE']");
                Assert.Equal("Field A", title.SelectSingleNode("Values/Value").InnerText);
                Assert.Equal("NoUnit", title.SelectSingleNode("Unit").InnerText);
                Assert.Equal("NoUnit", title.SelectSingleNode("DefaultUnit").InnerText);
                var options = caseKeywords.SelectSingleNode("Keyword[Tag='OPTIONS']/KeyCollection");
                Assert.Equal("BLACKOIL", options.SelectSingleNode("Key[@Name='COMPOSITIONAL']/Values/Value").InnerText);
                // NaN is written as 0, and a variable without values is left out.
                Assert.Equal("0", options.SelectSingleNode("Key[@Name='TEMPERATURE']/Values/Value").InnerText);
                Assert.Null(options.SelectSingleNode("Key[@Name='STEADYSTATE']"));
                Assert.Null(doc.SelectSingleNode("//*[Type='INTEGRATION']"));

                var network = doc.SelectSingleNode("/OPGCase/APIData/Case/NCCollection[@ParentTag='Case']");
                Assert.NotNull(network.SelectSingleNode("ConnectionCollection/Connection[Terminal[@NCTag='FP_Line_1' and @Name='OUTLET'] and Terminal[@NCTag='NODE_Sink_1' and @Name='FLOWTERM_0']]"));
                var path = network.SelectSingleNode("NC[Tag='FP_Line_1' and Type='FLOWPATH']/KeywordCollection[@ParentTag='FP_Line_1']");
                Assert.NotNull(path.SelectSingleNode("Keyword[Type='PARAMETERS']/KeyCollection/Key[@Name='LABEL'][Values/Value='Line_1']"));
                var length = path.SelectSingleNode("Keyword[Tag='FP_Line_1.PIPE.Line_1.1' and Type='PIPE']/KeyCollection[@ParentType='PIPE']/Key[@Name='LENGTH']");
                Assert.Equal("m", length.SelectSingleNode("Unit").InnerText);
                Assert.Equal("250.5", length.SelectSingleNode("Values/Value").InnerText);
                Assert.Equal(new[] { "125.25", "125.25" }, path.SelectNodes("Keyword[Type='PIPE']/KeyCollection/Key[@Name='LSEGMENT']/Values/Value").Cast<XmlNode>().Select(x => x.InnerText));
                // Equipment in a flowpath is a keyword with its keys, not an NC.
                Assert.NotNull(path.SelectSingleNode("Keyword[Tag='FP_Line_1.Choke_1' and Type='VALVE']/KeyCollection/Key[@Name='PIPE']"));
                var node = network.SelectSingleNode("NC[Tag='NODE_Sink_1' and Type='NODE']/KeywordCollection");
                Assert.NotNull(node.SelectSingleNode("Keyword[Type='PARAMETERS']/KeyCollection/Key[@Name='TYPE'][Values/Value='PRESSURE']"));
                Assert.Equal(2, network.SelectNodes("NC").Count);

                Assert.NotNull(doc.SelectSingleNode("/OPGCase/APIData/Case/Library/Flowpath/KeywordCollection[@ParentTag='FlowpathLibrary']/Keyword[Tag='FlowpathLibrary.WALL.Wall-Line_1' and Type='WALL']"));
                Assert.NotNull(doc.SelectSingleNode("/OPGCase/Studies"));
            }
            finally
            {
                OlgaLibrary.FlowpathLibrary.Items.Clear();
                File.Delete(file);
            }
        }
    }
}
