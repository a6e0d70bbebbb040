using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http.Dispatcher;
using CommonServiceLocator;
using Newtonsoft.Json.Linq;
using Unity;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.JsonStream;
using Velroren.Production.Common.Diagnostics.Serialization;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Unity;
using Velroren.Production.Engineering.WebApi.WebServer;
using Xunit;

namespace Velroren.Production.Engineering.WebApi.Tests
{
    /// <summary>
    /// The host's web server, started as the host starts it past its licence check: the host's
    /// container with the controller activator and controller extensions, the licence service it
    /// registers, and the service locator over that container.
    /// </summary>
    public class ServerTests : IDisposable
    {
        private const string Nonce = "0c5e1f8a-test";
        private readonly UnityContainer _container = new UnityContainer();
        private readonly UnityHttpControllerActivator _activator;
        private readonly LicenseService _licence = new LicenseService();
        private readonly IStatus _status = Status.AnyReadable("server");
        private readonly IStrictOption<IDisposable> _server;
        private readonly string _address;
        private readonly HttpClient _client = new HttpClient();

        /// <summary>
        /// The licence the host holds once its check is behind it.
        /// </summary>
        private sealed class LicenseService : ILicenseService
        {
            public bool HasLicense { get; set; } = true;
            public void CheckoutLicenseAsync() { }
            public Task CheckinLicenseAsync() => Task.FromResult(0);
            public Task CleanUp() => Task.FromResult(0);
        }

        public ServerTests()
        {
            _activator = new UnityHttpControllerActivator(_container);
            _container.RegisterInstance<IHttpControllerActivator>(_activator);
            _container.RegisterInstance<IControllerExtensions>(new ControllerExtensions());
            _container.RegisterType<IContextController, ContextController>();
            _container.RegisterInstance<ILicenseService>(_licence);
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(_container));
            _server = Server.StartServer(_container, _status, 0, out _address, Nonce);
            _activator.ReadyToInteract = true;
        }

        public void Dispose()
        {
            foreach (var server in _server)
            {
                server.Dispose();
            }
        }

        private HttpResponseMessage Get(string path, string nonce = Nonce)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, _address + path);
            if (nonce != null)
            {
                request.Headers.Add(NonceHandler.NonceHeader, nonce);
            }
            return _client.SendAsync(request).Result;
        }

        [Fact]
        public void TheServerAnswersOnLoopbackWithTheNonceAndReportsItsAddress()
        {
            Assert.True(_server.IsSome);
            Assert.StartsWith("http://127.0.0.1:", _address);
            var addressEntry = StatusReader.Realize(_status).Flatten().Single(entry => entry.Classification == Server.AddressEntry);
            Assert.Contains(addressEntry.AdditionalProperties, property => property.Key == "href" && property.Value == _address);

            var response = Get("Context");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("application/ld+json", response.Content.Headers.ContentType.MediaType);
            var context = JObject.Parse(response.Content.ReadAsStringAsync().Result)["@context"];
            Assert.EndsWith("/api/metadata#", (string)context["stingray"]);
            Assert.Contains(response.Headers.GetValues("Link"), link => link.Contains("/api/metadata>") && link.Contains("apiDocumentation"));
        }

        [Fact]
        public void TheEntryPointLinksEachResourceUnderTheClientsIds()
        {
            var response = Get("");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            var root = JObject.Parse(response.Content.ReadAsStringAsync().Result);
            Assert.Equal(_address, (string)root["@id"]);
            Assert.Equal("/api/Units", (string)root["Units"]);
            var context = root["@context"];
            Assert.Equal("stingray:Units_2017.1", (string)context["Units"]["@id"]);
            Assert.Equal(new Uri(new Uri(_address), "metadata#Units_2017.1"), new Uri(new Uri(_address), (string)context["stingray"] + "Units_2017.1"));
        }

        [Fact]
        public void ARequestWithoutTheNonceIsRefused()
        {
            Assert.Equal(HttpStatusCode.Forbidden, Get("Context", null).StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, Get("Context", "another").StatusCode);
        }

        [Fact]
        public void WithoutALicenceTheModelIsRefused()
        {
            _licence.HasLicense = false;

            Assert.Equal(HttpStatusCode.Forbidden, Get("Context").StatusCode);
        }

        [Fact]
        public void BeforeTheModelIsReadyOnlyTheDocumentationIsServed()
        {
            _activator.ReadyToInteract = false;

            Assert.Equal(HttpStatusCode.ServiceUnavailable, Get("Context").StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, Get("NoSuchResource").StatusCode);
        }

        [Fact]
        public void AFailedRequestCarriesItsStatusAsTheClientReadsIt()
        {
            var response = Get("Context/7");

            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            Assert.Equal(ControllerExtensions.StatusMediaType, response.Content.Headers.ContentType.MediaType);
            var read = new HierarchicalStatusJsonSerializer().ReadFromJson(
                new JsonReader(new StringReader(response.Content.ReadAsStringAsync().Result)), new Status.TestingImplementation(), Status.DoNothing());
            Assert.Contains(StatusReader.Realize(read).Flatten(), entry => entry.Message == "This resource should not be accessed with an id.");
        }
    }
}
