/*
 * Creates HttpMessageHandler instances; DownloadService registers a default one if missing.
 */
using System.Net.Http;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
  internal interface IHttpMessageService
  {
    HttpMessageHandler CreateMessageHandler();
  }
}
