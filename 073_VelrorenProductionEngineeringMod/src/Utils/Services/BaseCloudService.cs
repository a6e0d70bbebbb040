/*
 * Base for cloud service calls that share one LaunchData. It supplies HTTP clients, URLs derived
 * from the launch data, and error recording. Failures are appended to LaunchData.Errors, which
 * FileTransfer checks to judge success.
 */
using System;
using System.Net;
using System.Net.Http;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
	public abstract class BaseCloudService
    {
	    protected readonly LaunchData _launchData;

        protected BaseCloudService(LaunchData launchData)
        {
	        _launchData = launchData;
        }
		
        protected HttpClient GetHttpClient()
        {
            // These ServicePointManager settings apply to the whole process and are set again on
            // every client request.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.DefaultConnectionLimit = 9999;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            return GetHttpClient(ServiceDirectory.GetService<IHttpClientService>());
        }

		HttpClient GetHttpClient(IHttpClientService httpService)
		{
			// The client comes from the IHttpClientService registered in ServiceDirectory, and a
			// missing registration throws here.
			if (httpService == null)
			{
				throw new ArgumentNullException(nameof(httpService), "HttpClient service not registered!!");
			}

			return httpService.CreateHttpClient();
		}

        protected void PrintErrors(string additionalMessage = null)
        {
	        if (!string.IsNullOrEmpty(additionalMessage)) Console.WriteLine(additionalMessage);
	        // Prints every error collected so far, not just the newest, so earlier errors appear
	        // again in the log on each call.
	        foreach (var error in _launchData.Errors)
	        {
		        Console.WriteLine(error);
		        NuLogger.Error(error);
	        }
        }

        protected void AddError(HttpResponseMessage response)
		{
            if (response == null)
            {
	            _launchData.Errors.Add("AddError called with null");
                PrintErrors();
            }
            else
            {
                // The reason phrase is recorded according to the status code. A 404 with phrase
                // "Not Found" becomes "Not Found.(Wrong Url?)", a 401 with no phrase records an
                // empty string, and other codes add the phrase as it is.
                switch (response.StatusCode)
                {
                    case HttpStatusCode.Unauthorized:
                        _launchData.Errors.Add(response.ReasonPhrase ?? "");
                        break;
                    case HttpStatusCode.NotFound:
                        _launchData.Errors.Add(response.ReasonPhrase + ".(Wrong Url?)");
                        break;
                    default:
                        _launchData.Errors.Add(response.ReasonPhrase);
                        break;
                }
                try
                {
                    // The response body is read synchronously and added as a separate error; a
                    // failed read is only written to the console.
                    string content = response.Content.ReadAsStringAsync().Result;
                    _launchData.Errors.Add(content);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                }
                PrintErrors();
            }
		}

        /// <summary>
        /// Callback URL
        /// </summary>
        protected string Url => _launchData.CallbackUrl;

		/// <summary>
		/// Model Update URL
		/// </summary>
		protected string UpdateProdDataUrl => _launchData.ModelUpdateUrl;

        protected string UrlModels => Url + "/models";

        protected string ModelId => _launchData.ModelId;
	}
}
