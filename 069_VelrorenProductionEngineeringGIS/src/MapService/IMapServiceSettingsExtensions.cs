using System;

namespace Velroren.Production.Engineering.GISNetwork.MapService
{
    /// <summary>
    /// Extension methods for <see cref="MapServiceInfo"/>.
    /// </summary>
    internal static class ServiceInfoExtensions
    {
        /// <summary>
        /// Gets whether the map service is served from a tile cache.
        /// </summary>
        public static bool IsTiled(this MapServiceInfo serviceInfo)
        {
            return serviceInfo.SingleFusedMapCache;
        }
    }

    /// <summary>
    /// Extension methods for <see cref="TokenResponse"/>.
    /// </summary>
    internal static class TokenExtensions
    {
        /// <summary>
        /// Start time of ArcGIS Server token expiration values.
        /// </summary>
        public static readonly DateTime ArcGISServerTokenStartUtcDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Gets the UTC expiration time of the token.
        /// </summary>
        public static DateTime ExpireUtcDateTime(this TokenResponse tokenJson)
        {
            var startDateTime = ArcGISServerTokenStartUtcDateTime;
            if (tokenJson != null && !double.IsNaN(tokenJson.Expires))
            {
                return startDateTime.AddMilliseconds(tokenJson.Expires);
            }
            return startDateTime;
        }

        /// <summary>
        /// Returns the token, or a new one when the token has expired.
        /// </summary>
        public static TokenResponse GetTokenOrGenerateNewToken(this TokenResponse tokenJson, IAccessTokenGenerator tokenGenerator)
        {
            if (HasToken(tokenJson) && HasExpired(tokenJson))
            {
                return tokenGenerator.GenerateToken();
            }
            return tokenJson;
        }

        /// <summary>
        /// Gets the token text, or an empty string when there is no token.
        /// </summary>
        public static string GetTokenString(this TokenResponse tokenJson)
        {
            if (!HasToken(tokenJson))
            {
                return string.Empty;
            }
            return tokenJson.Token;
        }

        /// <summary>
        /// Gets whether the token expires within the next two minutes.
        /// </summary>
        public static bool HasExpired(this TokenResponse tokenJson)
        {
            return ExpireUtcDateTime(tokenJson).ToLocalTime() < DateTime.Now.AddMinutes(2d);
        }

        /// <summary>
        /// Gets whether a token is present.
        /// </summary>
        public static bool HasToken(this TokenResponse tokenJson)
        {
            return tokenJson != null && !string.IsNullOrWhiteSpace(tokenJson.Token);
        }
    }
}
