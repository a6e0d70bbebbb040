using System.Net.Http;

namespace Velroren.Production.Engineering.Model.Cloud.Utils.Services
{
    internal static class HttpResponseMessageHelper
    {
        /// <summary>The body of the response as text.</summary>
        public static string GetString(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }
    }
}
