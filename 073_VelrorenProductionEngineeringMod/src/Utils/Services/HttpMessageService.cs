using System.Net.Http;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
    /// <summary>
    /// Gives each HTTP client a plain handler of its own.
    /// </summary>
    internal class HttpMessageService : IHttpMessageService
    {
        public HttpMessageHandler CreateMessageHandler()
        {
            return new HttpClientHandler();
        }
    }
}
