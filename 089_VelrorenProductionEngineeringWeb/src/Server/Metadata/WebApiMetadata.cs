/*
 * Holds a service's API metadata and the type store built from it. It fetches the documentation
 * resource over the network and caches it using the HTTP Cache-Control max-age and the ETag.
 * GetGlobalMetadata is the single place that downloads, parses and rebuilds the type store, and
 * the TypeStore property calls it whenever its cache has expired. Because the constructor reads
 * TypeStore, building an instance already performs the first download. A nested null object stands
 * in where no metadata exists: it returns a null BaseUri and throws from its metadata and
 * type-store members.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    class WebApiMetadata : IWebApiInternalMetadata, IWebApiMetadata
    {
        private readonly Uri apiDocumentationLink;
        private EntityTagHeaderValue cachedEntityTagHeaderValue = null;
        private IRdfTriples cachedGlobalMetadata = null;
        private ITypeStore typeStore = null;
        private readonly WebApiWellKnownTypes _webApiWellKnownTypes;
        private readonly IPipesimWebService _service;
        private readonly INetworkFacade _networkFacade;

        /// <summary>
        /// MinValue makes the first expiry check fail. It stays there if no response carries a
        /// max-age, so each later call revalidates with a HEAD request.
        /// </summary>
        private DateTime cacheUntil = DateTime.MinValue;
        public WebApiMetadata(IRdfTriples rootMetadata,
            Uri apiDocumentationLink,
            Uri baseUri,
            IPipesimWebService service,
            INetworkFacade networkFacade)
        {
            _service = service;
            _networkFacade = networkFacade;

            this.apiDocumentationLink = apiDocumentationLink;
            this.RootMetadata = rootMetadata;
            this.BaseUri = baseUri;
            // Reading TypeStore here triggers GetGlobalMetadata, which needs apiDocumentationLink,
            // BaseUri, _service and _networkFacade, so those must be assigned before this line.
            _webApiWellKnownTypes = new WebApiWellKnownTypes(TypeStore);
            this.Factories = new WebApiFactories(service, networkFacade);
        }

        public static IWebApiInternalMetadata NullWebApiMetadata
        {
            get
            {
                return new NullInternalMetadata();
            }
        }

        /// <summary>
        /// Returns the cached triples while cacheUntil lies ahead; after that it revalidates with
        /// HEAD and falls back to a full GET. For example, a max-age of 300 s keeps the cache for
        /// five minutes from when the response arrived.
        /// </summary>
        public IRdfTriples GetGlobalMetadata()
        { 
            if (cachedGlobalMetadata != null)
            {
                // Have we cached it? If so are we still within our cacheUntil
                if (DateTime.UtcNow < cacheUntil)
                {
                    return cachedGlobalMetadata;
                }
                // The static Equals treats two null ETags as equal, so a server that sends no ETag
                // but marks the response public keeps the old cache alive.
                using (HttpResponseMessage message = _networkFacade.Head(apiDocumentationLink))
                {
                    // Is the new version available public? We currently won't use a new version
                    // that's private to this caller
                    if (message.Headers.CacheControl != null && message.Headers.CacheControl.Public
                        && Equals(message.Headers.ETag, cachedEntityTagHeaderValue))
                    {
                        // Update our expiry date).
                        if (message.Headers.CacheControl?.MaxAge != null)
                        {
                            cacheUntil = DateTime.UtcNow + message.Headers.CacheControl.MaxAge.Value;
                        }
                        // This path reuses the existing type store without rebuilding it.
                        return cachedGlobalMetadata;
                    }
                }
            }

            using (var response = _networkFacade.Get(apiDocumentationLink))
            {
                // The ETag is stored even when null, and a missing max-age leaves cacheUntil
                // unchanged, possibly already in the past.
                cachedEntityTagHeaderValue = response.Headers.ETag;
                if (response.Headers.CacheControl?.MaxAge != null)
                {
                    cacheUntil = DateTime.UtcNow + response.Headers.CacheControl.MaxAge.Value;
                }
                cachedGlobalMetadata = MetadataManipulator.ExtractMetadata(apiDocumentationLink, response);
            }

            // Only a full download rebuilds the type store, so it always matches the triples
            // cached by that download.
            this.typeStore = new TypeStore(BaseUri, cachedGlobalMetadata, _service);

            return cachedGlobalMetadata;
        }

        public IRdfTriples RootMetadata { get; private set; }

        public Uri BaseUri { get; private set; }

        public ITypeStore TypeStore
        {
            get
            {
                // After expiry the getter revalidates through GetGlobalMetadata; if the HEAD check
                // passes, the same store instance is returned.
                if (typeStore != null && DateTime.UtcNow < cacheUntil)
                    return typeStore;
                else
                {
                    GetGlobalMetadata();
                    return typeStore;
                }
            }
        }

        public IWebApiWellKnownTypes WellKnownTypes
        {
            get
            {
                return _webApiWellKnownTypes;
            }
        }

        public IWebApiFactories Factories
        {
            get;
            private set;
        }

        private class NullInternalMetadata : IWebApiInternalMetadata, IWebApiMetadata
        {
            #region IWebApiMetadata Members

            public IRdfTriples GetGlobalMetadata()
            {
                throw new ArgumentException("This interface is not defined on the Null implementation");
            }

            public IRdfTriples RootMetadata
            {
                get
                {
                    throw new ArgumentException("This interface is not defined on the Null implementation");
                }
                set
                {
                    throw new ArgumentException("This interface is not defined on the Null implementation");
                }
            }

            public Uri BaseUri
            {
                get
                {
                    return null; // 'null' Is significant as other code can do 'myUri.BaseUri != null' to test for null
                }
            }

            public ITypeStore TypeStore
            {
                get
                {
                    throw new NotImplementedException("This is not implemented in the null object");
                }
            }

            public IWebApiWellKnownTypes WellKnownTypes
            {
                // Never assigned, so it is always null on the null object.
                get;
                private set;
            }

            public IWebApiFactories Factories
            {
                get;
                private set;
            }
            #endregion

            #region Object overrides

            /// <summary>
            /// All null objects compare equal, and the constant hash keeps GetHashCode consistent
            /// with that, since NullWebApiMetadata creates a new instance on each access.
            /// </summary>
            public override bool Equals(object obj)
            {
                return (obj is NullInternalMetadata);
            }

            public override int GetHashCode()
            {
                return 42;
            }
            #endregion
        }
    }
}
