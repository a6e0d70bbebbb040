using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
    internal static class PipesimRequestHeadersManager
    {
        /// <summary>The headers as "Name: value" texts, several values of one header joined by commas.</summary>
        public static IEnumerable<string> CurrentHeaders(HttpHeaders headers)
        {
            return headers.Select(header => header.Key + ": " + string.Join(",", header.Value));
        }
    }
}
