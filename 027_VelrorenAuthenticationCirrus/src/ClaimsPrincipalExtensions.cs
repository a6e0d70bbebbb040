using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

namespace Velroren.Authentication.Cirrus
{
    /// <summary>
    ///     Static class containing extension methods for the <see cref="ClaimsPrincipal" /> class.
    /// </summary>
    public static class ClaimsPrincipalExtensions
    {
        /// <summary>
        ///     Extension method for retrieving all claims from an instance of <see cref="ClaimsPrincipal" /> grouping repeated
        ///     claims by type with a comma-separated and concatenated values.
        /// </summary>
        /// <param name="claimsPrincipal">The claims principal</param>
        public static Dictionary<string, string> GetAllClaims(this ClaimsPrincipal claimsPrincipal)
        {
            // Claims of the same type are merged into one comma-joined value, e.g. two "aud"
            // claims "a" and "b" become "a,b", so the dictionary never sees a duplicate key.
            var results = claimsPrincipal.Claims.GroupBy(c => c.Type, c => c.Value,
                (type, values) => new
                {
                    Type = type,
                    Value = string.Join(",", values.ToArray())
                });

            return results.ToDictionary(x => x.Type, x => x.Value);
        }

        /// <summary>
        ///     Extension method for retrieving all claims from an instance of <see cref="ClaimsPrincipal" /> filtering by "aud".
        /// </summary>
        /// <param name="claimsPrincipal">The claims principal</param>
        public static IEnumerable<string> GetAudiences(this ClaimsPrincipal claimsPrincipal)
        {
            // Each "aud" claim is returned on its own, unlike GetAllClaims which joins them.
            return claimsPrincipal.FindAll("aud").Select(c => c.Value);
        }
    }
}
