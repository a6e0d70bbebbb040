/*
 * Serves the API's self-description over HTTP GET as a JSON-LD hydra:ApiDocumentation document.
 * GetImpl first asks the JSON stash for a document under the key "metadata". On a miss,
 * GetDocumentation builds one from fixed class definitions plus property definitions for the
 * provider's domain objects and unit measurements, and the result is stashed. The ETag, the lock
 * object and the cached response live in static fields, so all instances of this controller share
 * them, while the built document is kept per instance in _documentation.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Json;
using Velroren.Production.Engineering.WebApi.Metadata;
using Velroren.Production.Engineering.WebApi.Metadata.Core;
using Velroren.Production.Engineering.WebApi.Properties;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Units;
using StringResources = Velroren.Production.Engineering.WebApi.Properties.StringResources;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    [StaticControl]
    public class MetadataController : PipesimController
    {
        private readonly IDomainObjectMetadataProvider _metadataProvider;
        private readonly IJsonStash _jsonStash;
        private readonly IProductionUnitsService _productionService;
        private readonly IUnitsApiFacade _unitsApiFacade;
        private readonly IControllerExtensions _controllerExtensions;
        /// <summary>
        /// Built document, filled by the first GetDocumentation call on this instance and returned
        /// unchanged by later calls; nothing here clears it.
        /// </summary>
        private Dictionary<string, object> _documentation;
        /// <summary>
        /// Backing store for the ETag override, shared by every instance; the constructor sets it
        /// only while it is still null.
        /// </summary>
        private static EntityTagHeaderValue staticETag;
        private static readonly object metadataSyncRoot = new object();
        /// <summary>
        /// Holds the response the base class caches through the Read/SetCachedResponseInternal
        /// overrides, so one cached response serves all instances.
        /// </summary>
        private static CachedPipesimResponse cachedMetadataResponse;
                                    
        public MetadataController(IDomainObjectMetadataProvider provider, IUnitsApiFacade unitsApiFacade, IProductionUnitsService productionService, IControllerExtensions controllerExtensions, IJsonStash jsonStash)
        {
            _metadataProvider = provider;
            _unitsApiFacade = unitsApiFacade;
            _productionService = productionService;
            _controllerExtensions = controllerExtensions;
            _jsonStash = jsonStash;

            // Both cache lifetimes get the largest possible int, so the base class treats the
            // metadata response as cacheable for as long as it can express.
            ClientCacheableSeconds = int.MaxValue;
            ServerCacheableSeconds = int.MaxValue;
            // Every instance locks on the same static object, matching the static ETag and cached
            // response it guards.
            SyncRoot = metadataSyncRoot;

            // The ETag is the version GUID of the assembly's first module, formatted with "N" as
            // 32 hex digits without hyphens, so it identifies the built module rather than any
            // request.
            if (ETag == null)
                SetETagString(GetType().Assembly.GetModules()[0].ModuleVersionId.ToString("N"));
        }

        private Dictionary<string, object> Context
        {
            get
            {
                var context = new Dictionary<string, object>
                {
                    {"stingray", LinkCreator.GetDocumentationLink(Url)},

                    // XSD prefixes
                    {"hydra", "http://www.w3.org/ns/hydra/core#"},
                    {"property", new Dictionary<string, object> {{"@id", "hydra:property"}, {"@type", "@id"}}},
                    {"readonly", "hydra:readonly"},
                    {"writeonly", "hydra:writeonly"},
                    {"supportedClass", "hydra:supportedClass"},
                    {"supportedProperty", "hydra:supportedProperty"},
                    {"supportedOperation", "hydra:supportedOperation"},
                    {"required", "hydra:required"},
                    {"method", "hydra:method"},
                    {"expects", new Dictionary<string, object> {{"@id", "hydra:expects"}, {"@type", "@id"}}},
                    {"returns", new Dictionary<string, object> {{"@id", "hydra:returns"}, {"@type", "@id"}}},
                    {"statusCodes", "hydra:statusCodes"},
                    {"code", "hydra:statusCode"},

                    // RDF prefixes
                    {"rdf", "http://www.w3.org/1999/02/22-rdf-syntax-ns#"},
                    {"rdfs", "http://www.w3.org/2000/01/rdf-schema#"},
                    {"owl", "http://www.w3.org/2002/07/owl#"},
                    {"label", "rdfs:label"},
                    {"description", "rdfs:comment"},
                    {"domain", new Dictionary<string, object> {{"@id", "rdfs:domain"}, {"@type", "@id"}}},
                    {"range", new Dictionary<string, object> {{"@id", "rdfs:range"}, {"@type", "@id"}}},
                    {"subClassOf", new Dictionary<string, object> {{"@id", "rdfs:subClassOf"}, {"@type", "@id"}}}
                };

                return context;          
            }
        }

        /// <summary>
        /// Assembles the document at most once per instance: the fixed class definitions come
        /// first, then property definitions for all domain objects; later calls return the same
        /// dictionary object.
        /// </summary>
        private Dictionary<string, object> GetDocumentation()
        {
            if (_documentation != null)
            {
                return _documentation;
            }

            var documentationObjects = new List<Dictionary<string, object>>
            {
                CollectionMetadata.CollectionClassDefinition,
                ActualPropertyNameMetadata.ActualPropertyNameDefinition,
                IsCollectionMetadata.IsCollectionClassDefinition,
                IsParentMetadata.IsParentClassDefinition,
                ApiEntryPointMetadata.EntryPointDefinition,
                DataBaseVersionMetadata.DataBaseVersionDefinition,
                WebApiAppVersionMetadata.WebApiAppVersionDefinition,
                UnitMetadata.UnitClassDefinition,
                MeasurementMetadata.MeasurementClassDefinition
            };

            // Three description strings: the general description, the assembly version inserted
            // into its format string, and the ETag text, or an empty string when no ETag is set.
            var documentationDescription = new[] {StringResources.MetadataDescription,
            string.Format(StringResources.MetadataDescriptionVersion, GetType().Assembly.GetName().Version),
            ETag?.ToString() ?? string.Empty};

            // Units are read from the catalog and passed through the facade to get their
            // measurements, which go with the domain objects to the property metadata provider.
            var units = Catalog.GetUnits(_productionService);
            var unitsMeasurements = _unitsApiFacade.GetUnits(_productionService, units);

            documentationObjects.AddRange(WebApiPropertyMetadataProvider.GetPropertiesForAllDomainObjects(_metadataProvider.DomainObjects, unitsMeasurements));

            _documentation = new Dictionary<string, object>
            {
                {"@context", Context},
                {"@id", "metadata"},
                {"@type", "hydra:ApiDocumentation"},
                {"description", documentationDescription},
                {"supportedClass", documentationObjects}
            };

            return _documentation;
        }

        /// <summary>
        /// Routes the base class ETag to the static field, so a value set through any instance is
        /// seen by all.
        /// </summary>
        public override EntityTagHeaderValue ETag { get { return staticETag; } protected set { staticETag = value; } }

        protected override CachedPipesimResponse ReadCachedResponseInternal()
        {
            return cachedMetadataResponse;
        }

        protected override void SetCachedResponseInternal(CachedPipesimResponse cachedResponse)
        {
            cachedMetadataResponse = cachedResponse;
        }

        [HttpGet]
        public HttpResponseMessage Get()
        {
            return _controllerExtensions.Try(this, GetImpl);
        }

        internal HttpResponseMessage GetImpl(IStatus status)
        {
            // The stashed document carries the stingray link of the request that built it, so that
            // entry is replaced with the link for the current Url before encoding.
            var documentation = _jsonStash.Unstash("metadata", status);
            if (documentation != null)
            {
                documentation["@context"]["stingray"] = LinkCreator.GetDocumentationLink(Url);

                return _controllerExtensions.JsonLdEncode(this, documentation, HttpStatusCode.OK);
            }

            // On a miss, the document is built, or taken from this instance's _documentation, and
            // stashed under the same key for later requests.
            status.SignalMessage("Unstash miss");
            var toStash = GetDocumentation();
            
            _jsonStash.Stash("metadata", toStash, status);

            return _controllerExtensions.JsonLdEncode(this, toStash, HttpStatusCode.OK);

        }
    }
}
