using System;
using System.Collections.Generic;
using System.Globalization;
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
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.GIS;
using Velroren.Production.Engineering.WebApi.Controllers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.JsonPatch;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Simulation;
using Velroren.Production.Engineering.WebApi.Stingray.Units;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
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

        /// <summary>
        /// The domain objects' metadata as far as it is in the repo: the web API's own resources.
        /// The domain objects' schema is read from a resource of 076 whose name is a hidden
        /// string and which is not in the repo, so there are none of its read-only properties to
        /// mark.
        /// </summary>
        private sealed class MetadataWithoutTheSchema : DomainObjectMetadataProvider
        {
            public MetadataWithoutTheSchema() : base("<Model/>", ResourceMetadataProvider.DomainObjects)
            {
            }

            protected override void SetReadOnlyProperties()
            {
            }
        }

        /// <summary>
        /// The services the host registers for the model's resources (ConfigureContainer, then
        /// RegisterModelServices once the model is open), as far as they can be had here: no model
        /// can be opened, and the model services of the host's start (the units service, the
        /// model items handler) are not started.
        /// </summary>
        private void RegisterTheModelServices()
        {
            var provider = new MetadataWithoutTheSchema();
            _container.RegisterInstance<IDomainObjectMetadataProvider>(provider);
            _container.RegisterType<IBasicResourceEncoder, BasicResourceEncoder>();
            _container.RegisterType<ISimulationRunEncoder, SimulationRunEncoder>();
            _container.RegisterType<ISimulationAccess, SimulationAccess>();
            _container.RegisterType<ISimulationResourceMessagesProvider, SimulationResourceMessagesProvider>();
            _container.RegisterType<IModelItemProvider, ModelItemProvider>();
            _container.RegisterType<IBoundaryConditionsGetter, BoundaryConditionsGetter>();
            _container.RegisterType<ISensitivityVariableGetter, SensitivityVariableGetter>();
            _container.RegisterType<ISensitivityVariablesResponse, SensitivityVariablesResponse>();
            _container.RegisterType<IResetBoundaryConditionsResponse, ResetBoundaryConditionsResponse>();
            _container.RegisterType<IWellCalibrationResponse, WellCalibrationResponse>();
            _container.RegisterInstance<ITemplateCreator>(new TemplateCreator());
            _container.RegisterInstance<IValidateResponse>(new ValidateResponse());
            _container.RegisterInstance<IModelItemHandler>(null);

            IProductionUnitsService unitsService = null;
            _container.RegisterInstance(unitsService);
            var unitsApiFacade = new UnitsApiFacade();
            _container.RegisterInstance<IUnitsApiFacade>(unitsApiFacade);
            var variablesApiFacade = new VariablesApiFacade();
            _container.RegisterInstance<IVariablesApiFacade>(variablesApiFacade);
            var variablesResponse = new VariablesResponse(unitsService, variablesApiFacade, unitsApiFacade, new UnitResponse(unitsService, unitsApiFacade));
            _container.RegisterInstance<IVariablesResponse>(variablesResponse);
            _container.RegisterInstance<IOperationHandler>(new OperationHandler(new OperationProvider(null), provider, variablesResponse));
        }

        private HttpResponseMessage Get(string path, string nonce = Nonce)
        {
            return Send(HttpMethod.Get, path, null, nonce);
        }

        private HttpResponseMessage Send(HttpMethod method, string path, string body, string nonce = Nonce)
        {
            var request = new HttpRequestMessage(method, _address + path);
            if (nonce != null)
            {
                request.Headers.Add(NonceHandler.NonceHeader, nonce);
            }
            if (body != null)
            {
                request.Content = new StringContent(body, System.Text.Encoding.UTF8, "application/json");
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
        public void EveryLinkOfTheEntryPointReachesAController()
        {
            var root = JObject.Parse(Get("").Content.ReadAsStringAsync().Result);
            var links = ((JObject)root["@context"]).Properties()
                .Where(term => term.Value is JObject && (string)term.Value["@type"] == "@id" && !EntriesOfAnotherReply.Contains(term.Name))
                .Select(term => new Uri(new Uri(_address), (string)root[term.Name]).AbsoluteUri.Substring(_address.Length))
                .ToList();

            Assert.Contains("Simulate", links);
            Assert.Contains("Search", links);
            Assert.All(links, link => Assert.DoesNotContain("No HTTP resource was found", Get(link).Content.ReadAsStringAsync().Result));
        }

        /// <summary>
        /// Linked by the entry point, but entries of the reply of another resource, whose
        /// controller serves them (MultiWellExport, NetworkBranchNames, EspPumps); no caller asks
        /// for one alone.
        /// </summary>
        private static readonly string[] EntriesOfAnotherReply = { "ExportedWellInfo", "NetworkBranchName", "EspPumpResource", "EspCurvePointResource" };

        [Fact]
        public void WithoutALicenceTheModelIsRefused()
        {
            RegisterTheModelServices();
            _licence.HasLicense = false;

            Assert.Equal(HttpStatusCode.Forbidden, Get("Context").StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, Send(HttpMethod.Post, "Simulate?operation=Node?id=NetworkSimOperation_2017.1*1A", "{}").StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, Get("Variables").StatusCode);
        }

        /// <summary>
        /// Each request with the licence: its method, path and body, and where it stops, since no
        /// model can be opened here (the reply's code, and a text of its status or body).
        /// </summary>
        [Theory]
        [InlineData("POST", "Simulate?operation=Node?id=NetworkSimOperation_2017.1*1A", "{\"Variables\": []}", HttpStatusCode.BadRequest, "The operation is missing")]
        [InlineData("POST", "ResetBoundaryConditions?operation=Node?id=NetworkSimOperation_2017.1*1A", "{}", HttpStatusCode.BadRequest, "Finding operation")]
        [InlineData("POST", "SensitivityVariables?operation=Node?id=PressureTempProfileOperation_2017.1*1A", "{}", HttpStatusCode.InternalServerError, "Catalog.GetUnits")]
        [InlineData("POST", "WellCalibration", "{\"Operation\": \"Node?id=WellCalibrationOperation_2017.1*1A\"}", HttpStatusCode.BadRequest, "WellCalibration operation not found")]
        [InlineData("POST", "Validate", "{\"Items\": [], \"UnitSystem\": \"PIPESIM_FIELD\"}", HttpStatusCode.InternalServerError, "ValidateResponse.Validate")]
        [InlineData("POST", "Template", "{\"Template\": [{\"@type\": \"metadata#Source_2017.1\", \"@id\": \"Source1\"}]}", HttpStatusCode.InternalServerError, "TemplateCreator.Create")]
        [InlineData("GET", "Variables", null, HttpStatusCode.OK, "metadata#Variables_2017.1")]
        [InlineData("GET", "SimulationResults?id=0c5e1f8a-0000-4000-8000-000000000001", null, HttpStatusCode.NotFound, "No results available")]
        public void WithTheLicenceARequestReachesItsServiceAndStopsWhereNoModelIsOpen(string method, string path, string body, HttpStatusCode code, string stop)
        {
            RegisterTheModelServices();

            var response = Send(new HttpMethod(method), path, body);

            Assert.Equal(code, response.StatusCode);
            Assert.Contains(stop, response.Content.ReadAsStringAsync().Result);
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

        /// <summary>
        /// Ground at sea level wherever the points are; it keeps the points it was asked for.
        /// </summary>
        private sealed class SeaLevel : IGISElevationService
        {
            public double[] Latitudes;
            public double[] Longitudes;

            public IStrictOption<IEnumerable<double>> GetElevations(Model.StandardDomain.Model model, IStatus status, double[] latitudes, double[] longitudes)
            {
                Latitudes = latitudes;
                Longitudes = longitudes;
                return StrictOption.Some(latitudes.Select(latitude => 0.0));
            }
        }

        [Fact]
        public void AnElevationRequestIsReadWithADotWhateverTheServersCulture()
        {
            RegisterTheModelServices();
            var ground = new SeaLevel();
            _container.RegisterInstance<IGISElevationService>(ground);
            var culture = CultureInfo.DefaultThreadCurrentCulture;
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            try
            {
                var response = Send(HttpMethod.Post, "Elevation", "{\"Locations\": [{\"Longitude\": 0.5, \"Latitude\": 0.25}]}");

                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Equal(0.5 * 180 / Math.PI, ground.Longitudes.Single(), 9);
                Assert.Equal(0.25 * 180 / Math.PI, ground.Latitudes.Single(), 9);
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentCulture = culture;
            }
        }

        [Fact]
        public void APatchEntryKeepsAValueSentUnderACapitalKey()
        {
            var entry = PatchEntry.PatchEntryFactory(JObject.Parse("{\"op\": \"replace\", \"path\": \"/Name\", \"Value\": \"Well 2\"}"), _status, true, true);

            Assert.Equal("Well 2", (string)entry.Value["value"]);
        }
    }
}
