/*
 * Wraps a server-hosted web API behind one facade. Each public operation builds a short-lived
 * resource object around the shared network facade, executes it against the metadata parsed at
 * construction, and returns an optional result while reporting problems to the caller's status.
 * StartAsync is the entry point. It checks the host executable's file-version name and, outside
 * one DNS domain, its code-signing certificate; it then sets a nonce environment variable, obtains
 * a URL from PipesimServer and wraps the result. Units, variables and ESP catalog pump responses
 * are fetched once and cached in fields. Dispose sends a shutdown request before disposing the
 * server, so the metadata and facade must still be usable at that point.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.WellCalibration;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Resources.Elevation;
using Velroren.Production.Engineering.WebApiClient.Resources.Node;
using Velroren.Production.Engineering.WebApiClient.Resources.Save;
using Velroren.Production.Engineering.WebApiClient.Resources.Search;
using Velroren.Production.Engineering.WebApiClient.Resources.Simulate;
using Velroren.Production.Engineering.WebApiClient.Resources.SingleBranchOperation;
using Velroren.Production.Engineering.WebApiClient.Resources.Units;
using Velroren.Production.Engineering.WebApiClient.Resources.Validation;
using Velroren.Production.Engineering.WebApiClient.Resources.Variables;
using Velroren.Production.Engineering.WebApiClient.Resources.NodeConverter;
using Velroren.Production.Engineering.WebApiClient.Resources.WellCalibration;
using Velroren.Production.Engineering.WebApiClient.Server;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
using WellHeadImportResource = Velroren.Production.Engineering.WebApiClient.Resources.WellHeadImportResource;



namespace Velroren.Production.Engineering.WebApiClient.System
{
    /// <summary>
    /// This class is used by consumers as a facade to invoke operations on the PIPESIM web service.
    /// </summary>
    internal class PipesimWebService : IPipesimWebService
    {
        /// <summary>
        /// Built on the first List call and reused for every later one; each call still runs its
        /// own request.
        /// </summary>
        [NotNull]
        private readonly Lazy<ClientListResource> _listLazy;
        [NotNull]
        private readonly IWebApiInternalMetadata _metadata;
        /// <summary>
        /// Owns the started host and is disposed last in Dispose, after the shutdown request has
        /// been sent.
        /// </summary>
        [NotNull]
        private readonly PipesimServer _server;

        /// <summary>
        /// Status passed into this class constructor
        /// </summary>
        private readonly IStatus _status;

        [NotNull]
        private readonly Lazy<UnitResource> _unitResourceLazy;
        [NotNull]
        private readonly Lazy<VariablesResource> _variablesResourceLazy;
        private readonly Lazy<EspCatalogPumpsResource> _espCatalogPumpsResourceLazy;

        /// <summary>
        /// Contains the list of units as retrieved from the server
        /// </summary>
        private IStrictOption<IUnitResponse> _unitsResponse;

        /// <summary>
        /// Contains the list of variables as retrieved from the server
        /// </summary>
        private IStrictOption<IVariablesResponse> _variablesResponse;

        /// <summary>
        /// Stays null until the first EspCatalogPumps call; after that it holds whatever came back,
        /// including a None.
        /// </summary>
        private IStrictOption<IEspCatalogPumpsResponse> _espCatalogPumpsResponse;

        /// <summary>
        /// Compared by IsValidHost with the executable's OriginalFilename using an ordinal,
        /// case-sensitive comparison, so a filename that differs only in case is rejected.
        /// </summary>
        private const string HostName = @"Velroren.Production.Engineering.WebApiHost.exe";

        /// <summary>
        /// Compared case-insensitively with the USERDNSDOMAIN environment variable; when they
        /// match, the certificate checks in ValidateHostSignature are skipped.
        /// </summary>
        private const string VelrorenDomain = @"DIR.VELROREN.COM";

        public int SimulationParallelism { get; set; } = int.MaxValue;

        /// <summary>
        /// Constructs PipesimWebService
        /// </summary>
        /// <param name="server">Instance of the server object.</param>
        /// <param name="rootUrl">Web service root url</param>
        /// <param name="status">status object associated with the host.service</param>
        /// <param name="networkFacade">Webservice facade object which multiplexes all requests and network endpoints.</param>
        internal PipesimWebService([NotNull] PipesimServer server,[NotNull] Uri rootUrl, [NotNull] IStatus status,[NotNull] INetworkFacade networkFacade)
        {
            _server = server;
            _status = status;
            NetworkFacade = networkFacade;
            // Parse receives the NetworkFacade property, so the assignment above must come first;
            // the resulting metadata is passed to every Execute call in this class.
            _metadata = MetadataManipulator.Parse(rootUrl, this, NetworkFacade);
            // These factories read the NetworkFacade property only when Value is first used, so a
            // facade assigned through the setter before then is the one the cached resource keeps.
            _listLazy = new Lazy<ClientListResource>(() => new ClientListResource(NetworkFacade));
            _unitResourceLazy = new Lazy<UnitResource>(() => new UnitResource(NetworkFacade));
            _variablesResourceLazy = new Lazy<VariablesResource>(() => new VariablesResource(this, NetworkFacade));
            _espCatalogPumpsResourceLazy = new Lazy<EspCatalogPumpsResource>(() => new EspCatalogPumpsResource(this, NetworkFacade));
        }

        internal INetworkFacade NetworkFacade { get; set; }

        /// <summary>
        /// Invokes shutdown on the server, disposes the underlying status and service objects.
        /// </summary>
        public virtual void Dispose()
        {
            // Uses the status given at construction rather than a caller's status, and runs before
            // _server is disposed so the request can still reach the host.
            new ShutdownResource(NetworkFacade).Execute(_metadata, _status);
            _server.Dispose();
        }

        internal IStrictOption<ISimulationResultsResponse> GetSimulationResultsResponses(IStatus simStatus, IStrictOption<ISimulateResponse> reponse)
        {
            // A None simulate response passes straight through as None without contacting the
            // server.
            if (!reponse.IsSome)
                return StrictOption.None<ISimulationResultsResponse>();

            // Builds a results resource for the returned simulation id; the false flag is passed
            // as it stands.
            SimulationResultsResource result = new SimulationResultsResource(reponse.Value.SimulationId, this, NetworkFacade, false);
            return result.GetResults(_metadata, simStatus);
        }

        public IStrictOption<IModelSettingsResponse> GetModelSettings(IStatus status)
        {
            var resource = new ModelSettingsResource(NetworkFacade);
            return resource.Execute(_metadata, status);
        }

        public void SetModelSettings(IStatus status, IModelSettingsRequest modelSettingsRequest)
        {
            // Only the concrete ModelSettingsRequest is accepted, because the dictionary sent on
            // comes from its GetPayload method; any other implementation signals an error and
            // sends nothing.
            var settingsRequest = modelSettingsRequest as ModelSettingsRequest;
            if (settingsRequest == null)
            {
                status.SignalError(@"Invalid Type. cannot convert IModelSettingsRequest to ModelSettingsRequest");
                return;
            }
            SetModelSettings(status, settingsRequest.GetPayload()); 
        }

        public void SetModelSettings(IStatus status, Dictionary<string, object> values)
        {
            // All recognised entries go into one patch that is sent in a single request. Unknown
            // keys are ignored without any error. A value that fails to parse signals an error and
            // skips only that key, so the remaining valid keys are still sent.
            var clientPatch = new ClientPatch();

            foreach (var item in values)
            {
                switch (item.Key)
                {
                    case "PipeSegmentationMaxSegmentLength":
                    case "PipeSegmentationMaxReportingInterval":
                    case "MaxEmulsionInversionWaterCut":
                    case "PumpSpeedFactor":
                        {
                            // Parses the value's ToString with the current culture, so "0.25"
                            // becomes FromDouble(0.25) where the decimal separator is a dot. "abc"
                            // signals an error and skips the key. A null value throws on ToString.
                            var result = double.TryParse(item.Value.ToString(), out double value);
                            if (!result)
                            {
                                status.SignalError(@"Invalid value for  " + item.Key);
                                continue;
                            }
                            clientPatch.Modify(item.Key, DiscriminatedValue.FromDouble(value));    
                        }
                        break;
                    case "PipeSegmentationPrintSegmentationResult":
                    case "UseGlobalHeatTransfer":
                    case "UseGlobalCorrosionModel":
                    case "UseGlobalFlowCorrelations":                    
                        {
                            // bool.TryParse accepts "true" or "False" in any case but rejects "1",
                            // "0" and "yes", which therefore signal an error.
                            var result = bool.TryParse(item.Value.ToString(), out bool value);
                            if (!result)
                            {
                                status.SignalError(@"Invalid value for  " + item.Key);
                                continue;
                            }
                            clientPatch.Modify(item.Key, DiscriminatedValue.FromBoolean(value));
                        }
                        break;
                }
            }
            // The patch is sent even when the dictionary was empty or every entry failed to parse;
            // the response is discarded and any failure shows only in the status.
            var settingsResponse = new ModelSettingsPatchResource(clientPatch, NetworkFacade);
            var response = settingsResponse.Execute(_metadata, status);
            return;
        }

        public IStrictOption<IElevationResponse> Elevation([NotNull] List<Dictionary<string, double>> locations, [NotNull] IStatus status)
        {
            // Each dictionary in the list describes one location; the list goes to the resource
            // unchanged.
            var elevationResource = new ElevationResource(locations, NetworkFacade);
            var elevationResourceOption = elevationResource.Execute(_metadata, status);
            return elevationResourceOption;
        }

        public BatchSequence CreateBatchSequence()
        {
            return new BatchSequenceImpl(BatchExecutor());
        }

        public BatchExecutor BatchExecutor()
        {
            // The executor gets two delegates. One sends node patches through NodePatchResource;
            // the other maps metadata property URIs to actual property names.
            return new BatchExecutorImpl(PatchRequestFactory, MetadataIdToPropertyName);
        }

        /// <summary>
        /// Gets the url to the actual site
        /// </summary>
        public Uri RootUrl
        {
            get
            {
                return _metadata.BaseUri;
            }
        }

        /// <summary>
        /// Gets the metadata object associated with the PipesimWebService.
        /// </summary>
        public IWebApiMetadata Metadata
        {
            get
            {
                return _metadata;
            }
        }

        /// <summary>
        /// This implements the functor for converting an internal node which represents actual property to the actual 
        /// metadata property name as shown in the name column in the metadata eg.
        /// http://localhost:1516/pipesim/metadata#2b14f0df-1d99-42a7-a76d-1117f2a87636
        /// returns 2b14f0df-1d99-42a7-a76d-1117f2a87636
        /// This is done because of the way the methods uses the actual property to create node instance.
        /// </summary>
        /// <param name="propertyUri"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        private string MetadataIdToPropertyName([NotNull] Uri propertyUri, [NotNull] IStatus status)
        {
            // Link to the private (internal) ontology term for 'name' as in
            // /?perspective=PrivatePerspective#IRIOf_name
            string namePredicate = MetadataManipulator.ToAbsoluteIRI(_metadata.BaseUri, ServerProtocol.ActualPropertyNamePredicate);

            // Looks up the objects of the name predicate whose subject is the given property URI
            // in the global metadata.
            IEnumerable<IRdfNodeFacade> nodes = MetadataManipulator.GetPredicatedObjectsInGlobalMetadata(propertyUri.ToString(),predicate: namePredicate, metadata: _metadata, status: status);
            
            // A missing name yields an empty string without signalling an error. More than one
            // match makes SingleOrDefault below throw InvalidOperationException.
            if (!nodes.Any())
            {
                return string.Empty;
            }

            IRdfNodeFacade singleNode = nodes.SingleOrDefault();
            if (singleNode == null)
            {
                status.SignalError("Unable to find the actual property name for metaproperty " + propertyUri?.ToString());
                return string.Empty;
            }

            // The node's literal value is the actual property name used when patches are built.
            return singleNode.Value();
        }

        public INetworkFacade GetNetworkFacade()
        {
            // Returns the facade's Clone result cast with as, so a clone of another type comes
            // back as null.
            return NetworkFacade.Clone() as INetworkFacade;
        }

        public IStrictOption<IFindResponse> Find(IFindRequest request, IStatus status)
        {

            var container = new FindResource(this, request, NetworkFacade);
            return container.Execute( _metadata, status);
        }

        private IStrictOption<INodePatchResponse> PatchRequestFactory(ClientPatch clientPatch, IStatus status)
        {
            var nodePatchResource = new NodePatchResource(clientPatch, NetworkFacade);
            var nodePatchResult = nodePatchResource.Execute(_metadata, status);
            return nodePatchResult;
        }

        public IStrictOption<IWebApiNode> CreateOperation(IOperationRequest request, IStatus status)
        {
            var opResource = new OperationResource(this, request, NetworkFacade);
            var result = opResource.Execute(_metadata, status);
            return result;
        }

        public IStrictOption<IOldSearchResponse> Filter(IOldFilterRequest oldFilter, IStatus filterStatus)
        {
            var result = new OldClientFilterResource(oldFilter, NetworkFacade).Execute(_metadata, filterStatus);
            return result;
        }

        public IStrictOption<IOldSearchResponse> List(IStatus listStatus)
        {
            var result = _listLazy.Value.Execute(_metadata, listStatus);
            return result;
        }

        public IStrictOption<string> WebApiVersion(IStatus status)
        {
            // WebApiVersion and DataBaseVersion each send their own root request, so reading both
            // costs two round trips.
            IStrictOption<IRootResponse> pipesimWebServiceData = new RootResource(NetworkFacade).Execute(_metadata, status);

            if (pipesimWebServiceData.IsNone)
            {
                return StrictOption.None<string>();
            }

            return StrictOption.Some(pipesimWebServiceData.Value.WebApiVersion);
        }

        public IStrictOption<string> DataBaseVersion(IStatus status)
        {
            IStrictOption<IRootResponse> pipesimWebServiceData = new RootResource(NetworkFacade).Execute(_metadata, status);

            if (pipesimWebServiceData.IsNone)
            {
                return StrictOption.None<string>();
            }

            return StrictOption.Some(pipesimWebServiceData.Value.DataBaseVersion);
        }

        public IStrictOption<IUnitResponse> Units(IStatus unitStatus)
        {
            // The first result, None included, is cached for the life of this instance. Later
            // calls return it without contacting the server and without writing anything to their
            // own status.
            if (_unitsResponse == null)
            {
                _unitsResponse = _unitResourceLazy.Value.Execute(_metadata, unitStatus);
            }

            return _unitsResponse;
        }

        public IStrictOption<IVariablesResponse> Variables(IStatus variableStatus)
        {
            // Same one-time caching as Units: a failed first call leaves a cached None that later
            // calls keep returning.
            return _variablesResponse ?? (_variablesResponse = _variablesResourceLazy.Value.Execute(_metadata, variableStatus));
        }

        public IStrictOption<IEspCatalogPumpsResponse> EspCatalogPumps(IStatus variableStatus)
        {
            return _espCatalogPumpsResponse ?? (_espCatalogPumpsResponse = _espCatalogPumpsResourceLazy.Value.Execute(_metadata, variableStatus));
        }

        public IStrictOption<IWebApiNode> GetNodeProperties(Uri nodeIdentity, IStatus nodePropertiesStatus)
        {
            var result = new NodePropertiesResource(this, nodeIdentity, NetworkFacade);
            return result.Execute(_metadata, nodePropertiesStatus);
        }

        public IStrictOption<ISaveResponse> Save(ISaveRequest saveRequest, IStatus nodePropertiesStatus)
        {
            var result = new ClientSaveResource(saveRequest, NetworkFacade);
            return result.Execute(_metadata, nodePropertiesStatus);
        }

        public IStrictOption<INodeCreateResponse> NodeConverter(Uri nodeIdentity, IStatus status)
        {
            var resource = new NodeConverterResource(NetworkFacade, this, nodeIdentity);
            return resource.Execute(_metadata, status);
        }

        public IStrictOption<IValidationResponse> Validate(IClientValidationRequest request, IStatus status)
        {
            var result = new ClientValidationResource(this, request, NetworkFacade);
            return result.Execute(_metadata, status);
        }

        public IStrictOption<IExportedWellsResponse> ExportWells(IWellExportRequest request, IStatus status)
        {
            var result = new MultiWellHeadExportResource(NetworkFacade, request);
            return result.Execute(_metadata, status);
        }

        public IStrictOption<IImportedWellsResponse> ImportWells(IMultiWellsImportRequest request, IStatus status)
        {
            var result = new MultiWellHeadImportResource(NetworkFacade, request, this);
            return result.Execute(_metadata, status);
        }

        public IStrictOption<IWellHeadImportResponse> WellHeadImport(IWellHeadImportRequest request, IStatus status)
        {
            // Only the request's content is forwarded, and the third constructor argument is null.
            var result = new WellHeadImportResource(this, NetworkFacade, null, request.RequestContent);
            var response = result.Execute(_metadata, status);
            return response;
        }

        public IStrictOption<IWellCalibrationResponse> WellCalibration(Uri operationIdentity, IStatus status, bool createTestData = false)
        {
            // createTestData defaults to false, so callers that omit it get a plain calibration
            // request.
            var result = new WellCalibrationResource(NetworkFacade, this, operationIdentity, createTestData);
            return result.Execute(_metadata, status);
        }

        public IStrictOption<bool> WellCalibrationResetBC(Uri operationIdentity, string testName, IStatus status)
        {
            var result = new WellCalibrationResetBCResource(NetworkFacade, this, operationIdentity, testName);
            return result.Execute(_metadata, status);
        }

        public IStrictOption<bool> WellCalibrationPublish(Uri operationIdentity, string testName, bool isNormalized, IStatus status)
        {
            var result = new WellCalibrationPublishResource(NetworkFacade, this, operationIdentity, testName, isNormalized);
            return result.Execute(_metadata, status);
        }

        public IStrictOption<IWellCalibrationResultsResponse> GetWellCalibrationResults(Uri operationIdentity, IStatus status)
        {
            var result = new WellCalibrationResultsResource(NetworkFacade, operationIdentity);
            return result.Execute(_metadata, status);
        }

        public IStrictOption<List<IWebApiNode>> GetWellCalibrationTerminators(Uri operationIdentity, IStatus status)
        {
            // Terminator entries carry relative links; fetch the entries, then load each linked node.
            var entriesResource = new WellCalibrationGetTerminatorsResource(NetworkFacade, this, operationIdentity);
            var entriesOption = entriesResource.Execute(_metadata, status);

            // If the terminator entries cannot be fetched, the whole call returns None.
            if (!entriesOption.IsSome)
                return StrictOption.None<List<IWebApiNode>>();

            var nodes = new List<IWebApiNode>();
            foreach (var entry in entriesOption.Value)
            {
                // Entries without a link are skipped, not treated as errors.
                if (string.IsNullOrEmpty(entry.Link)) continue;

                // The link is used as a relative URI and handed to GetNodeProperties, which sends
                // one request per entry.
                var nodeUri = new Uri(entry.Link, UriKind.Relative);
                var nodeOption = GetNodeProperties(nodeUri, status);
                // Nodes that fail to load are dropped, so the list can be shorter than the entries
                // or even empty, yet it is still returned as Some.
                if (nodeOption.IsSome)
                    nodes.Add(nodeOption.Value);
            }

            return StrictOption.Some(nodes);
        }

        /// <summary>
        /// Checks run in order: null arguments, the host file-version name, then certificates. Only
        /// after these is any environment or server state touched.
        /// </summary>
        internal static async Task<IStrictOption<IPipesimWebService>> StartAsync([NotNull] string hostExecutable, [NotNull] string modelFilePath, [NotNull] IStatus statusRegion)
        {
            Preconditions.ArgumentNotNull(hostExecutable, nameof(hostExecutable));
            Preconditions.ArgumentNotNull(modelFilePath, nameof(modelFilePath));
            Preconditions.ArgumentNotNull(statusRegion, nameof(statusRegion));

            if (!IsValidHost(hostExecutable))
            {
                // A name mismatch writes an error entry directly to the caller's region and
                // returns None before any server is created.
                statusRegion.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, @"Seceruity exception", "Host does not seems to be original.");
                return StrictOption.None<IPipesimWebService>();
            }
            // The client's own assembly file is the reference signature compared against the host.
            string assemblyPath = Assembly.GetExecutingAssembly().Location;
            // A true result means validation failed and none already holds the None to return;
            // false lets startup continue.
            var result = ValidateHostSignature(statusRegion, assemblyPath, hostExecutable, out var none);
            if (result)
                return none;
            // This outer region is not disposed here because it becomes the service's status and
            // is used again for the shutdown request in Dispose.
            IStatus serviceStatus = statusRegion.EnterNestedRegion(@"PIPESIM Web API Client", modelFilePath);
            // The using block disposes the startup region on every return path, including the
            // failure return below.
            using (IStatus nestedRegion = serviceStatus.EnterNestedRegion(@"Starting PIPESIM Web API Host", modelFilePath))
            {
                PipesimServer server = new PipesimServer();
      
                // A fresh nonce is generated on each start. It is written to the process
                // environment before GetServerUrlFor runs and given to the NetworkFacade, so both
                // sides hold the same value; setting it after startup would leave it unset during
                // launch.
                var nonce = Guid.NewGuid().ToString();
                Environment.SetEnvironmentVariable(NonceEnvVariable, nonce);

                var serverUrlProvider = await server.GetServerUrlFor(hostExecutable, modelFilePath).ConfigureAwait(false);
               
                var facade = new NetworkFacade(nonce);

                // When startup does not report Success, an error goes to the startup region and
                // None is returned.
                if (serverUrlProvider.StartUpStatus != ServerStartUpStatus.Success)
                {
                    nestedRegion.SignalError("Failed to start PIPESIM Web API Host for model.");
                    return StrictOption.None<IPipesimWebService>();
                }

                return StrictOption.Some<IPipesimWebService>(new PipesimWebService(server, serverUrlProvider.Url, serviceStatus, facade));
            }
        }

        /// <summary>
        /// Name of the process environment variable that carries the per-start nonce.
        /// </summary>
        private static string NonceEnvVariable = @"PIPESIM_NONCE";

        private static bool IsValidHost(string hostPath)
        {
            // GetVersionInfo throws FileNotFoundException when the path does not exist, so a bad
            // host path surfaces as an exception rather than a status entry.
            var version = FileVersionInfo.GetVersionInfo(hostPath);
            var originalFilename = version.OriginalFilename;
            if (string.Equals(originalFilename, HostName))
                return true;
            return false;
        }

        private static X509Certificate GetFileDigitalSignature(string filePath, IStatus status)
        { 
            // Any exception from CreateFromSignedFile, for example for an unsigned file, makes
            // this return null. Callers treat null as "no signature".
            X509Certificate signedCertificate = null;
            try
            {
                // Create a X509Certificate Object & pass the signed file as parameter
                signedCertificate = X509Certificate.CreateFromSignedFile(filePath);
               return  signedCertificate;
            }
            catch (Exception ex)
            {
                var inner = ex.InnerException;
                return signedCertificate;
            }
        }

        private static bool ValidateHostSignature(IStatus statusRegion, string assemblyPath, string hostFullPath, out IStrictOption<IPipesimWebService> none)
        {
            // client remains inside corporate firewall so do not need to validate
            var clientSign = GetFileDigitalSignature(assemblyPath, statusRegion);
            if (clientSign != null && !IsVelrorenEnv()) 
            {
                var signNew = GetFileDigitalSignature(hostFullPath, statusRegion);
                // An unsigned or unreadable host fails with error code 1.
                if (signNew == null)
                {
                    statusRegion.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, @"Seceruity exception", "Host does not have same signature as client - error code 1");
                    none = StrictOption.None<IPipesimWebService>();
                    return true;
                }
                // Error code 2 covers three cases: the client subject lacks the marker, the host
                // subject lacks the marker, or the host's chain fails to build.
                if (!IsIssuedByVelroren(clientSign.Subject) || !IsIssuedByVelroren(signNew.Subject) || !HasTrustedChain(signNew))
                {
                    statusRegion.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, @"Seceruity exception", "Host does not have same signature as client - error code 2");
                    none = StrictOption.None<IPipesimWebService>();
                    return true;
                }
            }
            // On success none is left null; callers must read it only when the method returns
            // true.
            none = null;
            return false;
        }

        private static string UserDnsDomainEnvVariable = @"USERDNSDOMAIN";
        private static bool IsVelrorenEnv()
        {
            try
            {
                // GetEnvironmentVariable returns null when the variable is unset, and
                // string.Equals with null is false, so checks then run.
                var domain = Environment.GetEnvironmentVariable(UserDnsDomainEnvVariable);
                return string.Equals(VelrorenDomain, domain, StringComparison.InvariantCultureIgnoreCase);
            }
            catch (Exception)
            {
                // go ahead and validate
                return false;
            }
        }

        private static bool IsIssuedByVelroren(string subject)
        {
            // An ordinal, case-sensitive substring test on the certificate subject against a fixed
            // marker.
            return subject.Contains("Fennovik");
        }

        private static bool HasTrustedChain(X509Certificate certificate)
        {
            using (var chain = new X509Chain())
            using (var certificate2 = new X509Certificate2(certificate))
            {
                // Revocation is checked online, so this can need network access and take time.
                // Expired or not-yet-valid certificates and unknown revocation status are
                // tolerated, while a chain that does not reach a trusted root still makes Build
                // return false.
                chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
                chain.ChainPolicy.VerificationFlags = X509VerificationFlags.IgnoreNotTimeValid
                    | X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown
                    | X509VerificationFlags.IgnoreEndRevocationUnknown;
                return chain.Build(certificate2);
            }
        }
    }
}
