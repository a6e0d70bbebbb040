/*
 * Builds HttpClient instances whose handler is the registered IHttpMessageService's handler
 * wrapped in HttpMessageHandlerWithRetry. Throws if ServiceDirectory has no such service
 * registered.
 */
using System;
using System.Net.Http;
using Velroren.Production.Engineering.Model.Cloud.Utils;
using Velroren.Production.Engineering.Model.Cloud.Utils.Services.JsonMetaData;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
    public class HttpClientService:IHttpClientService
    {
        public HttpClient CreateHttpClient()
        {
            var messageService = ServiceDirectory.GetService<IHttpMessageService>();
            if (messageService == null)
            {
                throw new ArgumentNullException("No IHttpMessageService is registered!!");
            }

            // CreateMessageHandler is called once for every client created.
            return new HttpClient(new HttpMessageHandlerWithRetry(messageService.CreateMessageHandler()));
        }
    }
}
