namespace Velroren.Production.Gis.ArcGisWpf.Map.Cache
{
    /// <summary>
    /// The limits on local tile caches. A cache carries a token that says how long it may be used;
    /// the token's form can't be had here, so no token passes the check and no cache is loaded.
    /// </summary>
    internal static class TileCollector
    {
        /// <summary>
        /// How many caches a map may show at once.
        /// </summary>
        public const int MaxCaches = 3;

        /// <summary>
        /// How many days a cache may be used before it must be regenerated.
        /// </summary>
        public const int MaxDays = 30;

        /// <summary>
        /// How many days before its end a cache's coming expiry is reported.
        /// </summary>
        public const int WarnDays = 7;

        /// <summary>
        /// Whether the cache token is still valid, and the days it has left. Always refuses.
        /// </summary>
        public static bool CheckToken(string token, out int remainingDays)
        {
            remainingDays = 0;
            return false;
        }
    }
}
