using System;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.System;
using Xunit;

namespace Velroren.Production.Engineering.WebApiClient.Tests
{
    /// <summary>
    /// The client against a local host: the service is built on the address the host reported,
    /// as <see cref="PipesimWebApiClient.OpenLocalPipesimModel"/> does once the host is up.
    /// </summary>
    public class WebServiceClientTests
    {
        private static IPipesimWebService Connect(FakeWebApi host, IStatus status)
        {
            return new PipesimWebService(new PipesimServer(), host.BaseUri, status, new NetworkFacade(FakeWebApi.Nonce));
        }

        [Fact]
        public void ReadsTheHostsVersionThroughItsApiDocumentation()
        {
            using (var host = new FakeWebApi("Root_2017.1 GET get_root root", "Shutdown_2017.1 POST post_shutdown shutdown"))
            {
                host.Route("GET", "root", _ => new FakeWebApi.Reply { Body = "{\"WebApiAppVersion\":\"2021.1.0\",\"DataBaseVersion\":\"12\"}" });
                host.Route("POST", "shutdown", _ => new FakeWebApi.Reply());
                var status = Status.AnyReadable(this);

                var service = Connect(host, status);
                var version = service.WebApiVersion(status);
                service.Dispose();

                Assert.False(status.HasErrors);
                Assert.True(version.IsSome);
                Assert.Equal("2021.1.0", version.Value);
                Assert.Equal(new[] { "GET ", "GET metadata", "GET root", "POST shutdown" }, host.Requests.Select(r => r.Method + " " + r.Path));
                Assert.All(host.Requests, r => Assert.Equal(FakeWebApi.Nonce, r.Nonce));
            }
        }
    
        private const string Search = "Search_2017.1 POST post_search search";

        [Fact]
        public void FindSendsTheQueryAndLinksTheMembersFound()
        {
            using (var host = new FakeWebApi(Search))
            {
                string query = null;
                host.Route("POST", "search", body =>
                {
                    query = body;
                    return new FakeWebApi.Reply { Body = "{\"members\":[{\"@id\":\"node?id=7\",\"@type\":\"metadata#Well_2017.1\"}]}" };
                });
                var status = Status.AnyReadable(this);
                var service = Connect(host, status);
                var well = service.Metadata.TypeStore.GetWebApiType(new Uri("metadata#Well_2017.1", UriKind.Relative));

                var found = service.PrepareFind(well)
                    .WherePropertyIn(new PipesimWebServiceExtensions.IdWebApiProperty(service), "W1", "W2")
                    .FindRelatedNodes()
                    .Execute(status);

                Assert.False(status.HasErrors);
                Assert.True(found.IsSome);
                var link = Assert.Single(found.Value).Link;
                Assert.Equal("node?id=7", link.Id.ToString());
                Assert.Same(well, link.Type);
                Assert.True(JToken.DeepEquals(JObject.Parse(
                    "{'Where':[{'Property':'/@type','In':['metadata#Well_2017.1']},{'Property':'/@id','In':['W1','W2']}],'RelatedNodes':{'Algorithm':'AllRelated'}}"),
                    JObject.Parse(query)), query);
            }
        }

        [Fact]
        public void AFailedRequestBringsTheHostsStatusIntoTheCallersStatus()
        {
            using (var host = new FakeWebApi(Search))
            {
                host.Route("POST", "search", _ => new FakeWebApi.Reply
                {
                    Code = 500,
                    ContentType = "application/vnd.velroren.merak.status+json",
                    Body = "{\"k\":\"N\",\"g\":\"Find failed\",\"e\":[{\"k\":\"E\",\"g\":\"Well W9 does not exist\"}]}"
                });
                var status = Status.AnyReadable(this);
                var service = Connect(host, status);

                var found = service.PrepareFind().Execute(status);

                Assert.True(found.IsNone);
                Assert.True(status.HasErrors);
                Assert.Contains("Find failed", status.ErrorMessages());
                Assert.Contains("HTTP request unsuccessful.", status.ErrorMessages());
                var failed = Assert.Single(status.FailedRequestStatusEntries());
                Assert.Equal(HttpStatusCode.InternalServerError, failed.Value);
                Assert.Contains("search", failed.Key);
            }
        }
    
        [Fact]
        public void APrefetchedNodeRunsTheActionItLinksTo()
        {
            using (var host = new FakeWebApi(Search, "Units_2017.1 GET get_units units", "GFA_2017.1 POST post_gfa gfa"))
            {
                // A well type whose "$GFA" property links to the GFA action.
                host.Documentation.Add(("{'@id':'metadata#Well_2017.1','hydra:supportedProperty':{'hydra:property':{'@id':'metadata#Well/GFA'," +
                    "'rdfs:label':'GFA','rdfs:range':{'@id':'metadata#GFALink_2017.1'},'metadata#Meta/ActualPropertyName':'$GFA'}}}").Replace('\'', '"'));
                host.Route("GET", "units", _ => new FakeWebApi.Reply { Body = "{\"Measurements\":[],\"Units\":[],\"Systems\":[],\"LookupTable\":[]}" });
                host.Route("POST", "search", _ => new FakeWebApi.Reply
                {
                    Body = "{\"members\":[{\"@id\":\"node?id=7\",\"@type\":\"metadata#Well_2017.1\",\"$GFA\":{\"@id\":\"gfa?node=7\",\"@type\":\"metadata#GFALink_2017.1\"}}]}"
                });
                host.Route("POST", "gfa", _ => new FakeWebApi.Reply { Body = "{\"@id\":\"gfa?node=7\",\"GFA\":\"GOR 550\"}" });
                var status = Status.AnyReadable(this);
                var service = Connect(host, status);
                var well = service.Metadata.TypeStore.GetWebApiType(new Uri("metadata#Well_2017.1", UriKind.Relative));

                var found = service.PrepareFind(well).Prefetch().Execute(status);
                Assert.True(found.IsSome);
                var node = Assert.IsAssignableFrom<IWebApiNode>(Assert.Single(found.Value).Link);
                var action = Assert.Single(node.Links);
                var result = action.Execute(status);

                Assert.False(status.HasErrors);
                Assert.Equal(typeof(IGFAResponse), action.Returns);
                Assert.True(result.IsSome);
                var gfa = ((IGFAResponse)result.Value).GFA;
                Assert.True(gfa.IsSome && gfa.Value.GFA.IsSome);
                Assert.Equal("GOR 550", gfa.Value.GFA.Value);
                Assert.Contains(host.Requests, r => r.Path == "gfa" && r.Query == "?node=7");
            }
        }

        [Fact]
        public void ANodeWithoutTheActionItsTypeLinksToStillReads()
        {
            using (var host = new FakeWebApi("Node_2017.1 GET get_node node", "Units_2017.1 GET get_units units"))
            {
                host.Documentation.Add(("{'@id':'metadata#Well_2017.1','hydra:supportedProperty':{'hydra:property':{'@id':'metadata#Well/GFA'," +
                    "'rdfs:label':'GFA','rdfs:range':{'@id':'metadata#GFALink_2017.1'},'metadata#Meta/ActualPropertyName':'$GFA'}}}").Replace('\'', '"'));
                host.Route("GET", "units", _ => new FakeWebApi.Reply { Body = "{\"Measurements\":[],\"Units\":[],\"Systems\":[],\"LookupTable\":[]}" });
                host.Route("GET", "node", _ => new FakeWebApi.Reply { Body = "{\"@id\":\"node?id=7\",\"@type\":\"metadata#Well_2017.1\"}", ContentType = "application/ld+json" });
                var status = Status.AnyReadable(this);
                var service = Connect(host, status);

                var node = service.GetNodeProperties(new Uri("node?id=7", UriKind.Relative), status);

                Assert.False(status.HasErrors);
                Assert.True(node.IsSome);
                Assert.Empty(node.Value.Links);
                Assert.Contains(host.Requests, r => r.Path == "node" && r.Query == "?id=7");
            }
        }
    }
}
