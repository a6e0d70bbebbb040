/*
 * Declares one method that returns the wait for a request as a TimeSpan.
 */
using System;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public interface IRateLimitingStrategy
    {
        TimeSpan GetRequestWait();
    }
}
