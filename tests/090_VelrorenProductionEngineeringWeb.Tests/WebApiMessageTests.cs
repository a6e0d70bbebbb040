using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.WebApiCommon.Requests;
using Velroren.Production.Engineering.WebApiCommon.Responses;
using Xunit;

namespace Velroren.Production.Engineering.WebApiCommon.Tests
{
    public class WebApiMessageTests
    {
        [Fact]
        public void OperationFactoryRequest_TravelsFromClientToServer()
        {
            var sent = new JsonOperationFactoryRequest
            {
                OperationType = "NodalAnalysis", NodalPointPosition = "Bottom", Name = "NA 1", CollisionPolicy = "Rename",
                Study = new JsonIdAndType { Id = "7", Type = "Study" }
            };

            var wire = JObject.Parse(JsonConvert.SerializeObject(sent));
            Assert.Equal("7", (string)wire["Study"]["@id"]);
            Assert.Equal("Study", (string)wire["Study"]["@type"]);

            var read = JsonOperationFactoryRequest.Deserialize(wire.ToString());
            Assert.Equal("NodalAnalysis", read.OperationType);
            Assert.Equal("Bottom", read.NodalPointPosition);
            Assert.Equal("Rename", read.CollisionPolicy);
            Assert.Equal("Study", read.Study.Type);
            Assert.Null(read.InvolvedNode);
        }

        [Fact]
        public void OperationFactoryRequest_LeavesOutOnlyAMissingNodalPoint()
        {
            var wire = JObject.Parse(JsonConvert.SerializeObject(new JsonOperationFactoryRequest { OperationType = "X" }));

            Assert.False(wire.ContainsKey("NodalPointPosition"));
            Assert.True(wire.ContainsKey("Name"));
            Assert.Equal(JTokenType.Null, wire["InvolvedNode"].Type);
            Assert.Null(JsonOperationFactoryRequest.Deserialize("{\"OperationType\":"));
        }

        [Fact]
        public void IprPointsResponse_ReadsTheServersPayload()
        {
            var response = JsonIprPointsResponse.Deserialize(
                "{\"Values\":[{\"Pressure\":3000.5,\"Rate\":0,\"Index\":0},{\"Pressure\":0,\"Rate\":1250,\"Index\":1}]," +
                "\"IsGasModel\":true,\"Messages\":[\"extrapolated\"]}");

            Assert.True(response.IsGasModel);
            Assert.Equal(new[] { 3000.5, 0 }, response.Values.Select(p => p.Pressure));
            Assert.Equal(1250, response.Values.Last().Rate);
            Assert.Equal(1, response.Values.Last().Index);
            Assert.Equal("extrapolated", response.Messages.Single());
        }

        [Fact]
        public void IprPointsResponse_KeepsDefaultsForMissingNamesAndGivesNullForBadText()
        {
            var empty = JsonIprPointsResponse.Deserialize("{}");
            Assert.Null(empty.Values);
            Assert.False(empty.IsGasModel);
            Assert.Null(JsonIprPointsResponse.Deserialize("{\"Values\":[{\"Pressure\":\"high\"}]}"));
        }
    }
}
