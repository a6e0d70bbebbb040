/*
 * Parses request bodies into JObjects and serializes objects back to JSON, recording problems on
 * the caller's IStatus. Malformed JSON ends the request with a 400 response, while a body that is
 * valid JSON but not an object returns null after an informational entry.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApi.Properties;
using System;
using System.Net;
using System.Threading.Tasks;
using System.Web.Http;

namespace Velroren.Production.Engineering.WebApi.Json
{
    public static class JsonFacade
    {
        public static JObject GetJson(Task<string> requestContent, IStatus status)
        {
            JObject ret;
            try
            {
                // Reading Result blocks until the body has been read. JSON arrays or scalars fail
                // the as cast and become null.
                ret = JsonConvert.DeserializeObject(requestContent.Result) as JObject;
            }
            catch (Exception e)
            {
                status.AddStatusEntry(StatusEntryKind.Error, DateTime.UtcNow, Guid.Empty, StringResources.BadRequest, e.Message);
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            if (ret == null)
            {
                status.AddStatusEntry(StatusEntryKind.Information, DateTime.UtcNow, Guid.Empty, StringResources.RequestContecntNull, StringResources.BodyRequired);
                return null;
            }
            return ret;
        }

        public static string MakeJson(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
