/*
 * Provides a static URL-encoding helper that forwards to HttpUtility.UrlEncode.
 */
using System.Web;

namespace Velroren.Production.Engineering.WebApiClient.System
{
    public class HttpUtilityHelper
    {
        public static string Encode(string str) => HttpUtility.UrlEncode(str);
    }
}
