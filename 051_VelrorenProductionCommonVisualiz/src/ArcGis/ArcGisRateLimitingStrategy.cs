using System;

namespace Velroren.Production.Common.Visualization.Basemaps.Impl.ArcGis
{
    /// <summary>
    /// No rate limiting for ArcGIS.
    /// </summary>
    internal class ArcGisRateLimitingStrategy : IRateLimitingStrategy
    {
        /// <summary>
        /// Always a zero wait, so tile requests are never delayed.
        /// </summary>
        public TimeSpan GetRequestWait()
        {
            return TimeSpan.FromSeconds(0);
        }
    }
}
