/*
 * Configures a client to authenticate with the process's default credentials and to send its
 * requests through the system proxy.
 */
using System.Net;

namespace Velroren.Production.Engineering.Model.Infrastructure.WebClient
{
    public class WebClientUtil
    {
        public static void SetCredentials(IWebClient  webClient)
        {
            webClient.UseDefaultCredentials = true;
            webClient.Credentials = CredentialCache.DefaultCredentials;
            webClient.Proxy = GetDefaultWebProxy();
        }

        private static IWebProxy GetDefaultWebProxy()
        {
            IWebProxy proxy = WebRequest.GetSystemWebProxy();

            proxy.Credentials = CredentialCache.DefaultCredentials;
            // Assigning WebRequest.DefaultWebProxy changes the proxy for the whole process, not
            // only this client, on every call.
            WebRequest.DefaultWebProxy = proxy;

            return WebRequest.DefaultWebProxy;
        }
    }
}
