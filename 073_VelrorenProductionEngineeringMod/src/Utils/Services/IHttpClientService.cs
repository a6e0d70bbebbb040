/*
 * Creates HttpClient instances; DownloadService registers a default one when none is registered.
 */
using System.Net.Http;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
  internal interface IHttpClientService
  {
    HttpClient CreateHttpClient();
  }
}
