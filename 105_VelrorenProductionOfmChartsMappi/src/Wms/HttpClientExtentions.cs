/*
 * Encodes a user name and password as an HTTP Basic authorization header value.
 */
using System.Net.Http.Headers;
using System.Text;

namespace Velroren.Production.Ofm.Charts.Mapping.Wms
{
    public static class HttpClientExtentions
    {
        public static AuthenticationHeaderValue ToAuthHeaderValue(this string username, string password)
        {
            return new AuthenticationHeaderValue("Basic", System.Convert.ToBase64String(Encoding.ASCII.GetBytes(string.Format("{0}:{1}", username, password))));
        }
    }
}
