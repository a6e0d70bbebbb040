/*
 * Issues a blocking request for a URL with the process's default credentials, also given to the
 * proxy when one is set. It returns the response, which the caller must dispose.
 */
using System.Net;
using System.Net.Cache;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    public sealed class WebRequestStrategy : IWebRequestStrategy
    {
        public WebResponse Request(string queryUrl)
        {
            var webRequest = WebRequest.Create(queryUrl);
            webRequest.Credentials = CredentialCache.DefaultCredentials;
            if (webRequest.Proxy != null)
                webRequest.Proxy.Credentials = CredentialCache.DefaultCredentials;

            return webRequest.GetResponse();
        }
    }
}
