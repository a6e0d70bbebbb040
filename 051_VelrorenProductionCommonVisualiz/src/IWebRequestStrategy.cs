/*
 * Sends a request to a url and returns the response; the callers dispose that response.
 */
using System.Net;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl
{
    public interface IWebRequestStrategy
    {
        WebResponse Request(string queryUrl);
    }
}
