using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Resources.BoundaryPairFactory;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.System;
using Xunit;

namespace Velroren.Production.Engineering.WebApiClient.Tests
{
    /// <summary>
    /// Requests built from the client's data models and the JSON they put on the wire.
    /// </summary>
    public class RequestBuildingTests
    {
        private static void AssertJson(string expected, string actual)
        {
            Assert.True(JToken.DeepEquals(JToken.Parse(expected), JToken.Parse(actual)), actual);
        }

        [Fact]
        public void ModelSettingsArePatchedWithTheValuesThatParse()
        {
            using (var host = new FakeWebApi("ModelSettings_2017.1 PATCH patch_modelsettings settings"))
            {
                string patch = null;
                host.Route("PATCH", "settings", body =>
                {
                    patch = body;
                    return new FakeWebApi.Reply();
                });
                var status = Status.AnyReadable(this);
                var service = new PipesimWebService(new PipesimServer(), host.BaseUri, status, new NetworkFacade(FakeWebApi.Nonce));

                service.SetModelSettings(status, new Dictionary<string, object>
                {
                    { "PumpSpeedFactor", "1.5" },
                    { "UseGlobalHeatTransfer", true },
                    { "MaxEmulsionInversionWaterCut", "high" },
                    { "Title", "not a setting" }
                });

                AssertJson("[{'op':'replace','path':'/PumpSpeedFactor','value':1.5},{'op':'replace','path':'/UseGlobalHeatTransfer','value':true}]", patch);
                Assert.Equal(new[] { "Invalid value for  MaxEmulsionInversionWaterCut" }, status.ErrorMessages());
            }
        }

        [Fact]
        public void ASimulationRequestSendsOnlyWhatWasSet()
        {
            using (var host = new FakeWebApi())
            {
                var service = new PipesimWebService(new PipesimServer(), host.BaseUri, Status.AnyReadable(this), new NetworkFacade(FakeWebApi.Nonce));
                var request = service.Metadata.Factories.CreateSimulationRequest();
                Assert.DoesNotContain("Parallelism", request.RequestContent.ReadAsStringAsync().Result);

                // A boundary pair as the host's boundary pair factory returns it.
                request.SetBoundaryConditions(new[]
                {
                    new BoundaryPairClient(JsonFacade.Parse(
                        "{'@id':'bp?id=1','@type':'metadata#BoundaryPair_2017.1','Pressure':150.0,'WaterCut':0.25,'IsSurfaceCondition':true," +
                        "'BoundaryNode':{'@id':'node?id=3','@type':'metadata#Source_2017.1'},'Operation':{'@id':'op?id=9'}}"))
                });
                request.SetParallelism(2);
                request.SetGenerateOutput(false);
                request.SetGenerateDynamicResults(true);

                var content = request.RequestContent;

                Assert.Equal("application/json", content.Headers.ContentType.MediaType);
                AssertJson(
                    "{'Variables':[],'Parallelism':2,'GenerateDynamicResults':true,'BoundaryConditions':[{'@id':'bp?id=1','@type':'metadata#BoundaryPair_2017.1'," +
                    "'UseGasRatio':'','UseWaterRatio':'','IsSurfaceCondition':true,'Pressure':150.0,'Watercut':0.25,'FlowRateType':'','CompletionName':''," +
                    "'BoundaryNode':{'@id':'node?id=3','@type':'metadata#Source_2017.1'}}]}",
                    content.ReadAsStringAsync().Result);
            }
        }
    }
}
