using System.Net.Http.Headers;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApi.Json;

namespace Velroren.Production.Engineering.WebApi.Controllers
{
    /// <summary>
    /// Base of the web API controllers: the caching settings of a controller (its ETag, how long
    /// a client and the server may keep its response, the lock around its cached response) that
    /// the controller extensions apply to each response.
    /// </summary>
    public abstract class PipesimController : ApiController
    {
        private static volatile bool cachingDisabled;

        /// <summary>
        /// Turns caching off for every controller of this process (the host's no-cache flag).
        /// </summary>
        public static void DisableCaching()
        {
            cachingDisabled = true;
        }

        public static bool IsCachingEnabled
        {
            get { return !cachingDisabled; }
        }

        /// <summary>
        /// Seconds a client may keep the response; 0 means it must not keep it.
        /// </summary>
        public int ClientCacheableSeconds { get; protected set; }

        /// <summary>
        /// Seconds the server keeps a response to a GET for the next request; 0 means never.
        /// </summary>
        public int ServerCacheableSeconds { get; protected set; }

        public object SyncRoot { get; protected set; } = new object();

        public virtual EntityTagHeaderValue ETag { get; protected set; }

        /// <summary>
        /// The request's body as a JSON object; null when it has none or it is no object, and a
        /// body that is no JSON at all is refused with 400 Bad Request.
        /// </summary>
        protected JObject ReadJsonBody(IStatus status)
        {
            return Request.Content == null ? null : JsonFacade.GetJson(Request.Content.ReadAsStringAsync(), status);
        }

        protected void SetETagString(string tag)
        {
            ETag = new EntityTagHeaderValue("\"" + tag + "\"");
        }

        protected virtual CachedPipesimResponse ReadCachedResponseInternal()
        {
            return null;
        }

        protected virtual void SetCachedResponseInternal(CachedPipesimResponse cachedResponse)
        {
        }

        internal CachedPipesimResponse ReadCachedResponse()
        {
            return ReadCachedResponseInternal();
        }

        internal void SetCachedResponse(CachedPipesimResponse cachedResponse)
        {
            SetCachedResponseInternal(cachedResponse);
        }
    }
}
