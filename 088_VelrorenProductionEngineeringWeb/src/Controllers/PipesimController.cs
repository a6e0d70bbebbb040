using System.Net.Http.Headers;
using System.Web.Http;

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
